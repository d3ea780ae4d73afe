/*
 * Shows a modal balloon-style tip window that points at a control. The tip is either a transient
 * one built from plain text or one backed by a stored ccFormTip. Each constructor runs
 * InitializeComponent, de-tokenizes the text and sizes the window through SetTipText. ShowTip then
 * records where the balloon should point relative to the target control, places and flips the
 * window in GetAdjustedAnchorAndLocation, and shows it as a dialog owned by the control's form.
 * The window closes itself on OK, on losing activation or on being hidden, and closing with "Don't
 * Show Me Again" checked turns the backing tip off and saves it.
 */
using System;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.utilities;
using System.Drawing;
using MiraTro.Components.Controls.Buttons;
using Rilling.Common.UI.Forms;
namespace com.elmeren.gui.forms.tips
{
    class ccBalloonTip : Rilling.Common.UI.Forms.BalloonWindow
    {
        private DevExpress.XtraEditors.CheckEdit ckeDontShowMeAgain;
        private Label lblTip;
        private StandardButton sbtnOK;
        private int iXOffset = 0; //the result of form.Left - control.Left
        private int iYOffset = 0; //the result of form.Top - control.Top
        /// <summary>
        /// Backing stored tip, null for transient tips. When set, its Display flag decides whether
        /// ShowTip shows anything, and closing can persist a don't-show choice to it.
        /// </summary>
        private readonly ccFormTip oTip = null;
        private void InitializeComponent()
        {
            this.ckeDontShowMeAgain = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ckeDontShowMeAgain.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ckeDontShowMeAgain
            // 
            this.ckeDontShowMeAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckeDontShowMeAgain.Location = new System.Drawing.Point(12, 82);
            this.ckeDontShowMeAgain.Name = "ckeDontShowMeAgain";
            this.ckeDontShowMeAgain.Properties.Caption = "Don\'t Show Me Again";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.ckeDontShowMeAgain.Properties)).Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.ckeDontShowMeAgain.Size = new System.Drawing.Size(147, 19);
            this.ckeDontShowMeAgain.TabIndex = 1;
            // 
            // sbtnOK
            // 
            this.sbtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnOK.Location = new System.Drawing.Point(217, 78);
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Size = new System.Drawing.Size(71, 23);
            this.sbtnOK.TabIndex = 2;
            this.sbtnOK.Text = "OK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(27, 50);
            this.lblTip.MaximumSize = new System.Drawing.Size(250, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 13);
            this.lblTip.TabIndex = 3;
            // 
            // ccBalloonTip
            // 
            this.AcceptButton = this.sbtnOK;
            this.AnchorOffset = 10;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnOK;
            this.ClientSize = new System.Drawing.Size(300, 113);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.ckeDontShowMeAgain);
            this.Controls.Add(this.sbtnOK);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ccBalloonTip";
            this.Shadow = false;
            this.ShowIcon = false;
            this.Deactivate += new System.EventHandler(this.ccBalloonTip_Deactivate);
            this.VisibleChanged += new System.EventHandler(this.ccBalloonTip_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(ccBalloonTip_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ckeDontShowMeAgain.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ccBalloonTip(string sTipText)
        {
            InitializeComponent();
            this.Text = Application.ProductName + " Tip";
            ckeDontShowMeAgain.Visible = false; //we are hiding this since we aren't allowing dont show me again from the transient tips since the transient ones can repeat
            SetTipText(com.elmeren.utilities.ccTokenManager.DeTokenize(sTipText));
        }
        public ccBalloonTip(ccFormTip oTip)
        {
            if (oTip == null)
            {
                throw new Exception("Cannot display Form Tip. Tip was null.");
            }
            InitializeComponent();
            this.oTip = oTip;
            // Stored messages use <br> for line breaks, which become newlines before DeTokenize
            // runs.
            SetTipText(com.elmeren.utilities.ccTokenManager.DeTokenize(oTip.FormMessage.Replace("<br>", "\n")));
        }
        public ccBalloonTip(ccFormTip oTip, string sTipOverride)
        {
            InitializeComponent();
            this.oTip = oTip;
            SetTipText(com.elmeren.utilities.ccTokenManager.DeTokenize(sTipOverride.Replace("<br>","\n")));
        }
        private void SetTipText(string sText)
        {
            lblTip.Text = sText;
            // The label auto-sizes up to 250 pixels wide and grows downward as the text wraps, so
            // the window height follows it: a one-line label 13 pixels high at Top 50 gives a
            // Height of 113.
            Height = lblTip.Top + lblTip.Height + 50; //leave room for controls. no concept of anchoring or dpi, so this is just a best guess.
        }
        private void ccBalloonTip_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // Hiding the window ends it, rather than leaving a hidden dialog open.
                this.Close();
            }
        }

        private void ccBalloonTip_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only tips with a backing ccFormTip can be turned off; the transient-text constructor
            // hides this box.
            if (this.ckeDontShowMeAgain.Checked && oTip != null)
            {
                oTip.Display = false;
                oTip.save();
            }
        }

        private void ccBalloonTip_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void ShowTip(Control parentControl)
        {
            if (oTip == null || oTip.Display)
            {
                Point pt = parentControl.PointToScreen(new Point(0, 0)); //determine screen point of the parent control
                // For a control whose screen origin is (100, 200) and whose size is 80 by 40, the
                // point becomes (140, 220).
                pt.X += parentControl.Width / 2; //center the x coordinates on the parent control
                pt.Y += parentControl.Height / 2; //center the y coordinates on the parent control
                ShowTip(pt, parentControl);
            }
        }
        public void ShowTip(Point pt, Control parentControl)
        {
            if (oTip == null || oTip.Display)
            {
                TargetControl = parentControl;
                Point ptController = TargetControl.PointToScreen(new Point(0, 0));
                // Offsets are kept relative to the control's screen origin; in the example above
                // they are 40 and 20, and GetAdjustedAnchorAndLocation adds them back to that
                // origin.
                iXOffset = pt.X - ptController.X;
                iYOffset = pt.Y - ptController.Y;
                GetAdjustedAnchorAndLocation(ptController);

                Form form = parentControl.FindForm();
                // ShowDialog blocks until the tip closes; only then is the owner, or the MDI
                // parent for manager screens, brought back to the front.
                ShowDialog(form);
                if (form is com.elmeren.utilities.interfaces.IManagerScreen)
                {
                    state.ccObjectManager.getMDI().BringToFront();
                }
                else
                {
                    form.BringToFront();
                }
            }
        }
        private void GetAdjustedAnchorAndLocation(Point pt)
        {
            pt.Y += iYOffset;
            Top = pt.Y;
            pt.X += iXOffset;
            Left = pt.X;

            //here we will make adjustments to force the windows on to the screen
            if (Height > SystemInformation.WorkingArea.Height - pt.Y)
            {
                
                // There is not enough room below the point in the primary display's working area,
                // so the balloon points from its bottom-left and the window moves up by its own
                // height.
                AnchorQuadrant = AnchorQuadrant.BottomLeft;
                Top -= Height;
            }
            if (Height > pt.Y)
            {
                // This check runs after the one above, so it decides the anchor when the window
                // fits neither below nor above the point.
                AnchorQuadrant = AnchorQuadrant.TopLeft;
            }

            if (Width > SystemInformation.WorkingArea.Width - pt.X)
            {
                // Too wide for the space to the right, so the window shifts left and the anchor
                // moves toward its right edge; with Width 300 and AnchorOffset 10, Left moves 280
                // pixels.
                Left -= (Width - (AnchorOffset * 2));
                AnchorOffset = Width - (AnchorOffset + AnchorMargin);
            }
            else
            {
                // In the normal case the window moves left by twice AnchorOffset, which is 20
                // pixels with the designer value of 10.
                Left -= (AnchorOffset * 2);
            }       
        }
    }
}
