/*
 * Shows one borderless form in two modes: a startup splash that fades in on its own thread while
 * tracking startup progress, or a modal about box. For the splash, ShowSplashScreen starts a
 * BackgroundWorker whose DoWork builds the form and runs a message loop for it. The constructor
 * starts a timer whose ticks raise the opacity and move the progress bar from AppStartupStatus
 * values. HideSplashScreen sets a volatile flag and posts a close onto the splash thread, and Load
 * checks that flag in case the hide came before the window existed. In about mode the constructor
 * shows the dialog itself, and holding Ctrl and Alt while clicking the background opens a
 * LayoutForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Threading;
using System.Diagnostics;
using com.elmeren.gui.utilities;
using com.elmeren.gui.forms;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using Button=MiraTro.Components.Controls.Buttons.StandardButton;
using com.elmeren.user;
using System.Security.Permissions;

namespace com.elmeren.gui.popupmessages
{
    /// <summary>
    /// The mode is fixed when the form is built. In splash mode the form lives on the worker
    /// thread, and in about mode it runs modally on the caller's thread, inside its own
    /// constructor.
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccSplashScreen : BaseNeatForm
    {
        #region Constants

        internal const float MINIMUM_TIP_FONT_SIZE_PTS = 9.0f;
        /// <summary>
        /// Each tick raises Opacity by OpacityIncrement, so the splash needs 20 ticks (1 / 0.05) to
        /// reach full opacity. Timer ticks are not guaranteed to arrive every 11 ms.
        /// </summary>
        private const int TIMER_INTERVAL = 11;
        private const double OpacityIncrement = 0.05;

        #endregion

        #region Fields

        /// <summary>
        /// Read by ShowNeatris when the background panel is clicked.
        /// </summary>
        private bool _showNeatris;
        /// <summary>
        /// Chooses the splash or about layout, and gates both ShowNeatris and the hide check in
        /// Load.
        /// </summary>
        private readonly bool _isSplashScreen;
        /// <summary>
        /// These are static, so only one splash is tracked. Every new instance, including an about
        /// box, replaces the fade timer.
        /// </summary>
        private static System.Windows.Forms.Timer _fadeInTimer;
        private static BackgroundWorker _splashScreenBackgroundWorker;
        /// <summary>
        /// Written on the worker thread in DoWork and read from other threads by HideSplashScreen
        /// and HandlePictureBoxDoubleClick.
        /// </summary>
        public static ccSplashScreen _splashScreen;
        /// <summary>
        /// Written by HideSplashScreen on the caller's thread and read by Load on the splash
        /// thread, so volatile keeps the write visible across threads.
        /// </summary>
        private static volatile bool _hideRequested;
        private readonly System.ComponentModel.IContainer components;
        private DropShadowLabel versionInfoLabel;
        private MultiTalentedPanel pnlBG;
        private Button sbnOK;
        private GlassyProgressBar progressBar;
        internal TableLayoutPanel tipPanel;
        private LinkLabel techSupportLink;
        private LinkLabel homePageLink;
        private TableLayoutPanel aboutBoxPanel;
        private PictureBox pictureBox1;
        private DropShadowLabel neatTipLabel;
        private Label footerLabel;
        internal NoScaleRichTextBox tipRichTextBox;
        private MultiTalentedPanel orangePanel;
        /// <summary>
        /// Paces the progress creep in the tick handler, which wraps it back to zero.
        /// </summary>
        private int _iTimerTickCounter;

        #endregion

        #region AutoFormatting Stuff
        protected override void Dispose(bool disposing)
        {
            // components is assigned only after InitializeComponent in the constructor, so the
            // null check covers disposal before that point.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// The tip panel and the about panel both sit inside orangePanel over the same area, and
        /// the constructor shows only one of them. Most fonts use pixel units, so DPI scaling does
        /// not resize that text.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBG = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.orangePanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tipPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tipRichTextBox = new ccSplashScreen.NoScaleRichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.neatTipLabel = new MiraTro.Components.Controls.DropShadowLabel();
            this.aboutBoxPanel = new System.Windows.Forms.TableLayoutPanel();
            this.homePageLink = new System.Windows.Forms.LinkLabel();
            this.sbnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.techSupportLink = new System.Windows.Forms.LinkLabel();
            this.footerLabel = new System.Windows.Forms.Label();
            this.progressBar = new MiraTro.Components.Controls.GlassyProgressBar();
            this.versionInfoLabel = new MiraTro.Components.Controls.DropShadowLabel();
            this.pnlBG.SuspendLayout();
            this.orangePanel.SuspendLayout();
            this.tipPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.aboutBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBG
            // 
            this.pnlBG.AutoSize = true;
            this.pnlBG.BackColor = System.Drawing.Color.Transparent;
            this.pnlBG.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlBG.BorderWidth = 1;
            this.pnlBG.Controls.Add(this.orangePanel);
            this.pnlBG.Controls.Add(this.progressBar);
            this.pnlBG.Controls.Add(this.versionInfoLabel);
            this.pnlBG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBG.GradientAngle = 0;
            this.pnlBG.GradientColor = System.Drawing.Color.Empty;
            this.pnlBG.Location = new System.Drawing.Point(0, 0);
            this.pnlBG.Name = "pnlBG";
            this.pnlBG.ShadowColor = System.Drawing.Color.Empty;
            this.pnlBG.ShadowCornerRadius = 2;
            this.pnlBG.ShadowDepth = 0;
            this.pnlBG.ShadowOffset = 5;
            this.pnlBG.Size = new System.Drawing.Size(601, 443);
            this.pnlBG.TabIndex = 0;
            this.pnlBG.Click += new System.EventHandler(this.HandleBackgroundPanelClick);
            // 
            // orangePanel
            // 
            this.orangePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.orangePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.orangePanel.BorderColor = System.Drawing.Color.Empty;
            this.orangePanel.BorderWidth = 1;
            this.orangePanel.Controls.Add(this.tipPanel);
            this.orangePanel.Controls.Add(this.aboutBoxPanel);
            this.orangePanel.Controls.Add(this.footerLabel);
            this.orangePanel.GradientAngle = 90;
            this.orangePanel.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(81)))), ((int)(((byte)(0)))));
            this.orangePanel.Location = new System.Drawing.Point(1, 261);
            this.orangePanel.Name = "orangePanel";
            this.orangePanel.ShadowColor = System.Drawing.Color.Empty;
            this.orangePanel.ShadowCornerRadius = 2;
            this.orangePanel.ShadowDepth = 0;
            this.orangePanel.ShadowOffset = 5;
            this.orangePanel.Size = new System.Drawing.Size(599, 181);
            this.orangePanel.TabIndex = 0;
            this.orangePanel.UseGradient = true;
            // 
            // tipPanel
            // 
            this.tipPanel.BackColor = System.Drawing.Color.Transparent;
            this.tipPanel.ColumnCount = 2;
            this.tipPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tipPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tipPanel.Controls.Add(this.tipRichTextBox, 1, 1);
            this.tipPanel.Controls.Add(this.pictureBox1, 0, 0);
            this.tipPanel.Controls.Add(this.neatTipLabel, 1, 0);
            this.tipPanel.Location = new System.Drawing.Point(72, 15);
            this.tipPanel.Name = "tipPanel";
            this.tipPanel.RowCount = 2;
            this.tipPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tipPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tipPanel.Size = new System.Drawing.Size(452, 128);
            this.tipPanel.TabIndex = 37;
            // 
            // tipRichTextBox
            // 
            this.tipRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tipRichTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tipRichTextBox.DetectUrls = false;
            this.tipRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tipRichTextBox.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tipRichTextBox.ForeColor = System.Drawing.Color.White;
            this.tipRichTextBox.Location = new System.Drawing.Point(41, 41);
            this.tipRichTextBox.Name = "tipRichTextBox";
            this.tipRichTextBox.ReadOnly = true;
            this.tipRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tipRichTextBox.Size = new System.Drawing.Size(408, 84);
            this.tipRichTextBox.TabIndex = 36;
            this.tipRichTextBox.Text = "Tips go here.";
            this.tipRichTextBox.Enter += new System.EventHandler(this.HandleRichTextBoxEnter);
            //
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Properties.Resources.InfoIcon;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // neatTipLabel
            // 
            this.neatTipLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.neatTipLabel.AutoSize = true;
            this.neatTipLabel.DropShadowEnabled = true;
            this.neatTipLabel.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.neatTipLabel.ForeColor = System.Drawing.Color.White;
            this.neatTipLabel.Location = new System.Drawing.Point(41, 7);
            this.neatTipLabel.Name = "neatTipLabel";
            this.neatTipLabel.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.neatTipLabel.ShadowOffset = 2;
            this.neatTipLabel.Size = new System.Drawing.Size(96, 24);
            this.neatTipLabel.TabIndex = 37;
            this.neatTipLabel.Text = "Neat Tip:";
            // 
            // aboutBoxPanel
            // 
            this.aboutBoxPanel.BackColor = System.Drawing.Color.Transparent;
            this.aboutBoxPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aboutBoxPanel.Controls.Add(this.homePageLink, 0, 0);
            this.aboutBoxPanel.Controls.Add(this.sbnOK, 0, 2);
            this.aboutBoxPanel.Controls.Add(this.techSupportLink, 0, 1);
            this.aboutBoxPanel.Location = new System.Drawing.Point(11, 24);
            this.aboutBoxPanel.Name = "aboutBoxPanel";
            this.aboutBoxPanel.RowCount = 3;
            this.aboutBoxPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.aboutBoxPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aboutBoxPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.aboutBoxPanel.Size = new System.Drawing.Size(577, 133);
            this.aboutBoxPanel.TabIndex = 38;
            this.aboutBoxPanel.Visible = false;
            // 
            // homePageLink
            // 
            this.homePageLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.homePageLink.LinkColor = System.Drawing.Color.White;
            this.homePageLink.Location = new System.Drawing.Point(3, 0);
            this.homePageLink.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.homePageLink.Name = "homePageLink";
            this.homePageLink.Size = new System.Drawing.Size(571, 20);
            this.homePageLink.TabIndex = 25;
            this.homePageLink.TabStop = true;
            this.homePageLink.Text = "Example Vendor Home Page";
            this.homePageLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.homePageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleHomePageLinkClicked);
            // 
            // sbnOK
            // 
            this.sbnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbnOK.Location = new System.Drawing.Point(519, 107);
            this.sbnOK.Name = "sbnOK";
            this.sbnOK.Size = new System.Drawing.Size(55, 23);
            this.sbnOK.TabIndex = 24;
            this.sbnOK.Text = "Close";
            this.sbnOK.Visible = false;
            this.sbnOK.Click += new System.EventHandler(this.HandleOkButtonClick);
            // 
            // techSupportLink
            // 
            this.techSupportLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.techSupportLink.LinkColor = System.Drawing.Color.White;
            this.techSupportLink.Location = new System.Drawing.Point(3, 25);
            this.techSupportLink.Name = "techSupportLink";
            this.techSupportLink.Size = new System.Drawing.Size(571, 20);
            this.techSupportLink.TabIndex = 26;
            this.techSupportLink.TabStop = true;
            this.techSupportLink.Text = "Example Vendor Support";
            this.techSupportLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.techSupportLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleTechSupportLinkClicked);
            // 
            // footerLabel
            // 
            this.footerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.footerLabel.AutoSize = true;
            this.footerLabel.BackColor = System.Drawing.Color.Transparent;
            this.footerLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.footerLabel.ForeColor = System.Drawing.Color.White;
            this.footerLabel.Location = new System.Drawing.Point(4, 161);
            this.footerLabel.Name = "footerLabel";
            this.footerLabel.Size = new System.Drawing.Size(593, 13);
            this.footerLabel.TabIndex = 38;
            this.footerLabel.Text = "Copyright 2011 Example Vendor, Inc. All rights reserved. Protected by U.S. Pate" +
                "nt 7,069,240. Additional patents pending.";
            this.footerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(28, 199);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(536, 25);
            this.progressBar.SmoothAnimation = true;
            this.progressBar.TabIndex = 36;
            this.progressBar.Value = 10;
            // 
            // versionInfoLabel
            // 
            this.versionInfoLabel.AutoSize = true;
            this.versionInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionInfoLabel.Font = new System.Drawing.Font("Arial", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.versionInfoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.versionInfoLabel.Location = new System.Drawing.Point(27, 104);
            this.versionInfoLabel.Margin = new System.Windows.Forms.Padding(3, 0, 15, 0);
            this.versionInfoLabel.Name = "versionInfoLabel";
            this.versionInfoLabel.ShadowColor = System.Drawing.Color.Silver;
            this.versionInfoLabel.ShadowOffset = 1;
            this.versionInfoLabel.Size = new System.Drawing.Size(105, 30);
            this.versionInfoLabel.TabIndex = 8;
            this.versionInfoLabel.Text = "Version";
            this.versionInfoLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ccSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Properties.Resources.SplashScreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(601, 443);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBG);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccSplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.HandleSplashScreenLoad);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleSplashScreenKeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleFormKeyDown);
            this.pnlBG.ResumeLayout(false);
            this.pnlBG.PerformLayout();
            this.orangePanel.ResumeLayout(false);
            this.orangePanel.PerformLayout();
            this.tipPanel.ResumeLayout(false);
            this.tipPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.aboutBoxPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
        #region Construction

        internal ccSplashScreen(bool isSplashScreen)
        {
            _isSplashScreen = isSplashScreen;
            // Must run first, because the mode-specific code below touches the controls it
            // creates.
            InitializeComponent();
            // The timer is owned by components, so Dispose also disposes the timer.
            components = new System.ComponentModel.Container();
            _fadeInTimer = new System.Windows.Forms.Timer(components);
            _fadeInTimer.Tick += new EventHandler(FadeInFormAndUpdateProgressBar);
            _fadeInTimer.Interval = TIMER_INTERVAL;
            Text = Application.ProductName;

            if (_isSplashScreen)
            {
                progressBar.Visible = true;
                versionInfoLabel.Click += HandleVersionInfoLabelClick;
                // The label starts with the short version, and a click switches it to the full
                // one.
                versionInfoLabel.Text = GetVersionInformation(false);

                pnlBG.DoubleClick += HandlePictureBoxDoubleClick;
                Click += new EventHandler(HandleSplashScreenClick);

                // Starts fully transparent so the tick handler fades it in from zero.
                Opacity = 0;
                GetVersionInformation(false);

                IRotatingTipManager rotatingTipManager = new RotatingTipManager();
                aboutBoxPanel.Visible = false;
                tipPanel.Visible = true;
                try
                {
                    // If the tip manager throws, a fixed RTF tip is shown instead, so startup is
                    // never held up by tips.
                    tipRichTextBox.Rtf = rotatingTipManager.GetRtfTip();
                }
                catch

                {
                    tipRichTextBox.Rtf = "{\\rtf1 Organize your paper, simplify your life. }";
                }

                // A Windows Forms timer ticks through the message loop of the thread that created
                // it, so ticks begin only once Application.Run pumps messages on the worker
                // thread.
                _fadeInTimer.Start();
            }
            else
            {
                progressBar.Visible = false;
                tipRichTextBox.Visible = false;
                aboutBoxPanel.Visible = true;
                tipPanel.Visible = false;

                // The full version is shown at once here, and a double-click opens
                // ccVersionDialog.
                versionInfoLabel.Text = GetVersionInformation(true);
                versionInfoLabel.DoubleClick += HandleVersionInfoLabelDoubleClick;
                sbnOK.Visible = true;
                // In about mode the constructor blocks here until the dialog closes.
                ShowDialog();
            }
        }

        private void HandleSplashScreenClick(object sender, EventArgs e)
        {
            ShowNeatris();
        }

        private void HandleSplashScreenLoad(object sender, EventArgs e)
        {
            if (_fadeInTimer.Enabled)
                sbnOK.Focus();

            // HideSplashScreen cannot post a close before the window handle exists, so in that
            // case it only sets the flag, and the form closes itself here once it loads.
            if (_isSplashScreen && _hideRequested)
            {
                _fadeInTimer.Stop();
                Close();
            }

            Text = Application.ProductName;
        }

        #endregion

        #region Event Handlers

        public static void ShowSplashScreen()
        {
            // Each call creates a new worker, and a non-null worker is what HideSplashScreen and
            // the double-click handler take as proof that the splash was started.
            _splashScreenBackgroundWorker = new BackgroundWorker();
            _splashScreenBackgroundWorker.DoWork += HandleBackgroundWorkerDoWork;
            _splashScreenBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The splash is built and run on the worker thread with its own message loop. That keeps
        /// it painting and animating while the main thread starts up.
        /// </summary>
        private static void HandleBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            com.elmeren.utilities.ccThreadManager.NameMyThread("SplashScreen");
            // Built on the worker thread, so its handle and timer belong to that thread, and any
            // later access has to be marshalled there.
            _splashScreen = new ccSplashScreen(true);
            try
            {
                // Returns when the form closes, which ends the worker's DoWork.
                Application.Run(_splashScreen);
            }
            catch
            {
                // HideSplashScreen may get called before the splash screen
                // has loaded all the way.
            }
        }
        /// <summary>
        /// This does nothing unless ShowSplashScreen has already run.
        /// </summary>
        public static void HideSplashScreen()
        {
            if (_splashScreenBackgroundWorker != null)
            {
                _hideRequested = true;
                // A local copy keeps the same instance between the null check and the posted call.
                ccSplashScreen splash = _splashScreen;
                // For example, a hide before the handle exists skips this branch, leaving only the
                // flag for Load. A hide after it posts the close.
                if (splash != null && splash.IsHandleCreated)
                    splash.BeginInvoke(new MethodInvoker(delegate { _fadeInTimer.Stop(); splash.Close(); }));
            }
        }

        private static String GetVersionInformation(bool showFullVersionNumber)
        {
            String versionNumber;
            if (showFullVersionNumber)
            {
                // This gives, for example, "Version X (Y)", where X is the display version and Y
                // the full static version.
                versionNumber = String.Format("{0} ({1})", ccUserRules.getDisplayVersion(), ccUserRules.getFullStaticVersion());
            }
            else
            {
                versionNumber = ccUserRules.getDisplayVersion();
            }
            return "Version " + versionNumber;
        }

        /// <summary>
        /// This hides the splash without closing it. Its message loop keeps running until
        /// HideSplashScreen.
        /// </summary>
        private static void HandlePictureBoxDoubleClick(object sender, EventArgs e)
        {
            // Stopping the timer halts both the fade and the progress updates while the form is
            // hidden.
            if (_splashScreenBackgroundWorker != null)
            {
                _fadeInTimer.Stop();
                _splashScreen.Hide();
            }
        }

        /// <summary>
        /// Runs on the splash thread on each tick. For example, at tick 5 with Value 30,
        /// NextProgressValue 40 and CurrentProgressValue 35, the creep gives 31 and the real update
        /// then jumps to 35.
        /// </summary>
        private void FadeInFormAndUpdateProgressBar(object sender, EventArgs e)
        {
            _iTimerTickCounter++;
            // Every 5th tick the bar creeps one step toward NextProgressValue, so it keeps moving
            // between real progress reports. It never goes past that value.
            if (_iTimerTickCounter % 5 == 0)
                FakeUpdateProgressBar();

            // The counter wraps at 48 so it stays small. Creep steps fall at counts 5, 10 … 45,
            // then counting restarts from 0.
            if (_iTimerTickCounter == 48)
                _iTimerTickCounter = 0;

            // Real progress only ever moves the bar forward. A lower CurrentProgressValue never
            // pulls it back.
            RealUpdateProgressBar();

            // Once the form is opaque this stops changing, but the timer keeps running to drive
            // the progress bar.
            if (Opacity < 1)
                Opacity += OpacityIncrement;

        }
        #endregion


        private void HandleFormKeyDown(object sender, KeyEventArgs e)
        {
            // The flag stays armed only while Ctrl and Alt are held down. Any key release clears
            // it.
            _showNeatris = (e.Control && e.Alt);
        }


        internal class NoScaleRichTextBox : RichTextBox
        {
            private const float FONT_SIZE = 14f;
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    // 0x20 is the Win32 WS_EX_TRANSPARENT extended style. Together with the empty
                    // OnPaintBackground, it lets the orange gradient show through behind the tip
                    // text.
                    cp.ExStyle |= 0x20;
                    return cp;
                }
            }

            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                // Avoid painting.
            }

            /// <summary>
            /// base is not called, so FontChanged subscribers never see a change. The tip always
            /// stays at FONT_SIZE pixels, whatever font the RTF or scaling tries to apply.
            /// </summary>
            protected override void OnFontChanged(EventArgs e)
            {
                // Do not allow changes. Setting the same font again would raise this event again
                // where the Font setter compares fonts by reference (Windows Forms on Mono).
                Font fixedFont = new Font("Arial", FONT_SIZE, GraphicsUnit.Pixel);
                // Setting Font raises this handler again, and the second pass finds the fonts
                // equal and stops. For example, an RTF font of 20px is replaced by 14px Arial, and
                // the re-entry then leaves it alone.
                if (!fixedFont.Equals(Font))
                    Font = fixedFont;
            }

            /// <summary>
            /// Resets to the fixed tip font instead of the inherited one.
            /// </summary>
            public override void ResetFont()
            {
                Font = new Font("Arial", FONT_SIZE, GraphicsUnit.Pixel);
            }

        }

        private void HandleVersionInfoLabelClick(object sender, EventArgs e)
        {
            versionInfoLabel.Text = GetVersionInformation(true);
        }

        private void HandleOkButtonClick(object sender, EventArgs e)
        {
            // In about mode, Close ends the modal loop started in the constructor, so the
            // constructor can return.
            Close();
            Dispose();
        }

        private static void HandleVersionInfoLabelDoubleClick(object sender, EventArgs e)
        {
            // Opens a nested modal dialog and blocks until it closes.
            ccVersionDialog versionDialog = new ccVersionDialog();
            versionDialog.ShowDialog();
        }

        private void FakeUpdateProgressBar()
        {

            // The creep is bounded: with Value 40 and NextProgressValue 40, nothing changes until
            // startup reports a higher target.
            if (progressBar.Value < AppStartupStatus.NextProgressValue)
                progressBar.Value++;
        }

        private void RealUpdateProgressBar()
        {
            // Read once into a local, so the comparison and the assignment use the same value.
            int currentRealValue = AppStartupStatus.CurrentProgressValue;
            if (progressBar.Value < currentRealValue)
            {
                progressBar.Value = currentRealValue;
            }
        }

        /// <summary>
        /// Moving focus off the read-only tip box keeps it from taking input focus.
        /// </summary>
        private void HandleRichTextBoxEnter(object sender, EventArgs e)
        {
            progressBar.Focus();
        }

        private void HandleHomePageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the address to the shell, which opens it in the default browser.
            Process.Start("http://www.vendor.example");
        }

        private void HandleTechSupportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example/support");
        }

        private void HandleBackgroundPanelClick(object sender, EventArgs e)
        {
            ShowNeatris();
        }

        /// <summary>
        /// Both conditions must hold: the form is in about mode and Ctrl and Alt are held down.
        /// </summary>
        private void ShowNeatris()
        {
            // The LayoutForm only opens in about mode, never on the startup splash.
            if (!_isSplashScreen && _showNeatris)
            {
                // Opened modally with this form as owner, so the about box waits until it closes.
                LayoutForm neatris = new LayoutForm();
                neatris.ShowDialog(this);
            }
        }

        private void HandleSplashScreenKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key disarms the flag, even while Ctrl and Alt are still down.
            _showNeatris = false;
        }
    }
}
