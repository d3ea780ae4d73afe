/*
 * Represents one TWAIN data source backed by a native capture-source handle. The constructor
 * checks the identities and the window, then creates the native object and gives it two managed
 * callbacks. The native side calls one of them with the front and rear image buffers of each
 * acquired page, and the other when acquisition ends. Acquire sends the current settings to the
 * native side, adds the parent window as an application message filter, and starts the scan. The
 * completion callback removes that filter again and raises a mapped result. Load, Unload, Acquire,
 * settings storage and device notices all serialize on one lock shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;
using static PriteNia.Common.NeatInteropWrapper;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSource : CaptureSource<ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>, ITwainCaptureSource, IEquatable<ITwainCaptureSource>
    {
        /// <summary>
        /// Both delegates are kept in fields so they stay reachable while native code holds
        /// function pointers to them. A delegate that only native code refers to could be
        /// collected.
        /// </summary>
        private nCaptureInterop.ncCaptureSourceAcquireCallback m_acquireCallback = null;
        private nCaptureInterop.ncTwainAcquireCompleteCallback m_twainCompleteCallback = null;

        private TwainIdentity m_identity;
        private TwainIdentity m_appIdentity;
        private nint m_parentHandle;
        private ITwainWindow m_parent;
        private bool m_available;
        private bool m_loaded;
        private bool m_settingsSet;
        private ITwainCaptureSourceSettings m_settings;
        /// <summary>
        /// The lock is static, so loading, unloading and acquiring on different sources never
        /// overlap.
        /// </summary>
        private static readonly object m_deviceLock = new object();

        IntPtr m_interopObj = System.IntPtr.Zero;


        public TwainCaptureSource(ITwainWindow twainWindow, TwainIdentity appIdentity, TwainIdentity sourceIdentity)
        {
            if (appIdentity == null || sourceIdentity == null)
                throw new NullReferenceException("Twain identity cannot be null.");

            if (sourceIdentity.Id == 0)
                throw new ArgumentException("Invalid Twain identity provided.", "identity");

            if (twainWindow.Handle == IntPtr.Zero)
                throw new NullReferenceException("Invalid parent window provided.");

            m_appIdentity = appIdentity;
            m_identity = sourceIdentity;
            m_parent = twainWindow;
            CreateInteropObject();
        }

        private void CreateInteropObject()
        {
            if (m_interopObj != System.IntPtr.Zero)
                return;

            m_acquireCallback = new nCaptureInterop.ncCaptureSourceAcquireCallback(__AcquireCallback);
            m_twainCompleteCallback = new nCaptureInterop.ncTwainAcquireCompleteCallback(__TwainComplete);
            InteropTwainIdentity appIdentity = new InteropTwainIdentity(ApplicationIdentity);
            m_parentHandle = Parent.Handle;

            // The application identity goes in by ref, and the Id the native side writes back is
            // copied into m_appIdentity afterwards.
            NeatInteropError err = nCaptureInterop.Instance.ncCreateTwainCaptureSource(ref m_parentHandle, ref appIdentity, new InteropTwainIdentity(Identity), m_acquireCallback, m_twainCompleteCallback, ref m_interopObj);

            nCaptureInterop.Instance.HandleInteropError(err);

            m_appIdentity.Id = appIdentity.Id;
        }
        private void __TwainComplete(TwainReturnCode result, nint resultDescription)
        {
            // The filter is removed only if Acquire added it, and the flag is cleared first so the
            // two stay in step.
            if (Parent.IsFiltering)
            {
                Parent.IsFiltering = false;
                Application.RemoveMessageFilter(Parent);
            }

            CaptureSourceResult captureSourceResult;

            // Only Success and OperationCancelled map to distinct results. Every other code counts
            // as Failure, and the raw code is still passed on inside the result.
            switch(result)
            {
                case TwainReturnCode.Success:
                    captureSourceResult = CaptureSourceResult.Success;
                    break;
                case TwainReturnCode.OperationCancelled:
                    captureSourceResult = CaptureSourceResult.Cancelled;
                    break;
                default:
                    captureSourceResult = CaptureSourceResult.Failure;
                    break;
            }

            string resultDescriptionString = nCaptureInterop.Instance.GetString(resultDescription, false);

            RaiseOnAcquireComplete(new TwainCaptureSourceResult(result, captureSourceResult, resultDescriptionString));
        }


        /// <summary>
        /// Copies each native buffer into a managed array before raising the page event, so
        /// subscribers get data that does not depend on the native buffer's lifetime. A zero
        /// pointer leaves that side null, for example on a scan with only a front side.
        /// </summary>
        private void __AcquireCallback(nint frontBuffer, int frontBufferSize, nint rearBuffer, int rearBufferSize)
        {
            // Handle front buffer.
            byte[] frontBufferArray = null;
            if (System.IntPtr.Zero != frontBuffer)
            {
                // Tell GC that we have some extra memory usage(whilst we process the buffer).
                GC.AddMemoryPressure(frontBufferSize);

                frontBufferArray = new byte[frontBufferSize];
                Marshal.Copy(frontBuffer, frontBufferArray, 0, frontBufferSize);
            }

            // Handle rear buffer.
            byte[] rearBufferArray = null;
            if (System.IntPtr.Zero != rearBuffer)
            {
                // Tell GC that we have some extra memory usage(whilst we process the buffer).
                GC.AddMemoryPressure(rearBufferSize);

                rearBufferArray = new byte[rearBufferSize];
                Marshal.Copy(rearBuffer, rearBufferArray, 0, rearBufferSize);
            }

            // Notify subscribers.
            NotifyAcquirePageComplate(new TwainCapturePage(frontBufferArray, rearBufferArray, 1));

            // It's important that we set these
            // to null before invoking the
            // garbage collector(to free the
            // memory).
            frontBufferArray = null;
            rearBufferArray = null;

            // Inform the GC that we have released
            // the memory.
            if (frontBufferSize > 0)
                GC.RemoveMemoryPressure(frontBufferSize);

            if (rearBufferSize > 0)
                GC.RemoveMemoryPressure(rearBufferSize);

            // Manually force a cleanup to save
            // us from running out of memory.
            GC.Collect();
        }
        private void NotifyAcquirePageComplate(ITwainCapturePage page)
        {
            RaiseOnAcquirePageComplete(page);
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
        /// Both fields are set together under the lock, so m_settingsSet is true only once a
        /// settings object is stored.
        /// </summary>
        private void SetSettings(ITwainCaptureSourceSettings settings)
        {
            if (settings == null)
                throw new NullReferenceException("The capture source settings cannot be null.");

            lock (m_deviceLock)
            {
                m_settings = settings;
                m_settingsSet = true;
            }
        }
        private ITwainCaptureSourceSettings GetCaptureSourceSettings()
        {
            CreateInteropObject();
            // The factory is bound to this source's native handle, so the settings it builds
            // reflect this device.
            TwainSettingsFactory factory = new TwainSettingsFactory(m_interopObj);
            return new TwainCaptureSourceSettings(factory);
        }

        private string GetTwainNameFromDevice(IDevice device)
        {
            nint Driver = Marshal.StringToCoTaskMemUni(device.DriverKey);
            nint TwainName = IntPtr.Zero;

            NeatInteropError err = nCaptureInterop.Instance.ncGetTwainNameFromHardware(m_interopObj, Driver, out TwainName);
            string retVal = Marshal.PtrToStringUni(TwainName);
            nCaptureInterop.Instance.ncFreeMemory(TwainName);
            Marshal.FreeCoTaskMem(Driver);

            nCaptureInterop.Instance.HandleInteropError(err);
            return retVal ?? string.Empty;
        }

        public ITwainWindow Parent
        {
            get
            {
                return m_parent;
            }
        }
        public TwainIdentity ApplicationIdentity
        {
            get
            {
                return m_appIdentity;
            }
            set
            {
                if (value == null)
                    throw new NullReferenceException("Twain identity cannot be null.");

                m_appIdentity = value;
            }
        }
        public TwainIdentity Identity
        {
            get
            {
                return m_identity;
            }
        }
        /// <summary>
        /// Hands the message to the native TWAIN code. A true result tells Windows Forms the
        /// message was consumed and should not be dispatched further.
        /// </summary>
        public bool PreFilterMessage(ref Message msg)
        {
            CreateInteropObject();
            return nCaptureInterop.Instance.ncProcessTwainMessage(m_interopObj, ref msg);
        }



        public override string Name
        {
            get
            {
                return m_identity.ProductName;
            }
        }
        public override bool IsAvailable
        {
            get
            {
                return m_available;
            }
        }
        public override bool IsLoaded
        {
            get
            {
                return m_loaded;
            }
        }
        /// <summary>
        /// Settings are built on first read and then cached. Later reads return the same object.
        /// </summary>
        public override ITwainCaptureSourceSettings Settings
        {
            get
            {
                if (!m_settingsSet)
                    SetSettings(GetCaptureSourceSettings());

                return m_settings;
            }
        }



        /// <summary>
        /// The flags are set only after the error check, so a load that fails with an exception
        /// from HandleInteropError leaves the source neither loaded nor available.
        /// </summary>
        public override void Load()
        {
            if (IsLoaded) return;



            NeatInteropError err;

            lock (m_deviceLock)
            {
                CreateInteropObject();

                err = nCaptureInterop.Instance.ncLoadCaptureSource(m_interopObj);

                nCaptureInterop.Instance.HandleInteropError(err);

                SetAvailability(true);
                SetLoaded(true);
            }
        }
        public override void Unload()
        {

            // Unloading needs both flags to be set. Availability is left as it is, so a device
            // stays marked available after an unload.
            if (!IsAvailable || !IsLoaded) return;

            Cancel();

            NeatInteropError err;


            lock (m_deviceLock)
            {
                CreateInteropObject();

                err = nCaptureInterop.Instance.ncUnloadCaptureSource(m_interopObj);

                nCaptureInterop.Instance.HandleInteropError(err);

                SetLoaded(false);
            }
        }
        public override void Cancel()
        {
            // Since we're not swapping threads with the TWAIN scanner at all
            // we have no need to cancel, thanks to message processing.
        }
        public override void Acquire()
        {
            InteropTwainCaptureSourceSettings interopSettings;
            NeatInteropError err;

            lock (m_deviceLock)
            {
                CreateInteropObject();

                // Reading Settings may call SetSettings, which takes the same lock again. Monitor
                // locks are reentrant, so the same thread does not block itself.
                interopSettings = new InteropTwainCaptureSourceSettings(Settings);

                err = nCaptureInterop.Instance.ncSetTwainCaptureSourceSettings(m_interopObj, interopSettings);
                nCaptureInterop.Instance.HandleInteropError(err);

                // The filter is added before the scan starts so TWAIN window messages are
                // intercepted during acquisition. On success it stays in place until the
                // completion callback removes it.
                if (!Parent.IsFiltering)
                {
                    Parent.IsFiltering = true;
                    Application.AddMessageFilter(Parent);
                }

                err = nCaptureInterop.Instance.ncAcquireCaptureSource(m_interopObj);

                // If the scan fails to start, no completion callback will remove the filter, so it
                // is removed here before the error is handled.
                if (NeatInteropError.None != err && Parent.IsFiltering)
                {
                    Parent.IsFiltering = false;
                    Application.RemoveMessageFilter(Parent);
                }
                nCaptureInterop.Instance.HandleInteropError(err);
            }
        }

        public override void NotifyDeviceConnected(IDevice device)
        {
            string twainName = GetTwainNameFromDevice(device);
            if (twainName.Trim() != string.Empty)
            {
                // The TWAIN name only acts as a check that the device is a TWAIN device. Matching
                // uses a prefix test instead: product name "Scanner X 100" matches device name
                // "Scanner X".
                if (Identity.ProductName.StartsWith(device.Name))
                {
                    lock (m_deviceLock)
                    {
                        SetAvailability(true);
                        RaiseOnConnectionChange(true);
                    }
                }
            }
        }
        public override void NotifyDeviceRemoved(IDevice device)
        {
            string twainName = GetTwainNameFromDevice(device);
            if (twainName.Trim() != string.Empty)
            {
                if (Identity.ProductName.StartsWith(device.Name))
                {
                    lock (m_deviceLock)
                    {
                        SetAvailability(false);
                        RaiseOnConnectionChange(false);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the resources for the source.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
        }
        private void Dispose(bool disposing)
        {
            // Zeroing the handle after release means a repeated Dispose or the finalizer skips the
            // native release.
            if (m_interopObj != System.IntPtr.Zero)
            {
                nCaptureInterop.Instance.ncDisposeTwainCaptureSource(m_interopObj);
                m_interopObj = System.IntPtr.Zero;
            }

            if (disposing)
                GC.SuppressFinalize(this);

        }
        ~TwainCaptureSource()
        {
            Dispose(false);
        }

        /// <summary>
        /// Two sources are equal when their TWAIN identities are equal.
        /// </summary>
        public bool Equals(ITwainCaptureSource other)
        {
            return Identity.Equals(other.Identity);
        }
    }
}
