/*
 * Shows a notification-area icon with a context menu and turns menu clicks and double-clicks into
 * events for listeners. Status changes come in through the TrayIcon setter. Scanning and
 * Processing start a thread-pool timer that swaps two icons every 500 ms, and Error shows an error
 * icon until a balloon tip is clicked or closed. BeginExiting detaches the menu and the
 * double-click and fixes the default icon. While the `_isClosing` flag is set, status changes are
 * ignored until CancelExiting restores the menu and double-click. Dispose stops the timer, waits
 * for its disposal and then releases the icon.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Threading;

using MiraTro.QuickScan.Views;
using MiraTro.Components.Utilities;
using MiraTro.QuickScanBroker;

#endregion

namespace MiraTro.QuickScan
{
	/// <summary>
	/// Wizard version of <see cref="ITrayView"/>
	/// </summary>
	internal class TrayView : ITrayView, IDisposable
	{
		#region Members

		/// <summary>
		/// Created at field initialisation so the constructor can configure it; Dispose sets it to
		/// null, which is why the icon methods check for null.
		/// </summary>
		private NotifyIcon _notifyIcon = new NotifyIcon();
		private MenuItem _openMenuItem;
		private MenuItem _startScanMenuItem;
		private MenuItem _startPdfScanMenuItem;
		private MenuItem _startPdfImportMenuItem;
		private MenuItem _startImageImportMenuItem;
		private MenuItem _exitMenuItem;
		private MenuItem _openNeatWorksMenuItem;
		/// <summary>
		/// Kept so ResetTrayIconAndMenu can reattach the same menu after
		/// DisableRightClickAndDoubleClick has set the icon's menu to null.
		/// </summary>
		private readonly ContextMenu _trayContextMenu;

		/// <summary>
		/// Static, so it is shared by every TrayView instance; created lazily by StartFlashingIcon
		/// and afterwards only restarted or suspended with Change.
		/// </summary>
		private static System.Threading.Timer _flashingIconTimer;
		private const int BLINKING_LIGHT_INTERVAL = 500;
		/// <summary>
		/// Records which of the two icons the timer last showed; StopFlashingIcon resets it to
		/// false, so the next flash begins with the reversed icon.
		/// </summary>
		private static bool _orangeIconShowing;

		public const string QUICKSCAN_RESTARTED = "QUICKSCANRESTARTED";
		public const EnvironmentVariableTarget ENVIRONMENT_VARIABLE_TARGET = EnvironmentVariableTarget.User;

		/// <summary>
		/// Set by BeginExiting and cleared by ResetTrayIconAndMenu; while true, SetIcon ignores
		/// status changes and BeginExiting returns at once.
		/// </summary>
		private bool _isClosing;

		#endregion

		#region Events

		/// <summary>
		/// Each event starts with an empty delegate, so the handlers below can raise it without a
		/// null check even when nobody subscribed.
		/// </summary>
		public event MethodInvoker ShowUI = new MethodInvoker(delegate() { });

		public event BeginScanDelegate ScanRequested = delegate { };

		public event MethodInvoker InitiatePDFImport = delegate { };

		public event MethodInvoker InitiateImageImport = delegate { };

		public event MethodInvoker ExitRequested = delegate { };

		public event MethodInvoker ShowSynoNix = delegate { };

		#endregion

		#region Constructor/Destructor
		public TrayView()
		{
			// The menu must exist before SetupNotifyIcon, which attaches it to the icon.
			_trayContextMenu = BuildTrayViewMenu();
			SetupNotifyIcon();
		}

		private void SetupNotifyIcon()
		{
			_notifyIcon.Icon = Components.Properties.Resources.ProductIcon;
			_notifyIcon.ContextMenu = _trayContextMenu;
			_notifyIcon.Visible = true;
			_notifyIcon.DoubleClick += DoubleClickIcon;
			// Clicking and closing a balloon share one handler, which clears an error state.
			_notifyIcon.BalloonTipClicked += BalloonTipClickedClosed;
			_notifyIcon.BalloonTipClosed += BalloonTipClickedClosed;
			_notifyIcon.Text = "Neat Quick Scan";
		}

		private ContextMenu BuildTrayViewMenu()
		{
			_openMenuItem = new MenuItem( string.Format("Open {0}", SharedComponent.ServerAppName),
				OpenQuickScan) { DefaultItem = true };
			_startScanMenuItem = new MenuItem("&Scan", StartScan);
			_startPdfScanMenuItem = new MenuItem("Scan to &PDF", StartPdfScan);
			_startPdfImportMenuItem = new MenuItem( "&Import PDF File...", StartPdfImport);
			_startImageImportMenuItem = new MenuItem( "Import Image &File...", StartImageImport);
			_exitMenuItem = new MenuItem("E&xit", ExitMenuClickHandler);
			_openNeatWorksMenuItem = new MenuItem( "&Open NeatWorks", GoToNeatWorksClickHandler);

			// Each "-" item is a separator splitting the menu into groups.
			return new ContextMenu
			{
				MenuItems =
				{
					_openMenuItem,
					new MenuItem("-"),

					_startScanMenuItem,
					_startPdfScanMenuItem,

					new MenuItem("-"),

					_startPdfImportMenuItem,
					_startImageImportMenuItem,

					new MenuItem("-"),

					_openNeatWorksMenuItem,

					new MenuItem("-"),

					_exitMenuItem
				}
			};
		}

		#endregion

		/// <summary>
		/// The getter reads only the plain scan item; the setter changes both scan items together.
		/// </summary>
		public bool ScanningEnabled
		{
			get { return _startScanMenuItem.Enabled; }
			set
			{
				_startScanMenuItem.Enabled = value;
				_startPdfScanMenuItem.Enabled = value;
			}
		}

		/// <summary>
		/// Write-only; SetIcon both changes the icon and records the new status.
		/// </summary>
		public StatusIcon TrayIcon
		{
			set { SetIcon(value); }
		}

		#region ITrayView Members

		public bool IconVisible
		{
			get { return _notifyIcon.Visible; }
			set { _notifyIcon.Visible = value; }
		}

		public void NotifyStatus(string message)
		{
			// Empty messages are skipped, and the null check covers calls after Dispose; 1000 is
			// the requested display time in milliseconds.
			if (message != string.Empty && _notifyIcon != null)
			{
				_notifyIcon.ShowBalloonTip( 1000, "Neat Quick Scan", message, ToolTipIcon.Info);
			}
		}

		public void BeginExiting()
		{
			if (_isClosing)
				return;
			_isClosing = true;

			// Removing the menu and double-click first means no new request can start while the
			// icon is frozen on the default image.
			DisableRightClickAndDoubleClick();
			StopFlashingIcon();
			SetDefaultTrayIcon();
			_notifyIcon.Text = "Neat Quick Scan is exiting";
		}

		public void CancelExiting()
		{
			// Restores menu and double-click but not the earlier status icon; the next TrayIcon
			// assignment updates it again.
			ResetTrayIconAndMenu();
		}

		#endregion

		~TrayView()
		{
			// Passing false skips all cleanup, since managed objects may already be finalized.
			Dispose( false);
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handle disposal of managed resources.

				// Stop the timer first, then wait for its disposal to complete
				// so that no pending callback keeps the process from exiting.
				StopFlashingIcon();

				if (_flashingIconTimer != null)
				{
					WaitHandle eventWaitHandle = new AutoResetEvent(false /* initial state */ );
					// The timer signals the handle once pending callbacks finish; the wait is
					// capped at 5000 ms so Dispose cannot hang.
					_flashingIconTimer.Dispose(eventWaitHandle);
					eventWaitHandle.WaitOne(5000 /* timeout in ms */, false);
					_flashingIconTimer = null;
				}

				if ( _notifyIcon != null)
				{
					_notifyIcon.Dispose();
					_notifyIcon = null;
				}
			}
		}

		#region Icon, Balloon handling and Exit methods
		private void DisableRightClickAndDoubleClick()
		{
			_notifyIcon.DoubleClick -= DoubleClickIcon;
			_notifyIcon.ContextMenu = null;
		}

		private void ResetTrayIconAndMenu()
		{
			_isClosing = false;
			_notifyIcon.ContextMenu = _trayContextMenu;
			_notifyIcon.DoubleClick += DoubleClickIcon;
			_notifyIcon.Text = "Neat Quick Scan";
		}

		public bool TheUserStillWantsToScanDespiteLowDiskSpace()
		{
			// Button2 is the default, so pressing Enter answers No and the method returns false.
			var result = MessageUtilities.ShowTopMostMessageBox( "There is currently less than 100 megs of free disk space, which may result in scanning errors. It is recommended that you free some hard drive space and try again. \n\n Would you like to continue scanning anyway?",
				"Low Disk Space", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

			return result == DialogResult.Yes;
		}

		private void GoToNeatWorksClickHandler(object sender, EventArgs e)
		{
			ShowSynoNix();
		}

		private void BalloonTipClickedClosed(object sender, EventArgs e)
		{
			// Only an error state is cleared, so a balloon shown during scanning leaves the
			// flashing running.
			if (currentTrayIcon == StatusIcon.Error)
			{
				TrayIcon = StatusIcon.Ready;
			}
		}
		#endregion

		#region Tray view icon methods

		private StatusIcon currentTrayIcon = StatusIcon.Ready;

		private void SetIcon(StatusIcon icon)
		{
			if (_isClosing)
				return;

			// Scanning and Processing behave alike: the default icon is set, then flashing starts
			// with dueTime 0, so the first tick shows the reversed icon at once. An unlisted value
			// changes no icon but is still recorded.
			switch (icon)
			{
				case StatusIcon.Ready:
					StopFlashingIcon();
					SetDefaultTrayIcon();
					break;
				case StatusIcon.Scanning:
					SetDefaultTrayIcon();
					StartFlashingIcon();
					break;
				case StatusIcon.Processing:
					SetDefaultTrayIcon();
					StartFlashingIcon();
					break;
				case StatusIcon.Error:
					StopFlashingIcon();
					SetErrorTrayIcon();
					break;
			}

			currentTrayIcon = icon;
		}

		private void SetErrorTrayIcon()
		{
			if (_notifyIcon != null)
			{
				_notifyIcon.Icon = Properties.Resources.error;
			}
		}

		private void SetDefaultTrayIcon()
		{
			if (_notifyIcon != null)
			{
				_notifyIcon.Icon = Components.Properties.Resources.ProductIcon;
			}
		}

		private void StartFlashingIcon()
		{
			if ( _flashingIconTimer == null)
			{
				// The first call creates the timer; later calls restart the existing one with
				// Change.
				_flashingIconTimer = new System.Threading.Timer(FlashingLightTimerTickHandler, null, 0, BLINKING_LIGHT_INTERVAL);
			}
			else
			{
				_flashingIconTimer.Change(0, BLINKING_LIGHT_INTERVAL);
			}
		}

		private static void StopFlashingIcon()
		{
			if (_flashingIconTimer != null)
			{
				// Suspends the timer without disposing it, so StartFlashingIcon can resume it.
				_flashingIconTimer.Change(Timeout.Infinite, Timeout.Infinite);
				_orangeIconShowing = false;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread every 500 ms; for example, the first tick shows the
		/// reversed icon, the second the normal one, the third the reversed one again.
		/// </summary>
		private void FlashingLightTimerTickHandler(object state)
		{
			if (!_orangeIconShowing)
			{
				if (_notifyIcon != null)
				{
					_notifyIcon.Icon = Components.Properties.Resources.ProductIconReversed;
				}
				_orangeIconShowing = true;
			}
			else
			{
				if (_notifyIcon != null)
				{
					_notifyIcon.Icon = Components.Properties.Resources.ProductIcon;
				}
				_orangeIconShowing = false;
			}}
		#endregion

		#region Context menu gesture methods

		private void OpenQuickScan(object sender, EventArgs args)
		{
			ShowUI();
		}

		private void DoubleClickIcon(object sender, EventArgs e)
		{
			ShowUI();
		}

		private void StartScan(object sender, EventArgs e)
		{
			// Scan and Scan to PDF differ only in the button constant passed to ScanRequested.
			ScanRequested(PeltaBex.SynoNix.SDK.Interop.NeatWorksScannerButton.SCAN_FUNCTION_1);
		}

		private void StartPdfScan(object sender, EventArgs e)
		{
			ScanRequested(PeltaBex.SynoNix.SDK.Interop.NeatWorksScannerButton.SCAN_FUNCTION_2);
		}

		private void StartPdfImport(object sender, EventArgs e)
		{
			InitiatePDFImport();
		}

		private void StartImageImport(object sender, EventArgs e)
		{
			InitiateImageImport();
		}

		private void ExitMenuClickHandler(object sender, EventArgs e)
		{
			ExitRequested();
		}
		#endregion
	}
}
