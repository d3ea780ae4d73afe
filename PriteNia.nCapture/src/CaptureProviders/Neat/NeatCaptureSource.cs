using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriteNia.Common;
using static PriteNia.Common.NeatInteropWrapper;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Represents a single instance of a capture source.
    /// </summary> 
    public abstract class NeatCaptureSource : CaptureSource<INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>, INeatCaptureSource
    {
        #region Private Members

        /// <summary>
        /// Static, so one lock is shared by every capture source in the process. A driver call on
        /// one device waits for calls on any other to finish.
        /// </summary>
        private static readonly object m_deviceLock = new object();

        // Private members that are used to manage the driver's internals.
        private IntPtr m_interopObj = IntPtr.Zero;

        // Delegates used to provide callbacks from the driver.
        private nCaptureInterop.ncNeatCaptureSourceOperationCallback m_operationCallback;
        private nCaptureInterop.ncCaptureSourceAcquireCallback m_acquireCallback;
        private nCaptureInterop.ncNeatCaptureSourceButtonCallback m_buttonCallback;

        // Private members that maintain information about the device and the capture source.
        private NeatCaptureSourceType m_neatSourceType;
        private int m_pageNumber;
        private bool m_deviceSet;
        private IDevice m_device;
        private bool m_available;
        private bool m_loaded;
        private bool m_settingsSet;
        private INeatCaptureSourceSettings m_settings;
        private NeatCaptureSourceOperationType m_operation;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Creates an instance of the "NeatCaptureSource" class.
        /// </summary>
        /// <param name="neatSourceType">
        /// The <see cref="NeatCaptureSourceType" /> of device that we are creating a Capture Source for.
        /// </param>
        protected NeatCaptureSource(NeatCaptureSourceType neatSourceType)
        {
            // Unknown is rejected up front because the type is passed straight to the driver when
            // the native object is created.
            if (neatSourceType == NeatCaptureSourceType.Unknown)
            {
                throw new ArgumentException("Cannot create an unknown Neat capture source.", nameof(neatSourceType));
            }

            this.m_neatSourceType = neatSourceType;

            // Setup the PriteNia driver's operational variables.
            this.m_available = false;
            this.m_loaded = false;
            this.m_operation = NeatCaptureSourceOperationType.None;

            // Clear out the device so that it can be got later upon request.
            this.m_device = null;
            this.m_deviceSet = false;

            // Clear out the capture source settings so
            // that they can be got in later upon request.
            this.m_settings = null;
            this.m_settingsSet = false;

            this.m_pageNumber = 0;

            // Create the PriteNia driver's internal object (for communicating with
            // the underlying driver support libraries).
            this.CreateInteropObject();
        }

        #endregion Constructors

        #region Private Members
        //----------------------------------------------------------------
        // Private Methods
        //----------------------------------------------------------------
        /// <summary>
        /// Creates the interop object.
        /// </summary>
        private void CreateInteropObject()
        {
            // Repeated calls return early, so every public operation can call this first. After
            // Dispose clears the handle, the next call creates a new native object.
            if (m_interopObj != IntPtr.Zero)
            {
                return;
            }

            // Setup the interop capture source callbacks.
            m_operationCallback = __CaptureSourceOperationCallback;
            m_acquireCallback = __AcquireCallback;
            m_buttonCallback = __ButtonCallback;

            var error = nCaptureInterop.Instance.ncCreateNeatCaptureSource(
                    m_neatSourceType,
                    m_operationCallback,
                    m_acquireCallback,
                    m_buttonCallback,
                    ref m_interopObj
                );
            // The handle is written through the ref parameter. Any error from creation goes
            // through the common interop error handling.
            nCaptureInterop.Instance.HandleInteropError(error);
        }

        //----------------------------------------------------------------
        // Delegate and event support methods
        //----------------------------------------------------------------

        private void __ButtonCallback(NeatCaptureSourceButton button)
        {
            // No null check is needed because the handler field starts as an empty lambda. Outside
            // code cannot remove that lambda.
            m_buttonPressedHandler(this, new NeatCaptureSourceButtonEventArgs(this, button));
        }

        /// <summary>
        /// Called by the driver once per scanned page. Either side's buffer may be null when that
        /// side produced no image. The bytes are copied out here, so the page holds managed arrays
        /// rather than pointers into driver memory.
        /// </summary>
        private void __AcquireCallback(
            IntPtr frontBuffer,
            Int32 frontBufferSize,
            IntPtr rearBuffer,
            Int32 rearBufferSize)
        {
            // Process the acquired front image (if any).
            Byte[] frontImageBytes = null;
            if (IntPtr.Zero != frontBuffer)
            {
                // Pressure is added only for a side that has a buffer, and is released after the
                // page event.
                GC.AddMemoryPressure(frontBufferSize);

                frontImageBytes = new Byte[frontBufferSize];
                Marshal.Copy(frontBuffer, frontImageBytes, 0, frontBufferSize);
            }

            // Process the acquired rear image (if any).
            Byte[] rearImageBytes = null;
            if (IntPtr.Zero != rearBuffer)
            {
                GC.AddMemoryPressure(rearBufferSize);

                rearImageBytes = new Byte[rearBufferSize];
                Marshal.Copy(rearBuffer, rearImageBytes, 0, rearBufferSize);
            }

            // Emit the operation event.
            if (Settings.Feeder.IsSupported && Settings.Feeder.CurrentValue)
            {
                m_pageNumber++;
            }
            else
            {
                m_pageNumber = 1;
            }

            NotifyAcquirePageComplate(new NeatCapturePage(frontImageBytes, rearImageBytes, m_pageNumber));

            // Free memory.
            frontImageBytes = null;
            rearImageBytes = null;
            if (frontBufferSize > 0)
            {
                GC.RemoveMemoryPressure(frontBufferSize);
            }
            if (rearBufferSize > 0)
            {
                GC.RemoveMemoryPressure(rearBufferSize);
            }
            GC.Collect();
        }

        private void __CaptureSourceOperationCallback(
            NeatCaptureSourceOperationType type,
            NeatResultCode result,
            IntPtr resultDescription)
        {
            // Any result code other than Success or OperationCancelled, including codes this
            // switch does not list, is reported as a failure. The raw code is still passed on in
            // the result.
            string resultDescriptionString = nCaptureInterop.Instance.GetString(resultDescription, false);
            CaptureSourceResult captureResult =
                CaptureSourceResult.Failure;

            // Determine what the result code is and create the right event.
            switch (result)
            {
                case NeatResultCode.Success:
                    captureResult =
                        CaptureSourceResult.Success;
                    break;

                case NeatResultCode.OperationCancelled:
                    captureResult =
                        CaptureSourceResult.Cancelled;
                    break;

                case NeatResultCode.GeneralFailure:
                    captureResult =
                        CaptureSourceResult.Failure;
                    break;

                default:
                    captureResult =
                        CaptureSourceResult.Failure;
                    break;
            }

            // Emit the operation event.
            switch (type)
            {
                case NeatCaptureSourceOperationType.Acquire:
                    NotifyAcquireComplete(new NeatCaptureSourceResult(result, captureResult, resultDescriptionString));
                    break;

                case NeatCaptureSourceOperationType.Calibrate:
                    NotifyCalibrateComplete(new NeatCaptureSourceResult(result, captureResult, resultDescriptionString));
                    break;

                case NeatCaptureSourceOperationType.Clean:
                    NotifyCleanComplete(new NeatCaptureSourceResult(result, captureResult, resultDescriptionString));
                    break;

                // Operation types not listed raise no event and leave CurrentOperation unchanged.
                default:
                    break;
            }
        }

        //----------------------------------------------------------------
        // Private Supporting Methods
        //----------------------------------------------------------------

        /// <summary>
        /// Returns the <see cref="Device"/> information for the capture source.
        /// </summary>
        /// <returns>
        /// The <see cref="Device"/> information for the capture source.
        /// </returns>
        private IDevice GetDeviceInfo()
        {
            // Queries the driver each time it runs. The Device property caches the result after
            // the first successful read.
            CreateInteropObject();

            IntPtr deviceNameInt, deviceVendorInt,
                deviceProductIdInt, deviceDriverInt;

            NeatInteropError error =
                nCaptureInterop.Instance.ncGetCaptureSourceDeviceInfo(
                    m_interopObj, out deviceNameInt,
                    out deviceVendorInt, out deviceProductIdInt,
                    out deviceDriverInt
                );
            nCaptureInterop.Instance.HandleInteropError(error);

            IDevice device = new Device(
                    nCaptureInterop.Instance.GetString(deviceNameInt, true),
                    nCaptureInterop.Instance.GetString(deviceVendorInt, true),
                    nCaptureInterop.Instance.GetString(deviceProductIdInt, true),
                    nCaptureInterop.Instance.GetString(deviceDriverInt, true)
                );

            return device;
        }

        /// <summary>
        /// Gets the available capture source settings for the capture source.
        /// </summary>
        /// <returns>
        /// The <see cref="NeatCaptureSourceSettings"/> available for the capture source.
        /// </returns>
        private INeatCaptureSourceSettings GetCaptureSourceSettings()
        {
            CreateInteropObject();

            return new NeatCaptureSourceSettings(new NeatSettingsFactory(m_interopObj));
        }

        /// <summary>
        /// A null value is rejected so the Settings getter never hands out null once the settings
        /// are marked as set.
        /// </summary>
        private void SetSettings(INeatCaptureSourceSettings settings)
        {
            if (settings == null)
            {
                throw new NullReferenceException("The capture source settings cannot be null.");
            }

            lock (m_deviceLock)
            {
                m_settings = settings;
                m_settingsSet = true;
            }
        }

        /// <summary>
        /// A null value is rejected so the Device getter never returns null once the device is
        /// marked as set.
        /// </summary>
        private void SetDevice(IDevice device)
        {
            if (device == null)
            {
                throw new NullReferenceException("The device cannot be null.");
            }

            lock (m_deviceLock)
            {
                m_device = device;
                m_deviceSet = true;
            }
        }

        /// <summary>
        /// These setters take no lock themselves. Most callers already hold the shared lock.
        /// </summary>
        private void SetOperation(NeatCaptureSourceOperationType operation)
        {
            m_operation = operation;
        }

        private void SetAvailability(bool available)
        {
            m_available = available;
        }

        private void SetLoaded(bool loaded)
        {
            m_loaded = loaded;
        }

        /// <summary>
        /// Checks to see if the capture source has paper.
        /// </summary>
        /// <returns>
        /// True if the device has paper, false otherwise.
        /// </returns>
        private bool CheckPaper()
        {
            // Every read of HasPaper goes to the driver and waits for any other source's call
            // holding the shared lock.
            lock (m_deviceLock)
            {
                CreateInteropObject();
                bool hasPaper = false;
                NeatInteropError error = nCaptureInterop.Instance.ncCheckNeatCaptureSourcePaper(m_interopObj, out hasPaper);
                nCaptureInterop.Instance.HandleInteropError(error);

                return hasPaper;
            }
        }

        /// <summary>
        /// Checks to see if the capture source has been calibrated.
        /// </summary>
        /// <returns>
        /// True if the device has been calibrated, false otherwise.
        /// </returns>
        private bool CheckCalibration()
        {
            // Like HasPaper, every read of IsCalibrated queries the driver under the shared lock.
            lock (m_deviceLock)
            {
                CreateInteropObject();

                bool isCalibrated = false;
                NeatInteropError error = nCaptureInterop.Instance.ncCheckNeatCaptureSourceCalibration(m_interopObj, out isCalibrated);
                nCaptureInterop.Instance.HandleInteropError(error);

                return isCalibrated;
            }
        }

        private void NotifyCleanComplete(INeatCaptureSourceResult result)
        {
            var handlers = m_cleanCompleteHandler;
            if (handlers != null)
            {
                handlers(this, new CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>(this, result));
            }

            // The operation returns to None only after handlers have run, so handlers still see
            // the operation that completed.
            SetOperation(NeatCaptureSourceOperationType.None);
        }

        private void NotifyCalibrateComplete(INeatCaptureSourceResult result)
        {
            var handlers = m_calibrationCompleteHandler;
            if (handlers != null)
            {
                handlers(this, new CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>(this, result));
            }

            SetOperation(NeatCaptureSourceOperationType.None);
        }

        private void NotifyAcquireComplete(INeatCaptureSourceResult result)
        {
            RaiseOnAcquireComplete(result);
            SetOperation(NeatCaptureSourceOperationType.None);
        }

        private void NotifyAcquirePageComplate(INeatCapturePage page)
        {
            RaiseOnAcquirePageComplete(page);
        }
        #endregion Private Members

        #region Public Members
        //----------------------------------------------------------------
        // Public properties
        //----------------------------------------------------------------

        /// <summary>
        /// Gets the capture source <see cref="NeatCaptureSourceType" />.
        /// </summary>
        public NeatCaptureSourceType SourceType
        {
            get
            {
                return m_neatSourceType;
            }
        }

        /// <summary>
        /// Gets the <see cref="NeatCaptureSourceOperationType"/>.
        /// </summary>
        public NeatCaptureSourceOperationType CurrentOperation
        {
            get { return m_operation; }
        }

        /// <summary>
        /// Returns true if the capture source has paper, false otherwise.
        /// </summary>
        public Boolean HasPaper
        {
            get { return this.CheckPaper(); }
        }

        /// <summary>
        /// Returns true if the capture source has been calibrated, false otherwise.
        /// </summary>
        public Boolean IsCalibrated
        {
            get { return this.CheckCalibration(); }
        }

        //----------------------------------------------------------------
        // Public methods
        //----------------------------------------------------------------

        /// <summary>
        /// Calibrates the capture source.
        /// </summary>
        public void Calibrate()
        {
            // The operation is marked before the driver call, so CurrentOperation reports
            // Calibrate until the completion callback resets it.
            lock (m_deviceLock)
            {
                SetOperation(NeatCaptureSourceOperationType.Calibrate);

                CreateInteropObject();

                NeatInteropError error = nCaptureInterop.Instance.ncCalibrateNeatCaptureSource(m_interopObj);
                // A synchronous failure resets the operation before the error is handled, so
                // CurrentOperation is not left stuck on Calibrate.
                if (error != NeatInteropError.Success)
                {
                    SetOperation(NeatCaptureSourceOperationType.None);
                }
                nCaptureInterop.Instance.HandleInteropError(error);
            }
        }

        /// <summary>
        /// Cleans the capture source.
        /// </summary>
        public void Clean()
        {
            lock (m_deviceLock)
            {
                SetOperation(NeatCaptureSourceOperationType.Clean);

                CreateInteropObject();

                NeatInteropError error = nCaptureInterop.Instance.ncCleanNeatCaptureSource(m_interopObj);
                // A synchronous failure resets the operation, so CurrentOperation is not left
                // stuck on Clean.
                if (error != NeatInteropError.Success)
                {
                    SetOperation(NeatCaptureSourceOperationType.None);
                }
                nCaptureInterop.Instance.HandleInteropError(error);
            }
        }
        //----------------------------------------------------------------
        // Public Interface methods and properties

        /// <summary>
        /// Returns the capture source name.
        /// </summary>
        public override string Name
        {
            get { return Device.Name; }
        }

        /// <summary>
        /// Returns the capture source settings.
        /// </summary>
        public override INeatCaptureSourceSettings Settings
        {
            get
            {
                // The settings are built from the driver on the first read and reused afterwards.
                if (!m_settingsSet)
                {
                    SetSettings(GetCaptureSourceSettings());
                }

                return m_settings;
            }
        }

        /// <summary>
        /// Returns the capture source <see cref="Device"/>.
        /// </summary>
        public IDevice Device
        {
            get
            {
                // The device information is read from the driver on the first access and cached.
                // Name, ToString, Equals and the device notifications all go through this
                // property.
                if (!m_deviceSet)
                {
                    SetDevice(GetDeviceInfo());
                }
                return m_device;
            }
        }

        /// <summary>
        /// Returns true if the capture source is available, false otherwise.
        /// </summary>
        public override Boolean IsAvailable
        {
            get { return m_available; }
        }

        /// <summary>
        /// Returns true if the capture source is loaded, false otherwise.
        /// </summary>
        public override Boolean IsLoaded
        {
            get { return m_loaded; }
        }

        /// <summary>
        /// Loads the capture source into memory.
        /// </summary>
        public override void Load()
        {
            if (this.IsLoaded)
            {
                return;
            }

            // Availability starts false and is set true only by NotifyDeviceConnected or a
            // successful Load. The device monitor must therefore report the device before Load can
            // succeed.
            if (!this.IsAvailable)
            {
                throw new InvalidOperationException("Unable to load the capture source driver.  Make sure the device is available.");
            }

            lock (m_deviceLock)
            {
                CreateInteropObject();

                NeatInteropError error = nCaptureInterop.Instance.ncLoadCaptureSource(m_interopObj);
                nCaptureInterop.Instance.HandleInteropError(error);

                // The loaded flags are updated only after the driver call has passed error
                // handling.
                SetAvailability(true);
                SetLoaded(true);
            }
        }

        /// <summary>
        /// Un-loads the capture source from memory.
        /// </summary>
        public override void Unload()
        {
            if (!this.IsAvailable || !this.IsLoaded)
            {
                return;
            }

            // Any running operation is cancelled before the driver is unloaded. Cancel takes the
            // shared lock itself and is called outside the lock block here.
            this.Cancel();

            lock (m_deviceLock)
            {
                CreateInteropObject();

                NeatInteropError error = nCaptureInterop.Instance.ncUnloadCaptureSource(m_interopObj);
                nCaptureInterop.Instance.HandleInteropError(error);

                SetLoaded(false);
                // Availability is left unchanged, because unloading does not mean the device was
                // disconnected.
                SetOperation(NeatCaptureSourceOperationType.None);
            }
        }

        /// <summary>
        /// Cancels the current capture source operation.
        /// </summary>
        public override void Cancel()
        {
            lock (m_deviceLock)
            {
                CreateInteropObject();

                // Unlike the other driver calls, no result from the cancel call goes through
                // HandleInteropError.
                nCaptureInterop.Instance.ncCancelCaptureSourceOperation(m_interopObj, true);
            }
        }

        /// <summary>
        /// Acquires a capture from the capture source.
        /// </summary>
        public override void Acquire()
        {
            lock (m_deviceLock)
            {
                // CurrentOperation is set to Acquire before any driver call, so it reads Acquire
                // while settings are being marshalled.
                SetOperation(NeatCaptureSourceOperationType.Acquire);

                CreateInteropObject();

                // Marshal the settings into the driver.
                var captureSettings =
                    new global::PriteNia.nCapture.CaptureSource.Settings.InteropCaptureSourceSettings(Settings);

                NeatInteropError error = nCaptureInterop.Instance.ncSetCaptureSourceSettings(m_interopObj, captureSettings);
                if (error != NeatInteropError.Success)
                {
                    SetOperation(NeatCaptureSourceOperationType.None);
                }

                nCaptureInterop.Instance.HandleInteropError(error);

                // Actually execute the acquire operation.
                error = nCaptureInterop.Instance.ncAcquireCaptureSource(m_interopObj);
                if (error != NeatInteropError.Success)
                {
                    SetOperation(NeatCaptureSourceOperationType.None);
                }

                nCaptureInterop.Instance.HandleInteropError(error);

                // The page counter is reset after the driver accepts the acquire. Pages delivered
                // after this point start numbering at 1.
                m_pageNumber = 0;
            }
        }

        /// <summary>
        /// Used by the device monitor to notify the capture source when a device is connected.
        /// </summary>
        /// <param name="device">
        /// The <see cref="IDevice"/> that was connected.
        /// </param>
        public override void NotifyDeviceConnected(IDevice device)
        {
            // Only react to the device that this capture source represents.
            if (Device.VendorId.CompareTo(device.VendorId) == 0 &&
                Device.ProductId.CompareTo(device.ProductId) == 0)
            {
                // Update the availability of the capture source.
                lock (m_deviceLock)
                {
                    SetAvailability(true);

                    // Connection handlers run while the shared lock is held.
                    RaiseOnConnectionChange(true);
                }
            }
        }

        /// <summary>
        /// Used by the device monitor to notify the capture source when a device has been removed.
        /// </summary>
        /// <param name="device">
        /// The <see cref="IDevice"/> that has been removed.
        /// </param>
        public override void NotifyDeviceRemoved(IDevice device)
        {
            // Only react to the device that this capture source represents.
            if (Device.VendorId.CompareTo(device.VendorId) == 0 &&
                Device.ProductId.CompareTo(device.ProductId) == 0)
            {
                // First make sure we are unloaded.
                this.Unload();

                // Update the availability of the capture source.
                lock (m_deviceLock)
                {
                    SetAvailability(false);

                    RaiseOnConnectionChange(false);
                }
            }
        }

        /// <summary>
        /// Used by the device monitor to notify the capture source when the system is suspending.
        /// </summary>
        public override void NotifySystemSuspend()
        {
            // Only suspend if the source is both available and loaded.
            if (IsAvailable && IsLoaded)
            {
                lock (m_deviceLock)
                {
                    NeatInteropError error = nCaptureInterop.Instance.ncSuspendCaptureSource(m_interopObj);
                    nCaptureInterop.Instance.HandleInteropError(error);
                }
            }
        }

        /// <summary>
        /// Used by the device monitor to notify the capture source when the system is resuming.
        /// </summary>
        public override void NotifySystemResume()
        {
            // Only resume if the source is both available and loaded.
            if (IsAvailable && IsLoaded)
            {
                lock (m_deviceLock)
                {
                    NeatInteropError error = nCaptureInterop.Instance.ncResumeCaptureSource(m_interopObj);
                    nCaptureInterop.Instance.HandleInteropError(error);
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Clearing the handle keeps the native object from being released twice if Dispose
            // runs again or the finalizer runs later.
            if (m_interopObj != IntPtr.Zero)
            {
                nCaptureInterop.Instance.ncDisposeNeatCaptureSource(m_interopObj);
                m_interopObj = IntPtr.Zero;
            }

            if (disposing)
            {
                // The finalizer is suppressed only on an explicit Dispose. The finalizer path
                // releases the native object when Dispose was never called.
                GC.SuppressFinalize(this);
            }
        }

        ~NeatCaptureSource()
        {
            // The finalizer runs Dispose(false), so it only releases the native object and does
            // not suppress finalization.
            Dispose(false);
        }

        public override string ToString()
        {
            return this.Device.Name;
        }
        #endregion Public Members

        public bool Equals(INeatCaptureSource other)
        {
            // Two sources are equal when their device information is equal. Reading Device may
            // query the driver on first use.
            return this.Device.Equals(other.Device);
        }

        #region "Events"
        /// <summary>
        /// Each handler field starts as an empty lambda, so it is never null and can be invoked
        /// without a check.
        /// </summary>
        private EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> m_calibrationCompleteHandler = (sender, e) => { };
        public event EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> OnCalibrationComplete
        {
            // Synchronized add and remove lock on this instance, not on the shared device lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_calibrationCompleteHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_calibrationCompleteHandler -= value;
            }
        }

        private EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> m_cleanCompleteHandler = (sender, e) => { };
        public event EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> OnCleanComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_cleanCompleteHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_cleanCompleteHandler -= value;
            }
        }

        private EventHandler<NeatCaptureSourceButtonEventArgs> m_buttonPressedHandler = (sender, e) => { };
        public event EventHandler<NeatCaptureSourceButtonEventArgs> OnButtonPressed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_buttonPressedHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_buttonPressedHandler -= value;
            }
        }

        #endregion "Events"
    }
}
