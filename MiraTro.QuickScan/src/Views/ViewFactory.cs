/*
 * Creates a new concrete view on each call; only the scanning view gets an extra check before it
 * is returned.
 */
using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using MiraTro.Components.Forms;

namespace MiraTro.QuickScan.Views
{
	public class ViewFactory : IViewFactory
	{
		public ITrayView GetTrayView()
		{
			return new TrayView();
		}

		public IScannerCalibrationView GetScannerCalibrateView()
		{
			return new ccScannerCalibrationView();
		}

		public ICleanScannerView GetCleanScannerView(IScanSource scanner)
		{
			return new ccCleanScanner(scanner);
		}

		public IScanningView GetScanningView()
		{
			Control scanningView = (Control)new ScanningView();

			// Reading Handle forces WinForms to create the native window; a zero result throws
			// instead of returning the view.
			if(scanningView.Handle == IntPtr.Zero)
			{
				throw new Exception("Scanning View Has No Window Handle");
			}
			return (IScanningView)scanningView;
		}
	}
}
