using System;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// The calibration dialog: the steps for the scanner, and buttons to print the calibration
    /// sheet, restore the factory calibration, and calibrate. The buttons only raise events; the
    /// presenter does the work.
    /// </summary>
    public class ccScannerCalibrationView : BaseNeatForm, IScannerCalibrationView
    {
        #region Events
        public event EventHandler CalibrateButtonClicked = delegate { };
        public event EventHandler PrintButtonClicked = delegate { };
        public event EventHandler RestoreDefaultButtonClicked = delegate { };
        public event EventHandler HelpIconClicked = delegate { };
        #endregion

        #region Data members
        private string _scannerShortName;
        private Control _scannerInstructions;
        private Panel instructionsPanel;
        private GlassyProgressBar progressBar;
        private LinkLabel helpLinkLabel;
        private StandardButton btnPrint;
        private StandardButton btnRestoreDefault;
        private StandardButton btnCalibrate;
        private StandardButton btnClose;
        #endregion

        #region Constructor

        public ccScannerCalibrationView()
        {
            InitializeComponent();
        }

        #endregion

        #region IScannerCalibrationView Members

        public Control ScannerInstructions
        {
            get { return _scannerInstructions; }
            set
            {
                instructionsPanel.Controls.Clear();
                _scannerInstructions = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    instructionsPanel.Controls.Add(value);
                }
            }
        }

        public string ScannerShortName
        {
            get { return _scannerShortName; }
            set
            {
                _scannerShortName = value;
                Text = "Calibrate " + value;
            }
        }

        public void UpdateFormForSelectedScanner(bool showRestoreDefault)
        {
            btnRestoreDefault.Visible = showRestoreDefault;
        }

        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfoMessage(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void SetupControlsForCalibrating(bool isCalibrating)
        {
            btnPrint.Enabled = !isCalibrating;
            btnRestoreDefault.Enabled = !isCalibrating;
            btnCalibrate.Enabled = !isCalibrating;
            btnClose.Enabled = !isCalibrating;
            progressBar.Visible = isCalibrating;
            Cursor = isCalibrating ? Cursors.WaitCursor : Cursors.Default;
        }

        public void CloseDialogSuccessfully()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public void CloseDialogUnsuccessfully()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.instructionsPanel = new Panel();
            this.progressBar = new GlassyProgressBar();
            this.helpLinkLabel = new LinkLabel();
            this.btnPrint = new StandardButton();
            this.btnRestoreDefault = new StandardButton();
            this.btnCalibrate = new StandardButton();
            this.btnClose = new StandardButton();
            this.SuspendLayout();
            // 
            // instructionsPanel
            // 
            this.instructionsPanel.Location = new Point(12, 12);
            this.instructionsPanel.Name = "instructionsPanel";
            this.instructionsPanel.Size = new Size(420, 150);
            this.instructionsPanel.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 170);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(420, 14);
            this.progressBar.Style = GlassyProgressBarStyle.Indeterminate;
            this.progressBar.TabStop = false;
            this.progressBar.Visible = false;
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.AutoSize = true;
            this.helpLinkLabel.Location = new Point(12, 200);
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.TabIndex = 5;
            this.helpLinkLabel.Text = "Help";
            this.helpLinkLabel.LinkClicked += delegate { HelpIconClicked(this, EventArgs.Empty); };
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new Point(60, 194);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(110, 25);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Print Sheet...";
            this.btnPrint.Click += delegate { PrintButtonClicked(this, EventArgs.Empty); };
            // 
            // btnRestoreDefault
            // 
            this.btnRestoreDefault.Location = new Point(176, 194);
            this.btnRestoreDefault.Name = "btnRestoreDefault";
            this.btnRestoreDefault.Size = new Size(100, 25);
            this.btnRestoreDefault.TabIndex = 2;
            this.btnRestoreDefault.Text = "Restore Default";
            this.btnRestoreDefault.Click += delegate { RestoreDefaultButtonClicked(this, EventArgs.Empty); };
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new Point(282, 194);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new Size(75, 25);
            this.btnCalibrate.TabIndex = 3;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.Click += delegate { CalibrateButtonClicked(this, EventArgs.Empty); };
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(363, 194);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(69, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            // 
            // ccScannerCalibrationView
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(444, 231);
            this.Controls.Add(this.instructionsPanel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.helpLinkLabel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnRestoreDefault);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccScannerCalibrationView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Calibrate Scanner";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
