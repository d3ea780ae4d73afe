namespace PriteNia.Configuration
{
    /// <summary>
    /// Passed to the native library as its integer value, so order and values must not change.
    /// </summary>
    public enum NeatConfigurationKey
    {
        OCRBinaryPath = 0,
        ParserPath,
        SDKBinaryPath,
        SDKLicenseKey,
        OCRLanguagePackDataDirectory,
        OCRAdditionalDictionaryDataDirectory
    }

    /// <summary>
    /// Sets and reads configuration of the native engine.
    /// </summary>
    public interface IConfigurationUtility
    {
        /// <summary>
        /// Sets the configuration value of the specific key.
        /// </summary>
        /// <param name="configKey">The configuration key.</param>
        /// <param name="configValue">The configuration value.</param>
        void SetConfiguration(NeatConfigurationKey configKey, string configValue);

        /// <summary>
        /// Gets the configuration value of the specific key.
        /// </summary>
        /// <param name="configKey">The configuration key.</param>
        /// <param name="configValue">The out configuration value.</param>
        void GetConfiguration(NeatConfigurationKey configKey, out string configValue);
    }
}
