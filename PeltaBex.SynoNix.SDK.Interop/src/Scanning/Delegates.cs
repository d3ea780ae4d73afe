/*
 * Gathers the delegate types that the scanning layer's events use. The scanner-level delegates
 * pass the IScanSource involved together with a result, a button or an item. ScanAction and
 * ScanFunc are generic shapes: IScanDevice events use the first, and ScanSessionFactory uses the
 * second for its low-space check.
 */
using PriteNia.nCapture;
using PriteNia.nCapture.CaptureProviders.Neat;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Session;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    public static class Delegates
    {
        public delegate void AcquireCalledDelegate();
        /// <summary>
        /// ScanComplete, CalibrateComplete and CleanComplete share one signature but are distinct
        /// delegate types, so an instance of one cannot be assigned to another.
        /// </summary>
        public delegate void ScanCompleteDelegate(IScanSource scanner, IScanResult status);
        public delegate void CalibrateCompleteDelegate(IScanSource scanner, IScanResult status);
        public delegate void CleanCompleteDelegate(IScanSource scanner, IScanResult status);
        public delegate void ScanRequestedDelegate(IScanSource scanner, NeatWorksScannerButton button);
        public delegate void ConnectedScannersChangedHandler();
        public delegate void ScannedItemAvailableDelegate(IScanSource scanner, InputItem scannedItem);
        public delegate void UnloadedDelegate(IScanDevice scanner);
        /// <summary>
        /// Generic shapes matching Action with two arguments and Func with one argument.
        /// </summary>
        public delegate void ScanAction<T, T1>(T arg1, T1 arg2);
        public delegate TResult ScanFunc<T, TResult>(T arg);
    }
}
