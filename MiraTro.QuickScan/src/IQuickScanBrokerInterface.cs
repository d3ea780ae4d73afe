/*
 * Contract for the link to the QuickScanBroker: registration, broadcasting scanner availability
 * and calibration, and events carrying requests to show the UI, import PDFs or images, scan, scan
 * to PDF, calibrate or load an item.
 */
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;
using MiraTro.QuickScan.Views;
using MiraTro.QuickScanBroker;

namespace MiraTro.QuickScan
{
	public interface IQuickScanBrokerInterface
	{
		void RegisterWithQuickScanBroker();
		void BroadcastScannerState(bool available, bool calibrated);
		event ShowUIDelegate DisplayUIRequested;
		event BeginPDFImportDelegate PDFImportRequested;
		event BeginImageImportDelegate ImageImportRequested;
		event ScanNormalDelegate InitiateScanRequested;
		event ScanPdfDelegate InitiatePdfScanRequested;
		event CalibrateDelegate InitiateCalibrationRequested;
		event LoadItemDelegate LoadItemRequested;
	}
}
