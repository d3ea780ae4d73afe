/*
 * Declares the per-scan coordinator. Scanner callbacks feed it through ProcessScanPageComplete and
 * ProcessScanComplete, and the user drives AcquireAnotherPage and FinalizeSession. Built items
 * leave through ProcessedItemAvailable, requests for another page through
 * AnotherPageScanRequested, and the end of the scan through ScanSessionIsComplete.
 */
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Session
{
    public delegate void ScanSessionItemAvailableDelegate(InputItem item);
    public delegate void ScanSessionCompleteDelegate(IScanSession scanSession);
    public delegate void ScanSessionAnotherPageScanRequestedDelegate();

    public interface IScanSession
    {
        event ScanSessionItemAvailableDelegate ProcessedItemAvailable;
        event ScanSessionAnotherPageScanRequestedDelegate AnotherPageScanRequested;
        event ScanSessionCompleteDelegate ScanSessionIsComplete;

        IScanResult MostRecentResult { get; }
        bool IsActive { get; }

        void ProcessScanPageComplete(byte[] frontImage, byte[] backImage);
        void ProcessScanComplete(IScanResult result);
        void AcquireAnotherPage();
        void FinalizeSession();
    }
}
