/*
 * Pairs a DeviceResultCode with a text description of an operation's outcome.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Result
{
    public interface IScanResult
    {
        DeviceResultCode Code { get; }
        string Description { get; }
    }
}
