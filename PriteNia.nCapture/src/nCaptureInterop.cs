using System;
using System.Linq;

using System.Runtime.InteropServices;

using PriteNia.Common;

using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;
using PriteNia.nCapture.CaptureProviders;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.nCapture.CaptureProviders.Twain;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture
{
    /// <summary>
    /// Interop wrapper for the native nCapture C library.
    /// </summary>
    internal class nCaptureInterop : NeatInteropWrapper
    {
        /// <summary>
        /// The field is volatile so other threads see the fully built instance. Reads here still
        /// happen inside the lock, so volatile is not what guards creation.
        /// </summary>
        private static volatile nCaptureInterop m_instance = null;
        /// <summary>
        /// Only the Instance getter locks on this object. Keep it private so no outside code can
        /// lock on it and stall every caller of Instance.
        /// </summary>
        private static object m_syncRoot = new object();

        /// <summary>
        /// The name of DLL that contains the core imaging implementation
        /// References a native DLL - always use case sensitive match.
        /// </summary>
        private const String FrameworkImagingDll = "Neat.nCapture.C.dll";

        /// <summary>
        /// Receives a singleton instance of the nCapture Interop wrapper class.
        /// </summary>
        public static nCaptureInterop Instance
        {
            get
            {
                // The lock makes creation and Load one step, so no caller gets the instance before
                // Load has finished for it.
                lock (m_syncRoot)
                {
                    if (m_instance == null)
                    {
                        // The constructor only builds the wrapper. Native functions are bound
                        // later, through Load and SetupDelegates, so a new instance has null
                        // delegate fields until Load has run.
                        m_instance = new nCaptureInterop();
                    }
                    // Load runs on every access to Instance, not only when the instance is first
                    // created, so Load must tolerate being called again after the library is
                    // already loaded.
                    m_instance.Load(nCaptureInterop.FrameworkImagingDll);
                    return m_instance;
                }
            }
        }

        #region Callback Delegates

        /// <summary>
        /// Called when a plug-n-play device event occurs.
        /// </summary>
        /// <param name="eventType">The type of device event.</param>
        /// <param name="vid">unique vendor identifier of the device.</param>
        /// <param name="pid">unique product identifier of the device.</param>
        /// <param name="name">friendly name of the device.</param>
        /// <param name="driverKey">platform specific driver key.</param>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        internal delegate void ncDeviceManagerCallback(NCDeviceEvent eventType, IntPtr vid, IntPtr pid, IntPtr name, IntPtr driverKey);

        /// <summary>
        /// Called when a NeatCaptureSource operation has finished.
        /// </summary>
        /// <param name="type">The type of operation.</param>
        /// <param name="result">The result of the operation.</param>
        /// <param name="resultDescription">Pointer to a description of the result.</param>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        internal delegate void ncNeatCaptureSourceOperationCallback(NeatCaptureSourceOperationType type, NeatResultCode result, IntPtr resultDescription);

        /// <summary>
        /// Called when a button is pressed on a NeatCaptureSource.
        /// </summary>
        /// <param name="button">The button that was pressed.</param>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        internal delegate void ncNeatCaptureSourceButtonCallback(NeatCaptureSourceButton button);

        /// <summary>
        /// Called when a TWAIN capture transfer has completed.
        /// </summary>
        /// <param name="result">The TWAIN return code of the transfer.</param>
        /// <param name="resultDescription">Pointer to a description of the result.</param>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        internal delegate void ncTwainAcquireCompleteCallback(TwainReturnCode result, IntPtr resultDescription);

        #endregion Callback Delegates

        #region Device Manager Delegates

        /// <summary>
        /// Create an instance of a DeviceManager.
        /// </summary>
        /// <param name="eventCallback">Callback to receive plug-n-play device events.</param>
        public delegate IntPtr ncCreateDeviceManagerDelegate(ncDeviceManagerCallback eventCallback);

        /// <summary>
        /// Release an instance of a DeviceManager.
        /// </summary>
        /// <param name="deviceManager">The DeviceManager instance to release.</param>
        public delegate void ncDisposeDeviceManagerDelegate(IntPtr deviceManager);
        
        /// <summary>
        /// Add a Device Class GUID to the device manager filter
        /// </summary>
        /// <param name="deviceManager">The DeviceManager instance.</param>
        /// <param name="deviceClass">The Device Class GUID to add to the device manager filter</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncAddDeviceClassFilterDelegate(IntPtr deviceManager, Guid deviceClass);

        /// <summary>
        /// Remove a Device Class GUID from the device manager filter
        /// </summary>
        /// <param name="deviceManager">The DeviceManager instance.</param>
        /// <param name="deviceClass">The Device Class GUID to remove from the device manager filter</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncRemoveDeviceClassFilterDelegate(IntPtr deviceManager, Guid deviceClass);

        #endregion

        #region NeatCaptureProvider Delegates

        /// <summary>
        /// Create a NeatProvider instance for the specified NeatSourceType and return its pointer.
        /// </summary>
        /// <param name="captureSourceType">The type of Neat source to create.</param>
        /// <param name="operationCallback">Operation callback for status and state updates.</param>
        /// <param name="pageCallback">Callback that receives images acquired from the scanner.</param>
        /// <param name="buttonCallback">Callback that receives button press events from the scanner.</param>
        /// <param name="neatSource">The IntPtr that receives the instance pointer.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCreateNeatCaptureSourceDelegate(
            NeatCaptureSourceType captureSourceType,
            ncNeatCaptureSourceOperationCallback operationCallback,
            ncCaptureSourceAcquireCallback pageCallback,
            ncNeatCaptureSourceButtonCallback buttonCallback,
            ref IntPtr neatSource);

        /// <summary>
        /// Dispose a NeatProvider instance
        /// </summary>
        /// <param name="neatCaptureSource">pointer to the NeatDS instance.</param>
        public delegate void ncDisposeNeatCaptureSourceDelegate(IntPtr neatCaptureSource);

        /// <summary>
        /// Calibrate the provided <see cref="INeatCaptureSource">
        /// <param name="neatCaptureSource">Reference to the instance of a nCapture.C.INeatCaptureSource to calibrate.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCalibrateNeatCaptureSourceDelegate(IntPtr neatCaptureSource);

        /// <summary>
        /// Cleans the provided <see cref="INeatCaptureSource">
        /// <param name="neatCaptureSource">Reference to the instance of a nCapture.C.INeatCaptureSource to clean.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCleanNeatCaptureSourceDelegate(IntPtr neatCaptureSource);

        /// <summary>
        /// Check the provided <see cref="INeatCaptureSource">
        /// <param name="neatCaptureSource">Reference to the instance of a nCapture.C.INeatCaptureSource to check.</param>
        /// <param name="isCalibrated">true if the device is calibrated.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCheckNeatCaptureSourceCalibrationDelegate(IntPtr neatCaptureSource, out bool isCalibrated);

        /// <summary>
        /// Check the provided <see cref="INeatCaptureSource">
        /// <param name="neatCaptureSource">Reference to the instance of a nCapture.C.INeatCaptureSource to check.</param>
        /// <param name="hasPaper">true if the acquire tray has paper.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCheckNeatCaptureSourcePaperDelegate(IntPtr neatCaptureSource, out bool hasPaper);

        #endregion NeatProvider Delegates

        #region CaptureSource Delegates
        
        /// <summary>
        /// Returns information about the device providing the provided CaptureSource.
        /// </summary>
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <param name="vid">unique vendor identifier of the device.</param>
        /// <param name="pid">unique product identifier of the device.</param>
        /// <param name="name">friendly name of the device.</param>
        /// <param name="driverKey">platform specific driver key.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncGetCaptureSourceDeviceInfoDelegate(IntPtr captureSource, out IntPtr vid, out IntPtr pid, out IntPtr name, out IntPtr driverKey);

        /// <summary>
        /// Load the provided CaptureSource.
        /// </summary>
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncLoadCaptureSourceDelegate(IntPtr captureSource);

        /// <summary>
        /// Unload the provided CaptureSource.
        /// </summary>
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncUnloadCaptureSourceDelegate(IntPtr captureSource);

        /// <summary>
        /// Cancels the current acquisition.
        /// </summary>
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <param name="userCancel">If true, cancel was initiated by the user.</param>
        public delegate void ncCancelCaptureSourceOperationDelegate(IntPtr captureSource, bool userCancel);

        /// <summary>
        /// Start acquiring from a NeatCaptureSource. Fires image callback when data is available.
        /// </summary>
        /// <param name="captureSource">pointer to the CaptureSource instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncAcquireCaptureSourceDelegate(IntPtr captureSource);
        
        /// <summary>
        /// Called when a source has finished an acquisition.
        /// </summary>
        /// <param name="frontBuffer">Pointer to the front buffer data.</param>
        /// <param name="frontBufferSize">The size of the front image buffer.</param>
        /// <param name="rearBuffer">Pointer to the rear buffer data.</param>
        /// <param name="rearBufferSize">The size of the rear image buffer.</param>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        internal delegate void ncCaptureSourceAcquireCallback(IntPtr frontBuffer, int frontBufferSize, IntPtr rearBuffer, int rearBufferSize);

        /// <summary>
        /// Get source settings.
        /// </summary>
        /// <param name="captureSource">pointer to the CaptureSource instance.</param>
        /// <param name="settings">The output settings struct.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncGetCaptureSourceSettingsDelegate(IntPtr captureSource, ref InteropCaptureSourceSettings settings);

        /// <summary>
        /// Set source settings.
        /// </summary>
        /// <param name="captureSource">pointer to the CaptureSource instance.</param>
        /// <param name="settings">A <see cref="ICaptureSourceSettings"> to update</param>
        public delegate NeatInteropError ncSetCaptureSourceSettingsDelegate(IntPtr captureSource, InteropCaptureSourceSettings settings);
        
        /// <summary>
        /// Suspend the provided <see cref="ICaptureSource">
        /// Note, suspend is an advanced operation used by very few providers. For most providers, this is a no-op.
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncSuspendCaptureSourceDelegate(IntPtr captureSource);

        /// <summary>
        /// Resume the provided <see cref="ICaptureSource">
        /// Note, resume is an advanced operation used by very few providers. For most providers, this is a no-op.
        /// <param name="captureSource">Reference to the CaptureSource instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncResumeCaptureSourceDelegate(IntPtr captureSource);

        #endregion

        #region TwainProvider Delegates

        /// <summary>
        /// Create an instance of a <see cref="T:ITwainCaptureProvider">
        /// <param name="appId">the identity of the application.</param>
        /// <param name="hWnd">the application's window handle.</param>
        /// <param name="twainProvider">Output parameter for a reference to the created instance.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCreateTwainProviderDelegate(ref InteropTwainIdentity appId, ref IntPtr hWnd, ref IntPtr twainProvider);

        /// <summary>
        /// Dispose a TwainCaptureProvider instance.
        /// </summary>
        /// <param name="twainProvider">pointer to the TwainCaptureProvider instance.</param>
        public delegate void ncDisposeTwainProviderDelegate(IntPtr twainProvider);

        /// <summary>
        /// Get an array of TwainCaptureSource's
        /// </summary>
        /// <param name="twainProvider">Reference to the ITwainCaptureProvider instance.</param>
        /// <param name="sources">Reference to the pointer for the TwainCaptureSource array</param>
        /// <param name="size">Reference to the size of the TwainCaptureSource array <see cref="ITwainCaptureSource">>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncGetTwainSourceListDelegate(IntPtr twainProvider, out IntPtr sources, out UInt32 sourceSize);

        /// <summary>
        /// Get the TWAIN instance for the specified unique hardware/platform identifier.
        /// </summary>
        /// <param name="twainProvider">Reference to the ITwainCaptureProvider instance.</param>
        /// <param name="driverKey">The platform-specific driver key.</param>
        /// <param name="twainDS">An output reference to the TWAIN capture source.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncGetTwainNameFromHardwareDelegate(IntPtr twainProvider, IntPtr driverKey, out IntPtr twainDS);

        #endregion TwainProvider Delegates

        #region ITwainCaptureSource Delegates

        /// <summary>
        /// Create an instance of an TwainCaptureSource.
        /// </summary>
        /// <param name="hWnd">Reference to the application window handle.</param>
        /// <param name="appId">The TWAIN identity of the Application.</param>
        /// <param name="sourceId">The TWAIN identity of the Capture Source</param>
        /// <param name="pageCallback">Callback that receives images acquired from the scanner.</param>
        /// <param name="completeCallback">Callback that receives complete events from a capture transfer</param>
        /// <param name="twainSource">Output pointer where the instance will be stored.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncCreateTwainCaptureSourceDelegate(
            ref IntPtr hWnd,
            ref InteropTwainIdentity appId,
            InteropTwainIdentity sourceId,
            ncCaptureSourceAcquireCallback pageCallback,
            ncTwainAcquireCompleteCallback completeCallback,
            ref IntPtr twainSource);

        /// <summary>
        /// Dispose an TwainCaptureSource.
        /// </summary>
        /// <param name="twainSource">Reference to the TwainCaptureSource instance.</param>
        public delegate void ncDisposeTwainCaptureSourceDelegate(IntPtr twainSource);

        /// <summary>
        /// Process a Windows Message.
        /// </summary>
        /// <param name="msg">The Windows Message to process.</param>
        /// <returns>true if the message was processed, otherwise false.</returns>
        public delegate bool ncProcessTwainMessageDelegate(IntPtr twainSource, ref System.Windows.Forms.Message msg);

        /// <summary>
        /// Gets the TWAIN settings for the TwainCaptureSource.
        /// </summary>
        /// <param name="twainSource">Reference to the TwainCaptureSource instance.</param>
        /// <param name="settings">Output reference struct to the capture source's settings.</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncGetTwainCaptureSourceSettingsDelegate(IntPtr twainSource, ref InteropTwainCaptureSourceSettings settings);

        /// <summary>
        /// Set the TWAIN settings for the TwainCaptureSource.
        /// </summary>
        /// <param name="twainSource">Reference to the TwainCaptureSource instance.</param>
        /// <param name="settings">The settings to apply</param>
        /// <returns>
        /// Error code.
        /// </returns>
        public delegate NeatInteropError ncSetTwainCaptureSourceSettingsDelegate(IntPtr twainSource, InteropTwainCaptureSourceSettings settings);

        #endregion TwainCaptureSource Delegates

        #region Property Definitions

        #region Device Manager

        /// <summary>
        /// Create an instance of a DeviceManager <see cref="T:PriteNia.nCapture.DeviceManager.IDeviceManager">
        /// </summary>
        /// <value><see cref="T:ncCreateDeviceManagerDelegate"/></value>
        public ncCreateDeviceManagerDelegate ncCreateDeviceManager
        {
            get
            {
                return m_createDeviceManager;
            }
        }
        /// <summary>
        /// Stays null until SetupDelegates assigns it during Load.
        /// </summary>
        private ncCreateDeviceManagerDelegate m_createDeviceManager;

        /// <summary>
        /// Release an instance of a DeviceManager <see cref="T:PriteNia.nCapture.DeviceManager.IDeviceManager">
        /// </summary>
        /// <value><see cref="T:ncDisposeDeviceManagerDelegate"/></value>
        public ncDisposeDeviceManagerDelegate ncDisposeDeviceManager
        {
            get
            {
                return m_disposeDeviceManager;
            }
        }
        private ncDisposeDeviceManagerDelegate m_disposeDeviceManager;

        /// <summary>
        /// Add a Device Class GUID to the device manager filter
        /// </summary>
        /// <value><see cref="T:ncAddDeviceClassFilterDelegate"/></value>
        public ncAddDeviceClassFilterDelegate ncAddDeviceClassFilter
        {
            get
            {
                return m_addDeviceClassFilter;
            }
        }
        private ncAddDeviceClassFilterDelegate m_addDeviceClassFilter;

        /// <summary>
        /// Remove a Device Class GUID from the device manager filter
        /// </summary>
        /// <value><see cref="T:ncRemoveDeviceClassFilterDelegate"/></value>
        public ncRemoveDeviceClassFilterDelegate ncRemoveDeviceClassFilter
        {
            get
            {
                return m_removeDeviceClassFilter;
            }
        }
        private ncRemoveDeviceClassFilterDelegate m_removeDeviceClassFilter;

        #endregion Device Manager

        #region NeatCaptureSource

        /// <summary>
        /// Create a NeatCaptureSource instance for the specified NeatSourceType and return its pointer.
        /// </summary>
        /// <value><see cref="T:ncCreateNeatCaptureSourceDelegate"/></value>
        public ncCreateNeatCaptureSourceDelegate ncCreateNeatCaptureSource
        {
            get
            {
                return m_createNeatCaptureSource;
            }
        }
        private ncCreateNeatCaptureSourceDelegate m_createNeatCaptureSource;

        /// <summary>
        /// Dispose an NeatCaptureSource.
        /// </summary>
        /// <value><see cref="T:ncDisposeNeatCaptureSourceDelegate"/></value>
        public ncDisposeNeatCaptureSourceDelegate ncDisposeNeatCaptureSource
        {
            get
            {
                return m_disposeNeatCaptureSource;
            }
        }
        private ncDisposeNeatCaptureSourceDelegate m_disposeNeatCaptureSource;
        
        /// <summary>
        /// Returns information about the device providing the provided CaptureSource.
        /// </summary>
        /// <value><see cref="T:ncGetCaptureSourceDeviceInfoDelegate"/></value>
        public ncGetCaptureSourceDeviceInfoDelegate ncGetCaptureSourceDeviceInfo
        {
            get
            {
                return m_getCaptureSourceDeviceInfo;
            }
        }
        private ncGetCaptureSourceDeviceInfoDelegate m_getCaptureSourceDeviceInfo;

        /// <summary>
        /// Load the provided CaptureSource.
        /// </summary>
        /// <value><see cref="T:ncLoadCaptureSourceDelegate"/></value>
        public ncLoadCaptureSourceDelegate ncLoadCaptureSource
        {
            get
            {
                return m_loadCaptureSource;
            }
        }
        private ncLoadCaptureSourceDelegate m_loadCaptureSource;

        /// <summary>
        /// Unload the provided CaptureSource.
        /// </summary>
        /// <value><see cref="T:ncUnloadCaptureSourceDelegate"/></value>
        public ncUnloadCaptureSourceDelegate ncUnloadCaptureSource
        {
            get
            {
                return m_unloadCaptureSource;
            }
        }
        private ncUnloadCaptureSourceDelegate m_unloadCaptureSource;

        /// <summary>
        /// Cancels the current CaptureSource operation.
        /// </summary>
        /// <value><see cref="T:ncCancelCaptureSourceOperationDelegate"/></value>
        public ncCancelCaptureSourceOperationDelegate ncCancelCaptureSourceOperation
        {
            get
            {
                return m_cancelCaptureSource;
            }
        }
        /// <summary>
        /// The field name does not match the export name ncCancelCaptureSourceOperation; the string
        /// passed to GetFunction is what decides the binding.
        /// </summary>
        private ncCancelCaptureSourceOperationDelegate m_cancelCaptureSource;

        /// <summary>
        /// Start acquisition from the provided <see cref="T:ncAcquireCaptureSource">.
        /// Fires image callback when data is available.
        /// </summary>
        /// <value><see cref="T:ncAcquireCaptureSourceDelegate"/></value>
        public ncAcquireCaptureSourceDelegate ncAcquireCaptureSource
        {
            get
            {
                return m_acquireCaptureSource;
            }
        }
        private ncAcquireCaptureSourceDelegate m_acquireCaptureSource;

        /// <summary>
        /// Get the <see cref="T:InteropCaptureSourceSettings"> from the provided <see cref=T:ICaptureSource">.
        /// </summary>
        /// <value><see cref="T:ncGetCaptureSourceSettingsDelegate"/></value>
        public ncGetCaptureSourceSettingsDelegate ncGetCaptureSourceSettings
        {
            get
            {
                return m_getCaptureSourceSettings;
            }
        }
        private ncGetCaptureSourceSettingsDelegate m_getCaptureSourceSettings;

        /// <summary>
        /// Set the <see cref="T:InteropCaptureSourceSettings"> in the provided <see cref=T:ICaptureSource">
        /// </summary>
        /// <value><see cref="T:ncSetCaptureSourceSettingsDelegate"/></value>
        public ncSetCaptureSourceSettingsDelegate ncSetCaptureSourceSettings
        {
            get
            {
                return m_setCaptureSourceSettings;
            }
        }
        private ncSetCaptureSourceSettingsDelegate m_setCaptureSourceSettings;

        /// <summary>
        /// Suspend the provided <see cref="ICaptureSource">
        /// Note, suspend is an advanced operation used by very few providers. For most providers, this is a no-op.
        /// </summary>        
        /// <value><see cref="T:ncSuspendCaptureSourceDelegate"/></value>
        public ncSuspendCaptureSourceDelegate ncSuspendCaptureSource
        {
            get
            {
                return m_suspendCaptureSource;
            }
        }
        private ncSuspendCaptureSourceDelegate m_suspendCaptureSource;

        /// <summary>
        /// Resume the provided <see cref="ICaptureSource">
        /// Note, resume is an advanced operation used by very few providers. For most providers, this is a no-op.
        /// </summary>        
        /// <value><see cref="T:ncResumeCaptureSourceDelegate"/></value>
        public ncResumeCaptureSourceDelegate ncResumeCaptureSource
        {
            get
            {
                return m_resumeCaptureSource;
            }
        }
        private ncResumeCaptureSourceDelegate m_resumeCaptureSource;

        #endregion NeatCaptureSource

        /// <summary>
        /// Calibrate the provided <see cref="INeatCaptureSource">
        /// </summary>
        /// <value><see cref="T:ncCalibrateNeatCaptureSourceDelegate"/></value>
        public ncCalibrateNeatCaptureSourceDelegate ncCalibrateNeatCaptureSource
        {
            get
            {
                return m_calibrateNeatCaptureSource;
            }
        }
        private ncCalibrateNeatCaptureSourceDelegate m_calibrateNeatCaptureSource;

        /// <summary>
        /// Clean the provided <see cref="INeatCaptureSource">
        /// </summary>
        /// <value><see cref="T:ncCleanNeatCaptureSourceDelegate"/></value>
        public ncCleanNeatCaptureSourceDelegate ncCleanNeatCaptureSource
        {
            get
            {
                return m_cleanNeatCaptureSource;
            }
        }
        private ncCleanNeatCaptureSourceDelegate m_cleanNeatCaptureSource;

        ///<summary>
        /// Check the calibration of the provided <see cref="INeatCaptureSource">
        /// </summary>
        /// <value><see cref="T:ncCheckNeatCaptureSourceCalibrationDelegate"/></value>
        public ncCheckNeatCaptureSourceCalibrationDelegate ncCheckNeatCaptureSourceCalibration
        {
            get
            {
                return m_checkNeatCalibration;
            }
        }
        private ncCheckNeatCaptureSourceCalibrationDelegate m_checkNeatCalibration;

        /// <summary>
        /// Check the provided <see cref="INeatCaptureSource">
        /// </summary>
        /// <value><see cref="T:ncCheckNeatCaptureSourcePaperDelegate"/></value>
        public ncCheckNeatCaptureSourcePaperDelegate ncCheckNeatCaptureSourcePaper
        {
            get
            {
                return m_checkNeatPaper;
            }
        }
        private ncCheckNeatCaptureSourcePaperDelegate m_checkNeatPaper;

        #region TwainProvider

        /// <summary>
        /// Create an instance of an ITwainCaptureProvider
        /// </summary>
        /// <value><see cref="T:ncCreateTwainProviderDelegate"/></value>
        public ncCreateTwainProviderDelegate ncCreateTwainProvider
        {
            get
            {
                return m_createTwainProvider;
            }
        }
        private ncCreateTwainProviderDelegate m_createTwainProvider;

        /// <summary>
        /// Dispose an ITwainCaptureProvider
        /// </summary>
        /// <value><see cref="T:ncDisposeTwainProviderDelegate"/></value>
        public ncDisposeTwainProviderDelegate ncDisposeTwainProvider
        {
            get
            {
                return m_disposeTwainProvider;
            }
        }
        private ncDisposeTwainProviderDelegate m_disposeTwainProvider;

        /// <summary>
        /// Get an array of TwainCaptureSource's
        /// </summary>
        /// <value><see cref="T:ncGetTwainSourceListDelegate"/></value>        
        public ncGetTwainSourceListDelegate ncGetTwainSourceList
        {
            get
            {
                return m_getTwainSourceList;
            }
        }
        private ncGetTwainSourceListDelegate m_getTwainSourceList;

        /// <summary>
        /// Get the TWAIN instance for the specified unique hardware/platform identifier.
        /// </summary>
        /// <value><see cref="T:ncGetTwainNameFromHardwareDelegate"/></value>    
        public ncGetTwainNameFromHardwareDelegate ncGetTwainNameFromHardware
        {
            get
            {
                return m_getTwainName;
            }
        }
        /// <summary>
        /// Backs ncGetTwainNameFromHardware. It takes the driver key as a native pointer, so the
        /// caller owns marshalling that key and keeping it valid for the length of the call.
        /// </summary>
        private ncGetTwainNameFromHardwareDelegate m_getTwainName;

        #endregion TwainCaptureProvider

        #region TwainCaptureSource

        /// <summary>
        /// Create a TwainCaptureSource instance for the specified TwainIdentity and return its pointer.
        /// </summary>
        /// <value><see cref="T:ncCreateTwainCaptureSourceDelegate"/></value>
        public ncCreateTwainCaptureSourceDelegate ncCreateTwainCaptureSource
        {
            get
            {
                return m_createTwainSource;
            }
        }
        private ncCreateTwainCaptureSourceDelegate m_createTwainSource;

        /// <summary>
        /// Dispose an TwainCaptureSource
        /// </summary>
        /// <value><see cref="T:ncDisposeTwainCaptureSourceDelegate"/></value>
        public ncDisposeTwainCaptureSourceDelegate ncDisposeTwainCaptureSource
        {
            get
            {
                return m_disposeTwinSource;
            }
        }
        /// <summary>
        /// This field backs ncDisposeTwainCaptureSource and is bound to the export of that name.
        /// </summary>
        private ncDisposeTwainCaptureSourceDelegate m_disposeTwinSource;

        /// <summary>
        /// Process a Windows Message for an TwainCaptureSource.
        /// </summary>
        /// <value><see cref="T:ncProcessTwainMessageDelegate"/></value>
        public ncProcessTwainMessageDelegate ncProcessTwainMessage
        {
            get
            {
                return m_processTwainMessage;
            }
        }
        private ncProcessTwainMessageDelegate m_processTwainMessage;

        /// <summary>
        /// Get the <see cref="T:InteropCaptureSourceSettings"> from the provided <see cref=T:ICaptureSource" /> equivalent.
        /// </summary>
        /// <value><see cref="T:ncGetTwainCaptureSourceSettingsDelegate"/></value>
        public ncGetTwainCaptureSourceSettingsDelegate ncGetTwainCaptureSourceSettings
        {
            get
            {
                return m_getTwainSourceSettings;
            }
        }
        private ncGetTwainCaptureSourceSettingsDelegate m_getTwainSourceSettings;

        /// <summary>
        /// Set the <see cref="T:InteropCaptureSourceSettings"> in the provided <see cref=T:ICaptureSource"> equivalent.
        /// </summary>
        /// <value><see cref="T:ncSetTwainCaptureSourceSettingsDelegate"/></value>
        public ncSetTwainCaptureSourceSettingsDelegate ncSetTwainCaptureSourceSettings
        {
            get
            {
                return m_setTwainSourceSettings;
            }
        }
        private ncSetTwainCaptureSourceSettingsDelegate m_setTwainSourceSettings;

        #endregion TwainCaptureSource

        #endregion Property Definitions

        /// <summary>
        /// Binds each private delegate field to a native export by its exact, case-sensitive name.
        /// A field whose name has no matching export stays unusable. Callers get whatever
        /// GetFunction returns for it through the public property.
        /// </summary>
        protected override void SetupDelegates()
        {
            // The base class binds its own exports first. Keep this call ahead of the assignments
            // below so the base setup is complete before any subclass delegate is bound.
            base.SetupDelegates();

            // Device manager exports. The create call takes a managed callback delegate that
            // native code keeps calling, so whoever creates the device manager must keep that
            // delegate alive until ncDisposeDeviceManager is called.
            m_createDeviceManager = GetFunction<ncCreateDeviceManagerDelegate>("ncCreateDeviceManager");
            m_disposeDeviceManager = GetFunction<ncDisposeDeviceManagerDelegate>("ncDisposeDeviceManager");
            m_addDeviceClassFilter = GetFunction<ncAddDeviceClassFilterDelegate>("ncAddDeviceClassFilter");
            m_removeDeviceClassFilter = GetFunction<ncRemoveDeviceClassFilterDelegate>("ncRemoveDeviceClassFilter");

            // Exports for the device's own capture sources. The create call takes operation, page
            // and button callbacks that native code invokes later, so the caller must hold
            // references to those three delegates for as long as the source exists.
            m_createNeatCaptureSource = GetFunction<ncCreateNeatCaptureSourceDelegate>("ncCreateNeatCaptureSource");
            m_disposeNeatCaptureSource = GetFunction<ncDisposeNeatCaptureSourceDelegate>("ncDisposeNeatCaptureSource");
            m_calibrateNeatCaptureSource = GetFunction<ncCalibrateNeatCaptureSourceDelegate>("ncCalibrateNeatCaptureSource");
            m_cleanNeatCaptureSource = GetFunction<ncCleanNeatCaptureSourceDelegate>("ncCleanNeatCaptureSource");
            m_checkNeatCalibration = GetFunction<ncCheckNeatCaptureSourceCalibrationDelegate>("ncCheckNeatCaptureSourceCalibration");
            m_checkNeatPaper = GetFunction<ncCheckNeatCaptureSourcePaperDelegate>("ncCheckNeatCaptureSourcePaper");

            // Exports shared by every capture source kind. Each one takes the native source
            // pointer returned by a create call, so it must not be called after the matching
            // dispose call for that pointer.
            m_getCaptureSourceDeviceInfo = GetFunction<ncGetCaptureSourceDeviceInfoDelegate>("ncGetCaptureSourceDeviceInfo");
            m_loadCaptureSource = GetFunction<ncLoadCaptureSourceDelegate>("ncLoadCaptureSource");
            m_unloadCaptureSource = GetFunction<ncUnloadCaptureSourceDelegate>("ncUnloadCaptureSource");
            // Cancel returns nothing. A failure here cannot be seen as an error code; the result
            // arrives, if at all, through the operation callback.
            m_cancelCaptureSource = GetFunction<ncCancelCaptureSourceOperationDelegate>("ncCancelCaptureSourceOperation");
            m_acquireCaptureSource = GetFunction<ncAcquireCaptureSourceDelegate>("ncAcquireCaptureSource");
            m_getCaptureSourceSettings = GetFunction<ncGetCaptureSourceSettingsDelegate>("ncGetCaptureSourceSettings");
            m_setCaptureSourceSettings = GetFunction<ncSetCaptureSourceSettingsDelegate>("ncSetCaptureSourceSettings");
            m_suspendCaptureSource = GetFunction<ncSuspendCaptureSourceDelegate>("ncSuspendCaptureSource");
            m_resumeCaptureSource = GetFunction<ncResumeCaptureSourceDelegate>("ncResumeCaptureSource");
            
            // The export name differs from the field and property name: the native function is
            // ncCreateTwainCaptureProvider, not ncCreateTwainProvider. Change the string only if
            // the native export name changes.
            m_createTwainProvider = GetFunction<ncCreateTwainProviderDelegate>("ncCreateTwainCaptureProvider");
            // As with create, the export carries the Capture in its name while the property does
            // not.
            m_disposeTwainProvider = GetFunction<ncDisposeTwainProviderDelegate>("ncDisposeTwainCaptureProvider");
            // The source list comes back as a native pointer plus an element count. The count is
            // unsigned, so zero means an empty list rather than an error.
            m_getTwainSourceList = GetFunction<ncGetTwainSourceListDelegate>("ncGetTwainSourceList");
            m_getTwainName = GetFunction<ncGetTwainNameFromHardwareDelegate>("ncGetTwainNameFromHardware");

            // TWAIN capture source exports. The create call takes page and completion callbacks
            // that native code keeps, so both delegates must stay referenced until
            // ncDisposeTwainCaptureSource runs.
            m_createTwainSource = GetFunction<ncCreateTwainCaptureSourceDelegate>("ncCreateTwainCaptureSource");
            m_disposeTwinSource = GetFunction<ncDisposeTwainCaptureSourceDelegate>("ncDisposeTwainCaptureSource");
            // Windows messages are handed to native code by reference. The native side returns
            // true when it consumed the message, which is what a message filter needs in order to
            // drop it from the queue.
            m_processTwainMessage = GetFunction<ncProcessTwainMessageDelegate>("ncProcessTwainMessage");
            // These two fields bind the TWAIN-specific settings exports, not the ones used for the
            // capture source settings. The delegate types differ in the settings struct they pass.
            m_getTwainSourceSettings = GetFunction<ncGetTwainCaptureSourceSettingsDelegate>("ncGetTwainCaptureSourceSettings");
            m_setTwainSourceSettings = GetFunction<ncSetTwainCaptureSourceSettingsDelegate>("ncSetTwainCaptureSourceSettings");
        }
    }
}
