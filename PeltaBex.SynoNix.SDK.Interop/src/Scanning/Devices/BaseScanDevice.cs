/*
 * Runs scans through a device base class: one scan session at a time per device, with a shared
 * InUse flag that tracks whether the hardware is busy. Acquire either passes the request to the
 * existing session or configures the hardware, creates a session from the factory, subscribes to
 * its events and starts a capture in the derived class. Derived classes report pages and
 * completion back through the Process methods, which clear InUse and hand results to the session.
 * On disconnect, finalizing the session and unloading the device wait until the running capture
 * finishes, using two pending flags.
 */
#region Using Directives

using System;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.nCapture.CaptureSource;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Session;

#endregion

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Devices
{
    public abstract class BaseScanDevice : IScanDevice
    {
        public abstract string Id { get; }
        public abstract string Name { get; }
        private bool _inUse;
        private ScannerSettings _settings;
        public abstract ScannerType SourceType { get; }
        public abstract bool IsTwain { get; }
        public virtual bool IsCalibrated { get { return true; } }
        public abstract bool CanClean { get; }
        public abstract bool CanCalibrate { get; }
        public abstract bool DuplexSupported { get; }
        public bool InUse 
        {
            get { return _inUse; }
            // Clearing InUse while _pendingUnload is set runs Unload. This means any path that
            // ends an operation (acquire, clean or calibrate completion, or a failed start) also
            // completes a deferred disconnect.
            protected set
            {
                _inUse = value;
                // If pendingUnload is called, wait until InUse = false before calling Unload
                if (_pendingUnload && !InUse)
                {
                    Unload();
                }
            }
        }
        public abstract bool HasPaper { get; }
        public abstract bool IsAvailable { get; }
        // Only track one active session per device
        public bool HasActiveSession { get { return (CurrentScanSession != null); } }
        protected IScanSession CurrentScanSession = null;
        private readonly IScanSessionFactory ScanSessionFactory = null;
        protected ScanSessionScannerSettings ScanSessionScannerSettings;

        private readonly object _acquireLock = new object();

        private bool _pendingFinalize;
        protected bool _loaded;
        protected bool _pendingUnload = false;

        protected BaseScanDevice(IScanSessionFactory scanSessionFactory)
        {
            _pendingFinalize = false;
            InUse = false;
            _settings = new ScannerSettings();
            ScanSessionFactory = scanSessionFactory;
        }

        // This represents the actual settings chosen by the user for this device
        public ScannerSettings Settings
        {
            get { return _settings; }
            // Assigning null stores fresh default settings, so Settings never returns null.
            set {_settings = value ?? new ScannerSettings();}
        }

        public virtual void Acquire(ScannerSettings inputSettings)
        {
            if (inputSettings == null)
            {
                throw new ArgumentNullException("inputSettings");
            }
            lock (_acquireLock)
            {
                // While a capture, clean or calibration is running, the request is dropped rather
                // than queued.
                if (InUse)
                {
                    return;
                }
                if (CurrentScanSession != null)
                {
                    // a new session is already started, acquire as normal
                    CurrentScanSession.AcquireAnotherPage(); 
                    return;
                }
                // Configuration runs before the factory call, so the session is built with
                // whatever ScanSessionScannerSettings holds after the derived class has configured
                // the scanner.
                ConfigureScannerForScan(inputSettings);
                CurrentScanSession = ScanSessionFactory.GetNewScanSession(inputSettings.MultiPageScanning, inputSettings.BlankPageRemoval, ScanSessionScannerSettings,"Would you like to scan an additional page?");
                
                // Handlers are attached before CallAcquire, so events from the first page reach
                // this device.
                CurrentScanSession.ProcessedItemAvailable += ScanSessionItemAvailable;
                CurrentScanSession.AnotherPageScanRequested += ScanSessionAnotherPageScanRequested;
                CurrentScanSession.ScanSessionIsComplete += ScanSessionScanSessionIsComplete;
                CallAcquire();
            }
        }

        protected abstract void LoadSource();

        public void Load()
        {
            if (!_loaded)
            {
                try
                {
                    // _loaded is set only after LoadSource returns, so a throwing LoadSource
                    // leaves the device unloaded and a later Load tries again.
                    LoadSource();
                    _loaded = true;
                }
                catch (Exception e)
                {                    
                    throw e;
                }
            }
        }

        protected abstract void UnloadSource();

        public void Unload()
        {
            if (_loaded)
            {
                try
                {
                    // The flags are cleared only after UnloadSource succeeds, so on failure
                    // _pendingUnload stays set and the next time InUse is cleared, Unload is tried
                    // again.
                    UnloadSource();
                    _pendingUnload = false;
                    _loaded = false;
                    OnUnloaded(this);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        protected abstract void ConfigureScannerForScan(ScannerSettings settings);

        /// <summary>
        /// The events start with empty delegates so they can be raised without null checks.
        /// </summary>
        public event Delegates.AcquireCalledDelegate OnAcquireCalled = delegate{};
        public event Delegates.UnloadedDelegate OnUnloaded = delegate {};
        public abstract event Delegates.ScanAction<IScanDevice,IScanResult> OnCalibrationComplete;
        public abstract event Delegates.ScanAction<IScanDevice,IScanResult> OnCleanComplete;
        public abstract event Delegates.ScanAction<IScanDevice,NeatCaptureSourceButton> OnButtonPressed;

        public virtual event Delegates.ScanAction<IScanDevice, Item.InputItem> OnItemAvailable = delegate { };
        public virtual event Delegates.ScanAction<IScanDevice, IScanResult> OnAcquireComplete = delegate { };

        /// <summary>
        /// InUse is set before OnAcquireCalled and the capture start. If either throws, InUse is
        /// reset (which may also run a pending unload) and the exception is rethrown to the caller.
        /// </summary>
        private void CallAcquire()
        {
            if (InUse)
            {
                return;
            }
            InUse = true;
            try
            {
                OnAcquireCalled();
                CallAcquireOnNCaptureSource();
            }
            catch(Exception)
            {
                InUse = false;
                throw;
            }
        }

        private void ScanSessionItemAvailable(Item.InputItem item)
        {
            OnItemAvailable(this, item);
        }

        /// <summary>
        /// The session is detached and cleared before OnAcquireComplete is raised. A handler that
        /// calls Acquire therefore starts a new session rather than adding a page to the finished
        /// one.
        /// </summary>
        private void ScanSessionScanSessionIsComplete(IScanSession scanSession)
        {
            if (CurrentScanSession != null)
            {
                CurrentScanSession.ProcessedItemAvailable -= ScanSessionItemAvailable;
                CurrentScanSession.AnotherPageScanRequested -= ScanSessionAnotherPageScanRequested;
                CurrentScanSession.ScanSessionIsComplete -= ScanSessionScanSessionIsComplete;

                CurrentScanSession = null;
            }

            OnAcquireComplete(this, scanSession.MostRecentResult);
        }

        /// <summary>
        /// When the session asks for another page, CallAcquire is entered again; it does nothing if
        /// the device is still busy.
        /// </summary>
        private void ScanSessionAnotherPageScanRequested()
        {
            CallAcquire();
        }

        /// <summary>
        /// Page images arriving when no session exists are discarded.
        /// </summary>
        protected void ProcessAcquirePageComplete(byte[] frontImage, byte[] rearImage)
        {
            if (CurrentScanSession != null)
                CurrentScanSession.ProcessScanPageComplete( frontImage, rearImage);
        }

        protected void ProcessAcquireComplete(ICaptureSourceResult result)
        {
            // InUse is cleared first, so a pending unload runs before the session gets the result.
            InUse = false;

            if (CurrentScanSession != null)
            {
                CurrentScanSession.ProcessScanComplete(GetDeviceResult(result));

                // CurrentScanSession is checked again because ProcessScanComplete can complete the
                // session, and the completion handler sets the field to null.
                if (_pendingFinalize && CurrentScanSession != null)
                {
                    CurrentScanSession.FinalizeSession();
                }
            }
            // The flag is reset even when no session existed, so a stale request cannot finalize a
            // later session.
            _pendingFinalize = false;
        }

        protected void ProcessCalibrationComplete()
        {
            InUse = false;
        }

        protected void ProcessCleanComplete()
        {
            InUse = false;
        }

        protected abstract void CallAcquireOnNCaptureSource();

        protected abstract void CallCleanOnNCaptureSource();
        protected abstract void CallCalibrateOnNCaptureSource();

        protected abstract IScanResult GetDeviceResult(ICaptureSourceResult result);
        public virtual void Dispose()
        {           
                ScanSessionFactory.Dispose();
               
        }
        /// <summary>
        /// Finalizes the session and unloads the device now if idle. If a capture is running, both
        /// steps are deferred to ProcessAcquireComplete and the InUse setter.
        /// </summary>
        public void CleanupOnDisconnect()
        {
            if (CurrentScanSession != null)
            {                
                if (InUse)
                {
                    // flag to be finalized, once acquireComplete is called
                    _pendingFinalize = true;
                    
                }
                else
                {
                    CurrentScanSession.FinalizeSession();
                }
            }
            if (InUse)
            {
                // flag to be unloaded, once acquireComplete is called
                _pendingUnload = true;
            }
            else
            {
                Unload();
            }
        }

        public void Clean()
        {
            // Unlike CallAcquire, there is no busy check here. InUse stays true until the derived
            // class calls ProcessCleanComplete.
            InUse = true;
            try
            {
                CallCleanOnNCaptureSource();
            }
             catch (Exception)
            {
                InUse = false;
                throw;
            }
        }

        public void Calibrate()
        {
            // As with Clean, InUse stays true until the derived class calls
            // ProcessCalibrationComplete. It is reset here only if starting calibration throws.
            InUse = true;
            try
            {
                CallCalibrateOnNCaptureSource();
            }
            catch (Exception)
            {
                InUse = false;
                throw;
            }
        }
    }
}
