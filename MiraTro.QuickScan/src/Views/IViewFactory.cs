/*
 * Contract that creates the tray, calibration, clean-scanner and scanning views; the clean-scanner
 * view needs an IScanSource.
 */
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using MiraTro.Components.Forms;

namespace MiraTro.QuickScan.Views
{
	public interface IViewFactory
	{
		ITrayView GetTrayView();
		IScannerCalibrationView GetScannerCalibrateView();
		ICleanScannerView GetCleanScannerView(IScanSource scanner);
		IScanningView GetScanningView();
	}
}
