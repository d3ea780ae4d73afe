/*
 * Declares the view of a scanner that manager events pass around; every member except Settings is
 * read-only.
 */
using PriteNia.nCapture.CaptureProviders.Neat;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Devices
{
    public interface IScanSource
    {
        string Id { get; }
        string Name { get; }
        ScannerType SourceType { get; }
        ScannerSettings Settings { get; set; }
        bool IsTwain { get; }
        bool CanClean { get; }
        bool CanCalibrate { get; }
        bool InUse { get; }
        bool HasActiveSession { get; }
        bool DuplexSupported { get; }
        bool IsCalibrated { get; }
        bool HasPaper { get; }
        bool IsAvailable { get; }
    }
}
