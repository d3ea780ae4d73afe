/*
 * Runs a scanner calibration dialog: the constructor checks that a scanner was given, fills the
 * view with the scanner's name, layout and instructions, then wires the view's button events and a
 * background worker. A Calibrate click checks that the scanner is available and holds paper,
 * disables the controls and starts the worker. The worker calls ScannerManager.CalibrateSource and
 * blocks until CalibrateComplete fires, and its completion handler re-enables the controls and
 * shows the outcome. Print and Restore Default clicks print the calibration sheet image or copy
 * default shading files. ShowCalibrationDialog shows the view modally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using static PeltaBex.SynoNix.SDK.Interop.Scanning.Delegates;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using MiraTro.Components.Branding;
using MiraTro.Components.Controls.Calibration;
using MiraTro.Components.Help;
using MiraTro.Components.Logging;

namespace MiraTro.Components.Forms.Calibration
{
    public class ScannerCalibrationPresenter
    {
        #region Constants

        /// <summary>
        /// Passed as the class name to every ccErrorLogger.logError call below.
        /// </summary>
        private const string ClassName = "ScannerCalibrationPresenter";

        #endregion

        #region Member Variables

        private readonly IScannerCalibrationView View;
        private readonly IScanSource Scanner;
        /// <summary>
        /// One worker per presenter; PerformCalibration checks IsBusy so only one calibration runs
        /// at a time.
        /// </summary>
        private readonly BackgroundWorker CalibrationWorker = new BackgroundWorker();

        #endregion

        public ScannerCalibrationPresenter(IScannerCalibrationView view, IScanSource scanner)
        {
            View = view; Scanner = scanner;

            // On a null scanner the constructor returns before any event is wired, so none of the
            // view's buttons reach this presenter.
            if (Scanner == null)
            {
                string message = Properties.Resources.ScannerNotDetectedMessage;
                View.ShowErrorMessage(message); View.CloseDialogUnsuccessfully();
                return;
            }

            View.ScannerShortName = Scanner.Name;

            bool isMobileOrM12 = false;
            // These are the same two types RestoreDefaultCalibrationFiles acts on; every other
            // type passes false.
            if (Scanner.SourceType == ScannerType.NEAT_M12 || Scanner.SourceType == ScannerType.NEAT_MOBILE_2008)
                isMobileOrM12 = true;

            View.UpdateFormForSelectedScanner(isMobileOrM12);
            // Throws ArgumentException for any type LoadScannerInstructions does not list, so the
            // constructor fails before the handlers are attached.
            LoadScannerInstructions();

            View.CalibrateButtonClicked += ViewCalibrateButtonClicked;
            View.PrintButtonClicked += ViewPrintButtonClicked;
            View.RestoreDefaultButtonClicked += ViewRestoreDefaultButtonClicked;
            View.HelpIconClicked += ViewHelpIconClicked;

            CalibrationWorker.DoWork += CalibrationWorkerDoWork;
            CalibrationWorker.RunWorkerCompleted += CalibrationWorkerRunWorkerCompleted;
        }

        #region View Event Handlers

        private void ViewHelpIconClicked(object sender, EventArgs e)
        {
            // Both ADF types open the ADF help topic; every other type opens the general one.
            if (Scanner.SourceType == ScannerType.NEAT_ADF || Scanner.SourceType == ScannerType.NEAT_ADF2)
                HelpPresenter.ShowHelpTopic((Form)View, HelpTopic.QS_ADF_ScannerCalibration);
            else
            HelpPresenter.ShowHelpTopic((Form)View, HelpTopic.QS_ScannerCalibration);
        }

        #endregion

        #region Calibration Background Worker Methods

        /// <summary>
        /// Runs on a worker thread, so the blocking wait below keeps the UI responsive.
        /// </summary>
        private void CalibrationWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            bool success;
            try
            {
                IScanResult calibrationResult = null;
                // Turns the asynchronous CalibrateComplete callback into a blocking call: the
                // lambda stores the result and signals, and WaitOne releases this thread.
                System.Threading.ManualResetEvent reset = new System.Threading.ManualResetEvent(false);

                CalibrateCompleteDelegate calibrateComplete = (scanner, actionResult) => 
                    { calibrationResult = actionResult;  reset.Set(); };

                ScannerManager.Instance.CalibrateComplete += calibrateComplete;
                ScannerManager.Instance.CalibrateSource(Scanner);
                // Waits with no timeout; until the event fires the worker stays busy, and later
                // Calibrate clicks return early at the IsBusy check.
                reset.WaitOne();
                // Unsubscribing keeps this lambda, and the event it captured, from running on
                // later calibrations.
                ScannerManager.Instance.CalibrateComplete -= calibrateComplete;

                // Only Success counts as success; every other result code collapses
                // to CalibrationFailed, so the paper-missing message is never reached from here.
                success = (calibrationResult.Code == DeviceResultCode.Success);
            }
            catch (Exception ex)
            {
                // Any exception from the calls above, including one from reading the result's
                // Code, is logged and reported as CalibrationFailed.
                ccErrorLogger.logError((Form)View, ClassName, "CalibrationWorkerDoWork", ex, "Calibration failed", true, true);
                success = false;
            }

            NeatWorksScannerStatus result = success ?
                                      NeatWorksScannerStatus.CalibrationSuccessful :
                                      NeatWorksScannerStatus.CalibrationFailed;
            e.Result = result;
        }

        /// <summary>
        /// DoWork catches its exceptions and always assigns e.Result, so the cast below receives a
        /// status value.
        /// </summary>
        private void CalibrationWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Undoes the SetupControlsForCalibrating(true) call made in PerformCalibration before
            // the worker started.
            View.SetupControlsForCalibrating(false);
            var result = (NeatWorksScannerStatus)e.Result;
            ShowCalibrationSuccessMessage(result);
        }

        #endregion

        public void ShowCalibrationDialog()
        {
            // The invisible form is made topmost and used as the dialog's owner. The using block
            // disposes it once the modal dialog returns.
            using (var invisibleTopMostForm = FormUtilities.GetInvisibleForm())
            {
                invisibleTopMostForm.TopMost = true;
                invisibleTopMostForm.Focus();
                View.ShowDialog(invisibleTopMostForm);
            }
        }

        /// <summary>
        /// Only a successful calibration closes the dialog. Every error leaves it open so the user
        /// can retry.
        /// </summary>
        private void ShowCalibrationSuccessMessage(NeatWorksScannerStatus result)
        {
            const string errorDetected = "The calibration sheet is not detected in the scanner." +
                                         "  Please insert the sheet and try again.";
            string message;
            switch (result)
            {
                case NeatWorksScannerStatus.CalibrationSuccessful:
                    // Example: with ScannerShortName set to "M12", the message reads "The M12 has
                    // been successfully calibrated."
                    message = "The " + View.ScannerShortName + " has been successfully calibrated.";
                    View.ShowInfoMessage(message); View.CloseDialogSuccessfully();
                    break;
                case NeatWorksScannerStatus.NoPaper:
                    message = errorDetected;
                    View.ShowErrorMessage(message);
                    break;
                default:
                    message = "Calibration failed.  If this problem persists, " + 
                        "please contact technical support.";
                    View.ShowErrorMessage(message);
                    break;
            }
        }

        /// <summary>
        /// Each recognised type gets its own instructions control, except that MOBILE_2008 and
        /// MOBILE_2010 share NeatMobileCalibrationInstructions.
        /// </summary>
        private void LoadScannerInstructions()
        {
            switch (Scanner.SourceType)
            {
                case ScannerType.NEAT_M12:
                    View.ScannerInstructions = new M12CalibrationInstructions();
                    break;
                case ScannerType.NEAT_MOBILE_2008:
                    View.ScannerInstructions = new NeatMobileCalibrationInstructions();
                    break;
                case ScannerType.NEAT_ADF2:
                    View.ScannerInstructions = new NeatADFCalibrationInstructions();
                    break;
                case ScannerType.NEAT_ADF:
                    View.ScannerInstructions = new ADFCalibrationInstructions();
                    break;
                case ScannerType.NEAT_MOBILE_2010:
                    View.ScannerInstructions = new NeatMobileCalibrationInstructions();
                    break;
                default:
                    throw new ArgumentException("No instructions found for scanner: '" + Scanner.Name + "'.");
            }
        }

        private void PerformCalibration()
        {
            if (CalibrationWorker.IsBusy) { return; }

            // The scanner must still be available and must be the same instance as
            // ScannerManager's current scanner; otherwise the not-detected message is shown and
            // nothing starts.
            if (Scanner == null || !Scanner.IsAvailable || Scanner != ScannerManager.Instance.CurrentScanner)
            {
                string message = Properties.Resources.ScannerNotDetectedMessage;
                View.ShowErrorMessage(message);
                return;
            }

            // Checked here, before the worker starts, so a missing sheet gets its own message
            // rather than the generic failure.
            if (!Scanner.HasPaper)
            {
                View.ShowErrorMessage("The calibration paper is not detected in the scanner.  Please insert the sheet and try again.");
                return;
            }

            // Controls stay disabled until CalibrationWorkerRunWorkerCompleted re-enables them.
            View.SetupControlsForCalibrating(true);
            CalibrationWorker.RunWorkerAsync();
        }

        private void RestoreDefaultCalibrationFiles()
        {
            // Destination folder goes here.
            string destinationFolder = ccRegistryManager.GetCommonDocumentsPath();

            // Source folder (on machine) goes here.
            string sourceFolder = ccNameFactory.getDefaultShadingFilesPath(Scanner.SourceType);

            // Execute only if scanner type is M12 or M2008.
            if (Scanner.SourceType != ScannerType.NEAT_M12
                && Scanner.SourceType != ScannerType.NEAT_MOBILE_2008)
            {
                // Every type except M12 and MOBILE_2008 stops here, after both paths are computed
                // and before any file work.
                return;
            }

            // Path prefixes for both the M12 and M2008;
            if (Scanner.SourceType == ScannerType.NEAT_M12)
                destinationFolder += "\\741";

            // Example: for NEAT_M12 the destination becomes the Common Documents path followed by
            // "\741". MOBILE_2008 gets its named subfolder instead.
            if (Scanner.SourceType == ScannerType.NEAT_MOBILE_2008)
                destinationFolder += "\\Neat Mobile Scanner 2008 Calibration Data";

            // Create the path for destination folder if it doesn't exist.
            // This is for machines where the Common Documents folder may not have been created.
            if (!System.IO.Directory.Exists(destinationFolder))
                Directory.CreateDirectory(destinationFolder);

            // Copy the files.
            File.Copy(sourceFolder + "\\300shading.Bin", destinationFolder + "\\300shading.Bin", true);
            // Each copy overwrites an existing file of the same name. The source folder is
            // expected to hold all four files.
            File.Copy(sourceFolder + "\\300shading.ini", destinationFolder + "\\300shading.ini", true);
            File.Copy(sourceFolder + "\\shading.Bin", destinationFolder + "\\shading.Bin", true);
            File.Copy(sourceFolder + "\\shading.ini", destinationFolder + "\\shading.ini", true);
        }

        private void PrintCalibrationSheet()
        {
            // Without this check an empty printer list would still reach the print dialog.
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
            {
                View.ShowErrorMessage("You do not have any printers installed.  Printing cannot continue.");
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            // Cancelling the print dialog returns without printing or showing a message.
            if (!printDialog.ShowDialog().Equals(DialogResult.OK))
                return;

            try
            {
                System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
                printDocument.PrintPage += PrintDocumentPrintPage;
                printDocument.PrinterSettings = printDialog.PrinterSettings;
                printDocument.DocumentName = View.ScannerShortName + " Calibration Sheet";
                // Print raises PrintPage, which draws the sheet. Exceptions from it, including a
                // failed image load, are caught below.
                printDocument.Print();
            }
            catch (Exception ex)
            {
                View.ShowErrorMessage             
                    ("There was an error while printing the calibration sheet.  " +
                     "Please verify that the selected printer is connected and working properly.");
                // The error is only logged here, with no owner form, after the user has already
                // seen the message.
                ccErrorLogger.logError(ClassName, "PrintCalibrationSheet", ex, "", false, true);
            }
        }

        private void PrintDocumentPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The image is loaded fresh for each page and disposed once drawn. Its path depends on
            // the scanner's type.
            using (Image image = Image.FromFile(ccNameFactory.getCalibrationPaper(Scanner.SourceType)))
            {
            e.Graphics.DrawImage(image, 0, 0);
            // Setting this to false keeps the job to one page.
            e.HasMorePages = false;
            }
        }

        private void ViewRestoreDefaultButtonClicked(object sender, EventArgs e)
        {
            RestoreDefaultCalibrationFiles();
        }

        private void ViewPrintButtonClicked(object sender, EventArgs e)
        {
            PrintCalibrationSheet();
        }

        private void ViewCalibrateButtonClicked(object sender, EventArgs e)
        {
            PerformCalibration();
        }
    }
}
