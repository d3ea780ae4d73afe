/*
 * Scanner facts read by ScanSession: IsAdf suppresses the prompt, and ScansLastPageFirst orders
 * the images.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Session
{
    public class ScanSessionScannerSettings
    {
        public string ScannerName { get; set; }
        public bool IsAdf { get; set; }
        public bool ScansLastPageFirst { get; set; }

        public ScanSessionScannerSettings()
        {
        }
    }
}
