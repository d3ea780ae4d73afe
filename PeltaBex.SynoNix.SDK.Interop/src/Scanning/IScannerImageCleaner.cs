/*
 * Declares per-image cleanup and a good-image check for scanned pages.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    public interface IScannerImageCleaner
    {
        byte[] ProcessScannedImage(byte[] image);
        bool IsAGoodImage(byte[] image);
    }
}
