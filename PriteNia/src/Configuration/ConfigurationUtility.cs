using System;
using System.Text;
using PriteNia.Common;
using System.Reflection;

namespace PriteNia.Configuration
{
    /// <summary>
    /// Configuration Utility
    /// </summary>
    public sealed class ConfigurationUtility : IConfigurationUtility
    {
        private static readonly ConfigurationUtility m_instance;

        /// <summary>
        /// Read by NeatInteropWrapper.Load to decide where native DLLs load from and when to reload
        /// them.
        /// </summary>
        internal static string m_sdkPath;

        /// <summary>
        /// Initializes static members of the <see cref="ConfigurationUtility"/> class.
        /// </summary>
        static ConfigurationUtility()
        {
            // The static constructor fixes the single instance and starts with an empty path,
            // meaning "load from this assembly's directory".
            m_instance = new ConfigurationUtility();
            m_sdkPath = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationUtility"/> class.
        /// </summary>
        private ConfigurationUtility()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ConfigurationUtility Instance
        {
            get
            {
                return m_instance;
            }
        }
        #region IConfigurationUtility Members

        /// <summary>
        /// Sets the configuration value of the specific key.
        /// </summary>
        /// <param name="configKey">The configuration key.</param>
        /// <param name="configValue">The configuration value.</param>
        public void SetConfiguration(NeatConfigurationKey configKey, string configValue)
        {
            // if the config value is a file path, we need to do two things:
            // 1.  cache the sdk path in the static string above
            // 2.  set the curr directory for the calling app BEFORE we
            //     resolve the full path, since sometimes we call this with
            //     relative paths.
            if (configKey == NeatConfigurationKey.SDKBinaryPath)
            {
                // Cached before the native call, so the next Instance access reloads the
                // configuration DLL from the new path.
                m_sdkPath = configValue;
            }

            switch ( configKey )
			{
				// Set the current directory, so we don't break virtualDLL's relative file path loading.
                case NeatConfigurationKey.OCRBinaryPath:
                case NeatConfigurationKey.ParserPath:
                case NeatConfigurationKey.SDKBinaryPath:
                    {
                        // Relative paths are resolved against this assembly's directory, not
                        // whatever directory the caller has at the time.
                        System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );

                        // scope it
                        if ( configValue.Trim() != string.Empty )
                        {
                            // Whitespace-only values pass through unchanged; the trim is only for
                            // the test. A null value throws here.
                            configValue = System.IO.Path.GetFullPath( configValue );
                        }
                    } 
					break;
			}
			
            // check the response
            PriteNia.Common.NeatInteropWrapper.NeatInteropError error = ConfigurationInterop.Instance.ncSetConfiguration(configKey, configValue);
            // Throws the mapped exception for any non-zero code, so a failed set does not return
            // quietly.
            ConfigurationInterop.Instance.HandleInteropError(error);
        }

        /// <summary>
        /// Gets the configuration value of the specific key.
        /// </summary>
        /// <param name="configKey">The configuration key.</param>
        /// <param name="configValue">The out configuration value.</param>
        public void GetConfiguration(NeatConfigurationKey configKey, out string configValue)
        {
            // Zero by default, which GetString turns into an empty string if nothing comes back.
            IntPtr lpszValue = IntPtr.Zero;
            configValue = string.Empty;

			// attempt to get the config setting.
			global::PriteNia.Common.NeatInteropWrapper.NeatInteropError error = ConfigurationInterop.Instance.ncGetConfiguration(configKey, out lpszValue);
            // Checked before reading the pointer, so a failed read throws instead of returning a
            // stale or empty value.
            ConfigurationInterop.Instance.HandleInteropError(error);

            // Convert the returned string.
            configValue = PriteNia.Configuration.ConfigurationInterop.Instance.GetString(lpszValue, false);
        }

        #endregion
    }
}
