/*
 * Declares the scanner hub the application talks to. It lists the connected sources, looks one up,
 * and starts clean, calibrate or acquire on a chosen source. Progress is reported through events
 * that carry the IScanSource rather than the device. Start is separate from construction, and the
 * manager is IDisposable.
 */
using System;
using System.Collections.Generic;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PriteNia.nCapture.CaptureProviders.Neat;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    public interface IScannerManager : IDisposable
    {
        List<IScanSource> ConnectedScanners { get; }
        IScanSource CurrentScanner { get; }
        IScanSource GetScannerById(string scannerName);
        

        event Delegates.ScanCompleteDelegate                ScanComplete;
        event Delegates.ConnectedScannersChangedHandler     ConnectionChanged;
        event Delegates.ScannedItemAvailableDelegate        ScannedItemAvailable;
        event Delegates.ScanRequestedDelegate               ScanRequested;
        event Delegates.CleanCompleteDelegate               CleanComplete;
        event Delegates.CalibrateCompleteDelegate           CalibrateComplete;
        event Delegates.AcquireCalledDelegate               AcquireCalled;
        
        void CalibrateSource(IScanSource source);
        void CleanSource(IScanSource source);
        void AcquireFromSource(IScanSource source, ScannerSettings inputSettings);
        
        void Start();
    }
}
