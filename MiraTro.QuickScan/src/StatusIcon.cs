/*
 * Four tray icon states, set through the write-only ITrayView.TrayIcon property.
 */
namespace MiraTro.QuickScan
{
	public enum StatusIcon
	{
		Ready,
		Scanning,
		Processing,
		Error
	}
}
