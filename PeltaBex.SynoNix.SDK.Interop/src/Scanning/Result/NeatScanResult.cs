/*
 * Turns a Neat capture-source result into a BaseScanResult, mapping the device's own code to a
 * DeviceResultCode and passing its description on as the message.
 */
using PriteNia.nCapture.CaptureProviders.Neat;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Result
{
    /// <summary>
    /// The result of an operation of a Neat scanner, told in the device result codes.
    /// </summary>
    public class NeatScanResult : BaseScanResult
    {
        /// <summary>
        /// Accepts null: a missing result becomes Unknown with an empty description.
        /// </summary>
        public NeatScanResult(INeatCaptureSourceResult result)
            : base(ToDeviceResultCode(result), result == null ? string.Empty : result.Description)
        {
        }

        /// <summary>
        /// Five codes map one to one; any other code, including ones added later, falls to Unknown.
        /// </summary>
        private static DeviceResultCode ToDeviceResultCode(INeatCaptureSourceResult result)
        {
            if (result == null)
                return DeviceResultCode.Unknown;

            switch (result.Code)
            {
                case NeatResultCode.Success:
                    return DeviceResultCode.Success;
                case NeatResultCode.OperationCancelled:
                    return DeviceResultCode.Cancelled;
                case NeatResultCode.SourceInUse:
                    return DeviceResultCode.DeviceInUse;
                case NeatResultCode.NoPaper:
                    return DeviceResultCode.NoPaper;
                case NeatResultCode.NoCalibrationData:
                    return DeviceResultCode.NoCalibrationData;
                default:
                    return DeviceResultCode.Unknown;
            }
        }
    }
}
