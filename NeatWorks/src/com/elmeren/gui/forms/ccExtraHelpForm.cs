/*
 * Shows a fixed-size dialog with a bold heading, a wrapped message and an optional link, then
 * resizes itself to fit what it shows. The constructor fills the designer-built controls, then
 * stacks the link and the OK button under the message, hiding the link when none is given. As a
 * result the window's height follows the message length. Clicking the link passes its text to
 * Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// A small help window: a title, a message and, when one is given, a link to more help.
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccExtraHelpForm : BaseNeatForm
    {
        private readonly System.ComponentModel.Container components = null;

        private Label lblTitle;
        private Label lblMessage;
        private LinkLabel llbMoreHelp;
        private StandardButton btnClose;

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="sTitle">Shown as the caption and the heading</param>
        /// <param name="sMessage">The help text</param>
        /// <param name="sLink">A web address for more help; empty for none</param>
        public ccExtraHelpForm(string sTitle, string sMessage, string sLink)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Text = sTitle;
            lblTitle.Text = sTitle;
            lblMessage.Text = sMessage;
            // A null or empty link hides the link label; the layout below then skips it.
            // lblMessage.Bottom already reflects AutoSize with the 400-pixel MaximumSize, so long
            // text wraps and pushes everything down.
            llbMoreHelp.Visible = !String.IsNullOrEmpty(sLink);
            llbMoreHelp.Text = sLink;
            llbMoreHelp.Top = lblMessage.Bottom + 12;
            // For example, with no link and a message ending at 55, the button top is 71, its
            // bottom is 97 (26 high), and the client height becomes 109.
            btnClose.Top = (llbMoreHelp.Visible ? llbMoreHelp.Bottom : lblMessage.Bottom) + 16;
            ClientSize = new System.Drawing.Size(ClientSize.Width, btnClose.Bottom + 12);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.llbMoreHelp = new System.Windows.Forms.LinkLabel();
            this.btnClose = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblTitle.Location = new System.Drawing.Point(14, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(40, 16);
            this.lblTitle.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(14, 42);
            this.lblMessage.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 13);
            this.lblMessage.TabIndex = 1;
            // 
            // llbMoreHelp
            // 
            this.llbMoreHelp.AutoSize = true;
            this.llbMoreHelp.Location = new System.Drawing.Point(14, 70);
            this.llbMoreHelp.Name = "llbMoreHelp";
            this.llbMoreHelp.Size = new System.Drawing.Size(60, 13);
            this.llbMoreHelp.TabIndex = 2;
            this.llbMoreHelp.TabStop = true;
            this.llbMoreHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbMoreHelp_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(341, 96);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "OK";
            // 
            // ccExtraHelpForm
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(430, 134);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.llbMoreHelp);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccExtraHelpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void llbMoreHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label is visible only when the link text is non-empty, so this handler only runs
            // with non-empty text.
            Process.Start(llbMoreHelp.Text);
        }
    }
}
