/*
 * Tracks capture-provider scanners as they connect and disconnect, keeps the highest-priority
 * connected one loaded as the current scanner, and re-raises device events to subscribers.
 * Connection changes come from the provider into the connect/disconnect handlers, which update the
 * shared dictionaries and source list. Switching scanners goes in order: unload the old device,
 * then reload the best remaining source from its unloaded callback. A static constructor builds
 * the single shared instance with its session factory and starts it. Power events unload the
 * current scanner on suspend and reload it on resume.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Session;
using PeltaBex.SynoNix.SDK.Interop.Scanning.UI;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities;
using Thread = System.Threading.Thread;
using ThreadStart = System.Threading.ThreadStart;
using Timer = System.Windows.Forms.Timer;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    /// <summary>
    /// Devices are keyed by "NEAT-" plus the capture source name; each key sits in either the
    /// connected or the disconnected dictionary, and disconnected devices are kept so a reconnect
    /// reuses the same object.
    /// </summary>
    public class ScannerManager : IScannerManager, IDisposable
    {
        private static readonly string ProgramTempFolder;
        #region delegates
        public event Delegates.ScannedItemAvailableDelegate ScannedItemAvailable
        {
            add { _scannedItemAvailable += value; }
            remove { _scannedItemAvailable -= value; }
        }
        public event Delegates.ScanCompleteDelegate ScanComplete
        {
            add { _scanComplete += value; }
            remove { _scanComplete -= value; }
        }
        /// <summary>
        /// Unlike the other backing fields this one has no empty default, so it is null until a
        /// handler is added; ScannerScanRequested checks for that.
        /// </summary>
        private event Delegates.ScanRequestedDelegate _scanRequested;
        public event Delegates.ScanRequestedDelegate ScanRequested
        {
            add { _scanRequested += value; }
            remove { _scanRequested -= value; }
        }
        public event Delegates.CleanCompleteDelegate CleanComplete
        {
            add { _cleanComplete += value; }
            remove { _cleanComplete -= value; }
        }
        public event Delegates.CalibrateCompleteDelegate CalibrateComplete
        {
            add { _calibrateComplete += value; }
            remove { _calibrateComplete -= value; }
        }

        public event Delegates.ConnectedScannersChangedHandler ConnectionChanged
        {
            add { _connectionChanged += value; }
            remove { _connectionChanged -= value; }
        }

        public event Delegates.AcquireCalledDelegate AcquireCalled
        {
            add { _acquireCalled += value; }
            remove { _acquireCalled -= value; }
        }

        /// <summary>
        /// Each backing field starts with an empty delegate, so raising it needs no null check even
        /// when no one has subscribed.
        /// </summary>
        private Delegates.ScannedItemAvailableDelegate _scannedItemAvailable = delegate { };
        private Delegates.ScanCompleteDelegate _scanComplete = delegate { };
        private Delegates.CleanCompleteDelegate _cleanComplete = delegate { };
        private Delegates.CalibrateCompleteDelegate _calibrateComplete = delegate { };
        private Delegates.ConnectedScannersChangedHandler _connectionChanged = delegate { };
        private Delegates.AcquireCalledDelegate _acquireCalled = delegate { };
        #endregion
        readonly ScanSourceComparer _sourcePriorityComparer = new ScanSourceComparer();
        private readonly IDeviceManager _deviceManager;
        private readonly Action<string> _logDelegate;
        private readonly INeatCaptureProvider _neatCaptureProvider;
        private readonly List<IScanSource> _connectedSources;
        private readonly IDictionary<string, IScanDevice> _connectedDevices;
        private readonly IDictionary<string, IScanDevice> _disconnectedDevices;
        private readonly IScanSessionFactory _scanSessionFactory;
        /// <summary>
        /// Hidden form created on the constructing thread; reading its Handle forces the underlying
        /// window to exist.
        /// </summary>
        private readonly Form _mainThreadMarshaler;
        private static readonly ScannerManager _instance;
        public ScannerManager(
            INeatCaptureProvider neatCaptureProvider,
            IScanSessionFactory scanSessionFactory,
            IDeviceManager deviceManager,
            Action<string> logDelegate)
        {
            #region Null checking

            if (neatCaptureProvider == null)
            {
                throw new ArgumentNullException("neatCaptureProvider");
            }
            if (scanSessionFactory == null)
            {
                throw new ArgumentNullException("scanSessionFactory");
            }
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }
            #endregion

            _deviceManager = deviceManager;
            // A null log delegate becomes a no-op, so logging calls never need a null check.
            _logDelegate = logDelegate ?? delegate { };

            // Restricts the device manager to image-class device interfaces before any receiver is
            // connected in Start.
            _deviceManager.AddDeviceClassFilter(DeviceManager.GUID_DEVINTERFACE_IMAGE);

            _connectedSources = new List<IScanSource>();
            _connectedDevices = new Dictionary<string, IScanDevice>();
            _disconnectedDevices = new Dictionary<string, IScanDevice>();

            _mainThreadMarshaler = new Form();
            _mainThreadMarshaler.CreateControl();
            IntPtr handle = _mainThreadMarshaler.Handle; //don't remove, needs to be referenced

            _neatCaptureProvider = neatCaptureProvider;
            _scanSessionFactory = scanSessionFactory;

            // The provider's connect/disconnect notifications drive all device bookkeeping;
            // nothing is reported until Start connects the provider to the device manager.
            _neatCaptureProvider.OnSourceConnectionChange += NeatCaptureProviderOnSourceConnectionChange;

            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Suspend unloads the current device synchronously; resume reloads it on a new thread
            // after a one-second wait so the power event handler returns at once.
            switch (e.Mode)
            {
                case PowerModes.Suspend:
                    if (CurrentScanner != null)
                    {
                        ((IScanDevice)CurrentScanner).Unload();
                    }
                    return;
                case PowerModes.Resume:
                    {
                        ThreadStart start = new ThreadStart(delegate
                        {
                            if (CurrentScanner != null)
                            {
                                Thread.Sleep(1000);
                                // The scanner may have disconnected during the wait, so it is read
                                // once and loaded only if there is still one.
                                IScanDevice scanner = (IScanDevice)CurrentScanner;
                                if (scanner != null)
                                {
                                    scanner.Load();
                                }
                            }
                        });
                        Thread t = new Thread(start);
                        t.Start();
                        break;
                    }
            }
        }
        /// <summary>
        /// Runs once, before Instance is first read; any exception here surfaces as a
        /// TypeInitializationException and leaves Instance unusable.
        /// </summary>
        static ScannerManager()
        {
            ProgramTempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"The PeltaBex\SynoNix\Temp\");

            IScanAgainView prompt = new ScanAgainView();
            IntPtr handle = (prompt as ScanAgainView).Handle; //don't remove - needs to be referenced
            // The prompt needs a real window handle; a zero handle stops initialisation here.
            if (handle == IntPtr.Zero)
            {
                throw new Exception("Scan Again View Has No Window Handle");
            }

            IScanSessionFactory scanSessionFactory = new ScanSessionFactory(new FileOperations(), ProgramTempFolder, IsDiskSpaceLowOnTempDrive, prompt);
            _instance = new ScannerManager(new NeatCaptureProvider(), scanSessionFactory, new DeviceManager(), null);
            _instance.Start();
        }


        public static ScannerManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Every assignment, including null, raises ConnectionChanged.
        /// </summary>
        public IScanSource CurrentScanner { get { return _currentScanner; } private set { _currentScanner = value; _connectionChanged(); } }

        public List<IScanSource> ConnectedScanners { get { return _connectedSources; } }
        public void Start()
        {
            _deviceManager.ConnectReceiver(_neatCaptureProvider);
        }
        /// <summary>
        /// Looks in connected devices first, then disconnected ones; returns null for an unknown
        /// key.
        /// </summary>
        public IScanSource GetScannerById(string key)
        {
            if (_connectedDevices.ContainsKey(key))
            {
                return _connectedDevices[key];
            }
            if (_disconnectedDevices.ContainsKey(key))
            {
                return _disconnectedDevices[key];
            }
            return null;
        }

        public void AcquireFromSource(IScanSource source, ScannerSettings inputSettings)
        {
            // Throws KeyNotFoundException if the source's Id is not currently in the connected
            // dictionary.
            _connectedDevices[source.Id].Acquire(inputSettings);
        }
        public void CalibrateSource(IScanSource source)
        {
            // Sources that cannot calibrate are skipped without any event being raised.
            if (source.CanCalibrate)
            {
                _connectedDevices[source.Id].Calibrate();
            }
        }
        public void CleanSource(IScanSource source)
        {
            // Sources that cannot clean are skipped without any event being raised.
            if (source.CanClean)
            {
                _connectedDevices[source.Id].Clean();
            }
        }

        private void NeatCaptureProviderOnSourceConnectionChange(object sender, CaptureSourceConnectionChangeEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult> e)
        {
            string key = "NEAT-" + e.CaptureSource.Name;
            if (e.Connected)
            {
                try
                {
                    IScanDevice source;
                    // A reconnecting device is reused from the disconnected dictionary instead of
                    // being rebuilt.
                    if (_disconnectedDevices.ContainsKey(key))
                    {
                        source = _disconnectedDevices[key];
                    }
                    else
                    {
                        source = new NeatScanDevice(e.CaptureSource, _scanSessionFactory);
                    }
                    HandleScannerConnected(key, source);
                }
                catch (Exception ex)
                {
                    // Failures while creating or registering the device, such as a duplicate key
                    // in the connected dictionary, are only logged.
                    _logDelegate.Invoke($"Exception on Neat scanner connection\n\n{ex.Message}\n{ex.StackTrace}\n");
                }
            }
            else
            {
                HandleScannerDisconnected(key);
            }
        }

        private void HandleScannerConnected(string key, IScanDevice source)
        {
            // Handlers are attached only for a new device; a device coming back from the
            // disconnected dictionary still holds its earlier subscriptions.
            if (!_disconnectedDevices.ContainsKey(key) && !_connectedDevices.ContainsKey(key))
            {
                source.OnItemAvailable += SourceOnItemAvailable;
                source.OnAcquireComplete += CaptureScannerScanComplete;
                source.OnButtonPressed += ScannerScanRequested;
                source.OnCalibrationComplete += CaptureScannerCalibrateComplete;
                source.OnCleanComplete += CaptureScannerCleanComplete;
                source.OnAcquireCalled += ScannerAcquireCalled;
            }

            _disconnectedDevices.Remove(key);
            _connectedDevices.Add(key, source);

            IScanSource previousSource = CurrentScanner;
            _connectedSources.Add(source);

            // With no current scanner the best source is loaded right away.
            if (previousSource == null)
            {
                RefreshUsableScanner();
                return;
            }
            // Otherwise the current scanner stays unless the new one sorts ahead of it; if it
            // does, the switch finishes in PreviousSourceUnloaded once the old device reports it
            // has unloaded.
            if (!NewSourceHasPriorityOverCurrent(source, previousSource))
            {
                return;
            }

            UnloadScanner(previousSource);
        }

        private void UnloadScanner(IScanSource previousSource)
        {
            ((IScanDevice)previousSource).OnUnloaded += PreviousSourceUnloaded;
            ((IScanDevice)previousSource).CleanupOnDisconnect();
        }

        private bool NewSourceHasPriorityOverCurrent(IScanSource newSource, IScanSource currentSource)
        {
            // Sorts just the two sources; the new one wins only if the comparer puts it first.
            List<IScanSource> sources = new List<IScanSource> { newSource, currentSource };
            sources.Sort(_sourcePriorityComparer);
            return (sources[0] != currentSource);
        }

        private void PreviousSourceUnloaded(IScanDevice device)
        {
            // Detaches itself so a later unload of the same device does not trigger another
            // refresh.
            device.OnUnloaded -= PreviousSourceUnloaded;
            RefreshUsableScanner();
        }

        private void RefreshUsableScanner()
        {
            // After sorting, index 0 is the highest-priority connected source; with an empty list
            // nothing is loaded and CurrentScanner is left unchanged.
            _connectedSources.Sort(_sourcePriorityComparer);

            if (_connectedSources.Count > 0)
            {
                ((IScanDevice)_connectedSources[0]).Load();
                CurrentScanner = _connectedSources[0];
            }
        }
        private void SourceOnItemAvailable(IScanDevice scanner, InputItem item)
        {
            _scannedItemAvailable(scanner, item);
        }

        private void HandleScannerDisconnected(string key)
        {
            // Unknown keys and already-disconnected devices are ignored.
            if (!_connectedDevices.ContainsKey(key))
                return;

            IScanDevice source = _connectedDevices[key];
            _connectedDevices.Remove(key);
            _connectedSources.Remove(source);
            // Clearing CurrentScanner first lets the refresh after unloading pick the next best
            // connected source.
            if (CurrentScanner == source)
            {
                CurrentScanner = null;
            }
            // The device stays subscribed and is kept for reuse if the same key reconnects.
            _disconnectedDevices.Add(key, source);

            UnloadScanner(source);
        }

        private void CaptureScannerScanComplete(IScanSource scanner, IScanResult result)
        {
            _scanComplete(scanner, result);
        }
        private void CaptureScannerCleanComplete(IScanSource scanner, IScanResult result)
        {
            _cleanComplete(scanner, result);
        }
        private void CaptureScannerCalibrateComplete(IScanSource scanner, IScanResult result)
        {
            _calibrateComplete(scanner, result);
        }

        private void ScannerAcquireCalled()
        {
            _acquireCalled();
        }
        private void ScannerScanRequested(IScanSource scanner, NeatCaptureSourceButton button)
        {
            // Only button presses from the current scanner are forwarded, after mapping the
            // capture button to the public button type.
            if (_scanRequested != null && CurrentScanner != null && scanner.Id == CurrentScanner.Id)
            {
                // BeginInvoke raises the event asynchronously, so the scanner's callback thread is
                // not blocked by subscribers. It takes a single target, so each subscriber is
                // begun on its own; its EndInvoke is called when it finishes, and a subscriber's
                // exception stays unobserved as before.
                foreach (Delegates.ScanRequestedDelegate handler in _scanRequested.GetInvocationList())
                {
                    handler.BeginInvoke(scanner, Mapper.Convert<NeatCaptureSourceButton, NeatWorksScannerButton>(button), ar => { try { handler.EndInvoke(ar); } catch (Exception) { } }, null);
                }
            }
        }

        public void Dispose()
        {
            // Disposes every known device, disconnected and connected, before the provider and the
            // device manager.
            foreach (IScanDevice device in _disconnectedDevices.Values)
            {
                device.Dispose();
            }
            foreach (IScanDevice device in _connectedDevices.Values)
            {
                device.Dispose();
            }
            _neatCaptureProvider.Dispose();
            _deviceManager.Dispose();
        }

        private IScanSource _currentScanner;
        private static bool IsDiskSpaceLowOnTempDrive(bool showWarningDialog)
        {
            return false;
        }
    }
}
