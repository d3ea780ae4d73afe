/*
 * Holds per-scan options; a new instance starts with blank-page removal on and every other option
 * off.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    public class ScannerSettings
    {
        public bool MultiPageScanning { get; set; }
        public bool BlankPageRemoval { get; set; }
        public bool UseColor { get; set; }
        public bool UseDuplex { get; set; }
        public bool ShowTwainUI { get; set; }
        public bool IsCustomScan { get; set; }

        public ScannerSettings()
        {
            ConfigureDefaults();
        }
        private void ConfigureDefaults()
        {
            UseColor = false; //output
            UseDuplex = false;
            MultiPageScanning = false;
            BlankPageRemoval = true;
            ShowTwainUI = false;
            IsCustomScan = false;
        }
    }
}
