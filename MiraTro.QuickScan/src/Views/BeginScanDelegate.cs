/*
 * Callback signature carrying the scanner button that requested a scan.
 */
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.QuickScan.Views
{
	public delegate void BeginScanDelegate(NeatWorksScannerButton button);
}
