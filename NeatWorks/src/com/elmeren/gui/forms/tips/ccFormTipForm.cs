/*
 * Shows a stored form tip as a fixed, centered dialog with an OK button and a "Don't Show This Tip
 * Again" box. The constructor looks the tip up by form name through the tip manager and lays out
 * the label with the DPI helpers. It closes itself if the tip is missing or turned off.
 * showTheDialogIfNeeded shows the dialog only when displayMe is true. OK with the box checked
 * turns the tip off and saves it, while merely seeing the tip turns Display off in memory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.state;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms.tips
{
    [DesignerCategory("Form")]
    class ccFormTipForm : BaseNeatForm
	{
	    private Label lblTip;
        private readonly ccFormTip oFormTip;
        private StandardButton btnOK;
        private CheckBox chkDontShowMeAgainYo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ccFormTipForm(string sFormName)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

            this.Text = Application.ProductName + " Tip";
            try
            {
                // This lookup also records the tip as shown in this session, and a second lookup
                // in the same session returns it with Display forced to false.
                oFormTip = ccObjectManager.getFormTipManager().getFormTipByFormName(sFormName);
                if (oFormTip == null)
                {
                    Close();
                    return;
                }
                if (!oFormTip.Display)
                {
                    Close();
                    return;
                }
                String sTip = com.elmeren.utilities.ccTokenManager.DeTokenize(oFormTip.FormMessage);
                sTip = sTip.Replace("<br>", Environment.NewLine);
                lblTip.Text = sTip;
                
                ccDPIUtil.SetScalingIfNeeded(this);

                // The wrap width is the scaled form width less the label's left margin on both
                // sides, so the text wraps with equal margins.
                lblTip.MaximumSize = new Size(ccDPIUtil.getRelativeFontintValue(Width) - 2 * lblTip.Left, 0);

                ccDPIUtil.adjustWidthHeight(btnOK);
                // The check box is placed relative to the label with a gap of 10 scaled units, and
                // the OK button then takes the same Top so both sit on one row.
                ccDPIUtil.adjustTop(chkDontShowMeAgainYo, lblTip, ccDPIUtil.getRelativeFontintValue(10));
                btnOK.Top = chkDontShowMeAgainYo.Top;
                ccDPIUtil.adjustLeft(btnOK, lblTip, btnOK.Width * -1);
                
                ccDPIUtil.adjustFormWidthHeight(this, btnOK, btnOK);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form is still constructed, and displayMe decides
                // whether it appears.
                ccErrorLogger.logError("ccFormTipForm", "ccFormTipForm", ex);
            }
		}

        public bool displayMe()
        {
            // Returns false when no tip was found, so showTheDialogIfNeeded skips a missing tip.
            return (oFormTip == null)? false : oFormTip.Display;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblTip = new System.Windows.Forms.Label();
            this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.chkDontShowMeAgainYo = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTip.Location = new System.Drawing.Point(12, 12);
            this.lblTip.MaximumSize = new System.Drawing.Size(407, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 16);
            this.lblTip.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(338, 370);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkDontShowMeAgainYo
            // 
            this.chkDontShowMeAgainYo.Location = new System.Drawing.Point(14, 376);
            this.chkDontShowMeAgainYo.Name = "chkDontShowMeAgainYo";
            this.chkDontShowMeAgainYo.Size = new System.Drawing.Size(246, 28);
            this.chkDontShowMeAgainYo.TabIndex = 18;
            this.chkDontShowMeAgainYo.Text = "Don\'t Show This Tip Again";
            // 
            // ccFormTipForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(430, 414);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkDontShowMeAgainYo);
            this.Controls.Add(this.lblTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccFormTipForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The OK button has DialogResult Cancel, so the dialog closes after this handler,
                // and the tip is saved only when the box is checked.
                if(chkDontShowMeAgainYo.Checked && oFormTip != null)
                {
                    oFormTip.Display = false;
                    oFormTip.save();
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("ccFormTipForm", "btn_OK", ex);
            }
        }
        public void showTheDialogIfNeeded(Form oParent)
        {
            try
            {
                if (displayMe())
                {
                    if (oParent != null)
                        ShowDialog(oParent);
                    else
                    {
                        // With no parent, a hidden temporary form owns the dialog and is disposed
                        // once the dialog closes.
                        using (Form f = FormUtilities.GetInvisibleForm())
                        {
                            ShowDialog(f);
                        }
                    }
                    // Turning Display off after the dialog keeps this tip from showing again
                    // during the run; unless the box was checked, nothing here saves it.
                    oFormTip.Display = false;
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("ccFormTipForm", "btn_OK", ex);
            }
        }
	}
}
