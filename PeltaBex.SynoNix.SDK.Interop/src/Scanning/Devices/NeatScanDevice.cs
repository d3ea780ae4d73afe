/*
 * Adapts a Neat capture source to the scanning device base class. The constructor subscribes to
 * the source's button, page, acquire, calibration and clean events and records traits that depend
 * on the source type. Protected overrides forward calibrate, clean, acquire, load and unload
 * requests to the source, and the source's completion events flow back through the handlers into
 * the base Process methods and this class's own events. For three source types, calibration is
 * bracketed by an unload/load reset before and after. Dispose and the acquire-complete handler
 * share CancelResetEvent, so disposing while in use cancels and then blocks until acquisition
 * reports completion.
 */
using System;
using System.Threading;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Devices
{
    public class NeatScanDevice : BaseScanDevice
    {
        /// <summary>
        /// Every operation and property is delegated to this source; its events are attached once
        /// in the constructor.
        /// </summary>
        private readonly INeatCaptureSource NeatCaptureSource;
        /// <summary>
        /// Stays null unless Dispose has issued a cancel whose acquire-complete event has not yet
        /// arrived.
        /// </summary>
        private ManualResetEvent CancelResetEvent;
        /// <summary>
        /// Set once in the constructor: true for NeatMobile, NeatAdf2008 and NeatMobile2008. Both
        /// the calibrate call and the calibration-complete handler use it to decide whether to
        /// reset the device.
        /// </summary>
        private readonly bool DeviceResetRequiredWithCalibration;

        #region Event handling
        /// <summary>
        /// Starts as a no-op lambda, so the handlers can invoke it without a null check. The no-op
        /// stays in the list even after every subscriber removes itself. The clean and button
        /// actions below follow the same pattern.
        /// </summary>
        private Delegates.ScanAction<IScanDevice, Result.IScanResult> OnCalibrationCompleteAction = (e, o) => { };
        public override event Delegates.ScanAction<IScanDevice, Result.IScanResult> OnCalibrationComplete
        {
            add
            {
                OnCalibrationCompleteAction += value;
            }
            remove
            {
                OnCalibrationCompleteAction -= value;
            }
        }
        private Delegates.ScanAction<IScanDevice, Result.IScanResult> OnCleanCompleteAction = (e, o) => { };
        public override event Delegates.ScanAction<IScanDevice, Result.IScanResult> OnCleanComplete
        {
            add
            {
                OnCleanCompleteAction += value;
            }
            remove
            {
                OnCleanCompleteAction -= value;
            }
        }
        /// <summary>
        /// Receives the button as passed on by NeatCaptureSourceOnButtonPressed, which can report
        /// ProcessButton in place of CancelButton.
        /// </summary>
        private Delegates.ScanAction<IScanDevice, NeatCaptureSourceButton> OnButtonPressedAction = (e, o) => { };
        public override event Delegates.ScanAction<IScanDevice, NeatCaptureSourceButton> OnButtonPressed
        {
            add
            {
                OnButtonPressedAction += value;
            }
            remove
            {
                OnButtonPressedAction -= value;
            }
        }
        #endregion

        public NeatScanDevice(INeatCaptureSource neatCaptureSource, Session.IScanSessionFactory scanSessionFactory)
            : base(scanSessionFactory)
        {
            NeatCaptureSource = neatCaptureSource;
            NeatCaptureSource.OnButtonPressed += NeatCaptureSourceOnButtonPressed;

            NeatCaptureSource.OnAcquireComplete += NeatCaptureSourceOnAcquireComplete;
            NeatCaptureSource.OnAcquirePageComplete += NeatCaptureSourceOnAcquirePageComplete;
            NeatCaptureSource.OnCalibrationComplete += NeatCaptureSourceOnCalibrationComplete;
            NeatCaptureSource.OnCleanComplete += NeatCaptureSourceOnCleanComplete;
            
            DeviceResetRequiredWithCalibration = NeatCaptureSource.SourceType == NeatCaptureSourceType.NeatMobile ||
                                                 NeatCaptureSource.SourceType == NeatCaptureSourceType.NeatAdf2008 ||
                                                 NeatCaptureSource.SourceType == NeatCaptureSourceType.NeatMobile2008;

            // IsAdf follows feeder support, and ScansLastPageFirst follows the source-type check
            // below.
            ScanSessionScannerSettings = new Session.ScanSessionScannerSettings
            {
                IsAdf = NeatCaptureSource.Settings.Feeder.IsSupported,
                ScannerName = NeatCaptureSource.Name,
                ScansLastPageFirst = DoesSourceScanLastPageFirst(NeatCaptureSource.SourceType)
            };
        }

        /// <summary>
        /// Only NeatMobileSilver and NeatAdf return true. Every other type, including the 2008
        /// models, is treated as scanning the first page first.
        /// </summary>
        private bool DoesSourceScanLastPageFirst(NeatCaptureSourceType type)
        {
            return type == NeatCaptureSourceType.NeatMobileSilver || type == NeatCaptureSourceType.NeatAdf;
        }

        #region IScanSource

        public override string Id
        {
            // The name is prefixed, so a source named X gets the Id NEAT-X.
            get { return "NEAT-" + NeatCaptureSource.Name; }
        }

        public override string Name { get { return NeatCaptureSource.Name; } }

        public override ScannerType SourceType { get { return Mapper.Convert<NeatCaptureSourceType, ScannerType>(NeatCaptureSource.SourceType); } }

        public override bool IsTwain { get { return false; } }

        public override bool DuplexSupported { get { return NeatCaptureSource.Settings.Duplex.IsSupported; } }

        public override bool HasPaper { get { return NeatCaptureSource.HasPaper; } }

        public override bool IsAvailable { get { return NeatCaptureSource.IsAvailable; } }

        /// <summary>
        /// True for every source type except NeatMobileSilver.
        /// </summary>
        public override bool CanClean { get { return NeatCaptureSource.SourceType != NeatCaptureSourceType.NeatMobileSilver; } }

        public override bool CanCalibrate { get { return true; } }

        public override bool IsCalibrated
        {
            get
            {
                // Loads the source first when it is unavailable. If loading does not make it
                // available, the source's own IsCalibrated value is still returned.
                if (!NeatCaptureSource.IsAvailable) Load();
                return NeatCaptureSource.IsCalibrated;
            }
        }
        #endregion

        #region Scan process overrides

        protected override void CallCalibrateOnNCaptureSource()
        {
            // First of two resets for these types; the second runs in
            // NeatCaptureSourceOnCalibrationComplete.
            if (DeviceResetRequiredWithCalibration)
            {
                ResetDevice();
            }
            NeatCaptureSource.Calibrate();
        }

        protected override void CallCleanOnNCaptureSource()
        {
            NeatCaptureSource.Clean();
        }

        protected override void CallAcquireOnNCaptureSource()
        {
            NeatCaptureSource.Acquire();
        }
        
        protected override Result.IScanResult GetDeviceResult(PriteNia.nCapture.CaptureSource.ICaptureSourceResult result)
        {
            // The as cast yields null when the result is not an INeatCaptureSourceResult, and that
            // null is what gets passed on.
            return new Result.NeatScanResult(result as INeatCaptureSourceResult);
        }


        public override void Dispose()
        {
            // A cancel and wait happen only while in use; otherwise nothing would signal the
            // event.
            if (InUse)
            {
                // The event is created before Cancel is called, so a completion that fires during
                // Cancel already finds it to set. Creating it afterwards could miss that signal.
                CancelResetEvent = new ManualResetEvent(false);
                NeatCaptureSource.Cancel();
                WaitForCancelToComplete();
            }
            // The base is disposed only after the cancel has completed, and the source is disposed
            // last.
            base.Dispose();
            NeatCaptureSource.Dispose();
        }

        private void WaitForCancelToComplete()
        {
            // The event is created before the cancel is issued; the acquire-complete handler signals it
            // and then drops it.
            var cancelResetEvent = CancelResetEvent;
            // The local copy keeps the reference even if the handler clears the field meanwhile.
            // It is null when the handler has already run.
            if (cancelResetEvent != null)
            {
                // There is no timeout: Dispose returns only after the acquire-complete event
                // arrives.
                cancelResetEvent.WaitOne();
            }
        }

        protected override void ConfigureScannerForScan(ScannerSettings settings)
        {
            // Each setting is written only when supported, and unsupported ones are left
            // untouched. UseColor true selects eRGB and false selects eBW.
            if (NeatCaptureSource.Settings.ColorMode.IsSupported)
            {
                NeatCaptureSource.Settings.ColorMode.CurrentValue = settings.UseColor ? PixelType.eRGB : PixelType.eBW;
            }
            if (NeatCaptureSource.Settings.Duplex.IsSupported)
            {
                NeatCaptureSource.Settings.Duplex.CurrentValue = settings.UseDuplex;
            }
            if (NeatCaptureSource.Settings.CustomLEDBlink.IsSupported)
            {
                NeatCaptureSource.Settings.CustomLEDBlink.CurrentValue = settings.IsCustomScan;
            }
        }
        #endregion

        #region State Control
        protected override void LoadSource()
        {
            NeatCaptureSource.Load();
        }

        protected override void UnloadSource()
        {
            NeatCaptureSource.Unload();
        }
        #endregion

        #region NeatCaptureSource EventHandlers

        private void NeatCaptureSourceOnCleanComplete(object sender, PriteNia.nCapture.CaptureSource.CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult> e)
        {
            // Base processing runs before subscribers are notified with the wrapped result.
            ProcessCleanComplete();
            OnCleanCompleteAction(this, new Result.NeatScanResult(e.Result));
        }

        private void NeatCaptureSourceOnCalibrationComplete(object sender, PriteNia.nCapture.CaptureSource.CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult> e)
        {
            // Only for the reset types, and only if the device is still available: waits 5000 ms,
            // then unloads and reloads. The base processing and the event come after the reload.
            if (DeviceResetRequiredWithCalibration && NeatCaptureSource.IsAvailable)
            {
                Thread.Sleep(5000);
                ResetDevice();
            }

            ProcessCalibrationComplete();
            OnCalibrationCompleteAction(this, new Result.NeatScanResult(e.Result));
        }

        private void ResetDevice()
        {
            // Unload always runs, but Load runs only if the source is still available, so a device
            // that has gone away is left unloaded.
            Unload();
            if (NeatCaptureSource.IsAvailable)
            {
                Load();
            }
        }

        private void NeatCaptureSourceOnAcquirePageComplete(object sender, PriteNia.nCapture.CaptureSource.CaptureSourceAcquirePageEventArgs<PriteNia.nCapture.CaptureSource.ICaptureSource<INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult> e)
        {
            ProcessAcquirePageComplete(e.Page.FrontImage, e.Page.RearImage);
        }

        private void NeatCaptureSourceOnAcquireComplete(object sender, PriteNia.nCapture.CaptureSource.CaptureSourceOperationEventArgs<PriteNia.nCapture.CaptureSource.ICaptureSource<INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult> e)
        {
            // Signals any waiting Dispose before the result goes to base processing.
            CleanupIfWaitingForCancel();
            ProcessAcquireComplete(e.Result);
        }

        private void CleanupIfWaitingForCancel()
        {
            if (CancelResetEvent != null)
            {
                // The waiting thread holds its own reference, so clearing the field does not
                // affect its wait. Later completions with no pending cancel then do nothing here.
                CancelResetEvent.Set();
                CancelResetEvent = null;
            }
        }

        private void NeatCaptureSourceOnButtonPressed(object sender, NeatCaptureSourceButtonEventArgs e)
        {
            // A Cancel press during an active session is reported as ProcessButton. Without a
            // session, or for any other button, the pressed button is reported unchanged.
            if ((e.Button == NeatCaptureSourceButton.CancelButton) && (CurrentScanSession != null))
            {
                OnButtonPressedAction(this, NeatCaptureSourceButton.ProcessButton);
                return;
            }

            OnButtonPressedAction(this, e.Button);
        }
        #endregion
    }
}
