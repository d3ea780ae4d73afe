/*
 * Runs the scanner's cleaning cycle without freezing the dialog. Clean disables both buttons,
 * shows the indeterminate progress bar and starts a BackgroundWorker. The worker subscribes to
 * ScannerManager's CleanComplete event, calls CleanSource and then blocks until that event hands
 * back a result. The completion handler runs on the UI thread and re-enables the buttons. A
 * Success result closes the dialog with OK; any other outcome shows the reason and leaves the
 * dialog open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// The scanner cleaning dialog: Clean runs the scanner's cleaning cycle on a worker thread and
    /// reports how it ended.
    /// </summary>
    public class ccCleanScanner : BaseNeatForm, ICleanScannerView
    {
        #region Data members
        private readonly IScanSource _scanner;
        private readonly BackgroundWorker _cleanWorker = new BackgroundWorker();
        private Label lblInstructions;
        private GlassyProgressBar progressBar;
        private StandardButton btnClean;
        private StandardButton btnClose;
        #endregion

        #region Constructor

        public ccCleanScanner(IScanSource scanner)
        {
            _scanner = scanner;
            InitializeComponent();
            Text = "Clean " + scanner.Name;
            _cleanWorker.DoWork += CleanWorkerDoWork;
            _cleanWorker.RunWorkerCompleted += CleanWorkerRunWorkerCompleted;
        }

        #endregion

        #region Cleaning

        private void btnClean_Click(object sender, EventArgs e)
        {
            // A second click while a cycle is running is ignored instead of starting another
            // RunWorkerAsync, which would throw on a busy worker.
            if (_cleanWorker.IsBusy) { return; }
            btnClean.Enabled = false;
            // Close is disabled too, so the dialog cannot be dismissed through that button while
            // the cycle runs.
            btnClose.Enabled = false;
            progressBar.Visible = true;
            _cleanWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Waits for the scanner manager to report the end of the cleaning cycle.
        /// </summary>
        private void CleanWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            IScanResult cleanResult = null;
            ManualResetEvent reset = new ManualResetEvent(false);
            // The handler stores the device result and releases the wait; it captures the local
            // variables, so each run has its own event and result.
            Delegates.CleanCompleteDelegate cleanComplete = (scanner, actionResult) => { cleanResult = actionResult; reset.Set(); };

            // Subscribing before CleanSource means a completion raised during or right after that
            // call is not missed.
            ScannerManager.Instance.CleanComplete += cleanComplete;
            try
            {
                ScannerManager.Instance.CleanSource(_scanner);
                // Blocks the worker thread, not the UI, until the handler sets the event.
                reset.WaitOne();
            }
            finally
            {
                // Unsubscribing in finally keeps the handler off the shared ScannerManager even
                // when CleanSource throws.
                ScannerManager.Instance.CleanComplete -= cleanComplete;
            }
            e.Result = cleanResult;
        }

        private void CleanWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;
            btnClean.Enabled = true;
            btnClose.Enabled = true;

            // When the worker threw, e.Error is set and reading e.Result would itself throw, so
            // the result is taken only when there was no error.
            IScanResult result = e.Error == null ? (IScanResult)e.Result : null;
            if (result != null && result.Code == DeviceResultCode.Success)
            {
                MessageBox.Show(this, "The " + _scanner.Name + " has been cleaned.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // The reason comes from the device result when there is one, otherwise from the
            // exception the worker threw.
            string reason = result != null ? result.Description : e.Error.Message;
            MessageBox.Show(this, "Cleaning failed: " + reason, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lblInstructions = new Label();
            this.progressBar = new GlassyProgressBar();
            this.btnClean = new StandardButton();
            this.btnClose = new StandardButton();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new Point(12, 12);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new Size(360, 80);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Insert the cleaning sheet into the scanner, then click Clean. " +
                                        "The sheet is passed through the scanner to clean it.";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 98);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(360, 14);
            this.progressBar.Style = GlassyProgressBarStyle.Indeterminate;
            this.progressBar.TabStop = false;
            this.progressBar.Visible = false;
            // 
            // btnClean
            // 
            this.btnClean.Location = new Point(216, 124);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new Size(75, 25);
            this.btnClean.TabIndex = 1;
            this.btnClean.Text = "Clean";
            this.btnClean.Click += new EventHandler(this.btnClean_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(297, 124);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // ccCleanScanner
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(384, 161);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnClean);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccCleanScanner";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
