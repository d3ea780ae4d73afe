using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Controls.Buttons
{
    /// <summary>
    /// The Scan and PDF buttons side by side. While blinking, both glow in turn to show that the
    /// scanner is waiting for the user.
    /// </summary>
    public class ScanButtonsControl : UserControl
    {
        #region Data members
        private readonly Timer _blinkTimer;
        private bool _blinkOn;
        private StandardButton scanButton;
        private StandardButton pdfButton;
        private FlowLayoutPanel buttonsPanel;
        #endregion

        #region Constructor

        public ScanButtonsControl()
        {
            InitializeComponent();
            _blinkTimer = new Timer();
            _blinkTimer.Interval = 500;
            _blinkTimer.Tick += BlinkTimer_Tick;
        }

        #endregion

        #region Public Properties

        public Button ScanButton
        {
            get { return scanButton; }
        }

        public Button PdfButton
        {
            get { return pdfButton; }
        }

        #endregion

        #region Public Methods

        public void StartBlinking()
        {
            _blinkTimer.Start();
        }

        public void StopBlinking()
        {
            _blinkTimer.Stop();
            _blinkOn = false;
            SetBlinkColors();
        }

        #endregion

        #region Private Methods

        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            _blinkOn = !_blinkOn;
            SetBlinkColors();
        }

        private void SetBlinkColors()
        {
            Color blinkColor = _blinkOn ? Color.FromArgb(244, 121, 32) : Color.FromArgb(69, 81, 83);
            scanButton.BaseColor = blinkColor;
            pdfButton.BaseColor = blinkColor;
            scanButton.Invalidate();
            pdfButton.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _blinkTimer.Stop();
                _blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.buttonsPanel = new FlowLayoutPanel();
            this.scanButton = new StandardButton();
            this.pdfButton = new StandardButton();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // scanButton
            // 
            this.scanButton.Margin = new Padding(0, 0, 4, 0);
            this.scanButton.Name = "scanButton";
            this.scanButton.Size = new Size(64, 30);
            this.scanButton.TabIndex = 0;
            this.scanButton.Text = "Scan";
            // 
            // pdfButton
            // 
            this.pdfButton.Margin = new Padding(0);
            this.pdfButton.Name = "pdfButton";
            this.pdfButton.Size = new Size(64, 30);
            this.pdfButton.TabIndex = 1;
            this.pdfButton.Text = "PDF";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.AutoSize = true;
            this.buttonsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonsPanel.Controls.Add(this.scanButton);
            this.buttonsPanel.Controls.Add(this.pdfButton);
            this.buttonsPanel.Dock = DockStyle.Fill;
            this.buttonsPanel.Margin = new Padding(0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.WrapContents = false;
            // 
            // ScanButtonsControl
            // 
            this.Controls.Add(this.buttonsPanel);
            this.Name = "ScanButtonsControl";
            this.Size = new Size(132, 30);
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
