/*
 * Outcome codes carried by IScanResult; ScanSession only tests for Success.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Result
{
    public enum DeviceResultCode
    {
        Success,
        NoCalibrationData,
        NoPaper,
        DeviceInUse,
        Unknown,
        Cancelled
    }
}
