/*
 * Contract for the tray view: icon, visibility and scanning-enabled state, status messages,
 * request events, a low-disk-space prompt and exit begin/cancel calls. Being IDisposable, its
 * owner should dispose it.
 */
using System;
using System.Windows.Forms;

namespace MiraTro.QuickScan.Views
{
	public interface ITrayView : IDisposable
	{
		StatusIcon TrayIcon { set; }
		bool IconVisible { get; set; }
		bool ScanningEnabled { get; set; }
		void NotifyStatus(string message);
		event MethodInvoker ShowUI;
		event BeginScanDelegate ScanRequested;
		event MethodInvoker InitiatePDFImport;
		event MethodInvoker InitiateImageImport;
		event MethodInvoker ExitRequested;
		event MethodInvoker ShowSynoNix;

		bool TheUserStillWantsToScanDespiteLowDiskSpace();
		void BeginExiting();
		void CancelExiting();
	}
}
