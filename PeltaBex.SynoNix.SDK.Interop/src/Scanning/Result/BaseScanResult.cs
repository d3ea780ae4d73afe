/*
 * Holds a device result code and description exposed through IScanResult; they are set by the
 * two-argument constructor or by subclasses through the protected fields.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Result
{
    public class BaseScanResult : IScanResult
    {
        /// <summary>
        /// Leaves the code at its default value and the description null.
        /// </summary>
        public BaseScanResult() { }

        public BaseScanResult(DeviceResultCode code, string description)
        {
            _code = code;
            _description = description;
        }

        protected string _description;
        protected DeviceResultCode _code;

        public DeviceResultCode Code
        {
            get { return _code; }
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
