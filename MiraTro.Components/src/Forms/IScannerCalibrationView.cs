/*
 * Calibration dialog contract. It raises click events for its buttons and help icon. The caller
 * responds by toggling the calibrating layout, showing messages, and closing the dialog as a
 * success or a failure.
 */
using System;
using System.Windows.Forms;

namespace MiraTro.Components.Forms
{
	public interface IScannerCalibrationView
	{
		Control ScannerInstructions { get; set; }
		string ScannerShortName { get; set; }

		DialogResult ShowDialog();

		DialogResult ShowDialog( IWin32Window form );

		void UpdateFormForSelectedScanner( Boolean showRestoreDefault );

		void ShowErrorMessage( string message );

		void ShowInfoMessage( string message );

		void SetupControlsForCalibrating( Boolean isCalibrating );

		void CloseDialogSuccessfully();

		void CloseDialogUnsuccessfully();

		void BringToFront();

		event EventHandler CalibrateButtonClicked;
		event EventHandler PrintButtonClicked;
		event EventHandler RestoreDefaultButtonClicked;
		event EventHandler HelpIconClicked;
	}
}
