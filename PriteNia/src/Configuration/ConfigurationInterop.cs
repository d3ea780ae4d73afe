using System;
using System.Runtime.InteropServices;

namespace PriteNia.Configuration
{
    /// <summary>
    /// Process-wide wrapper around the configuration DLL, reached through Instance.
    /// </summary>
    internal class ConfigurationInterop : global::PriteNia.Common.NeatInteropWrapper
    {
        #region Constants

        private const string FrameworkConfigurationDll = "Neat.Configuration.C.dll";

        #endregion

        #region Variables

        /// <summary>
        /// Volatile together with the lock below, so the instance created by one thread is seen by
        /// others.
        /// </summary>
        static volatile ConfigurationInterop _instance;
        static object _syncRoot = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of ConfigurationInterop.
        /// </summary>
        public static ConfigurationInterop Instance
        {
            get 
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new ConfigurationInterop();

                    // Load runs on every access, so a changed SDK path causes a reload from the
                    // new location before the next call.
                    _instance.Load(FrameworkConfigurationDll);

                    return _instance;
                }
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// The value is marshalled as a wide string to match the native UTF-16 API.
        /// </summary>
        public delegate NeatInteropError ncSetConfigurationDelegate(
            NeatConfigurationKey inItemName,
            [MarshalAs(UnmanagedType.LPWStr)]string inItemValue);

        public delegate NeatInteropError ncGetConfigurationDelegate(
            NeatConfigurationKey inItemName,
            out IntPtr outItemValue);

        #endregion

        #region OCR Interop Delegates

        private ncSetConfigurationDelegate _ncSetConfiguration = null;
        private ncGetConfigurationDelegate _ncGetConfiguration = null;

        /// <summary>
        /// Gets the function that sets a configuration value.
        /// </summary>
        public ncSetConfigurationDelegate ncSetConfiguration
        {
            get { return _ncSetConfiguration; }
        }

        /// <summary>
        /// Gets the function that gets a configuration value.
        /// </summary>
        public ncGetConfigurationDelegate ncGetConfiguration
        {
            get { return _ncGetConfiguration; }
        }

        #endregion

        #region Setup Delegates

        /// <summary>
        /// The base binds the shared free and error-report functions first, so HandleInteropError
        /// works for configuration calls.
        /// </summary>
        protected override void SetupDelegates()
        {
            // Call the base first.
            base.SetupDelegates();

            _ncSetConfiguration = GetFunction<ncSetConfigurationDelegate>("ncSetConfiguration");
            _ncGetConfiguration = GetFunction<ncGetConfigurationDelegate>("ncGetConfiguration");
        }

        #endregion
    }
}
