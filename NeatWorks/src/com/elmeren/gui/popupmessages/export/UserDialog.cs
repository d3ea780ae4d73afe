/*
 * A fixed message dialog that derived prompts fill in through SetFormElements: caption, message,
 * up to three button texts and the form size. Each button carries its own DialogResult, so a click
 * closes the modal dialog with OK, Ignore or Cancel without any handler.
 */
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.popupmessages.export
{
	/// <summary>
	/// Base of the export prompts: a message and up to three buttons answering OK, Ignore and
	/// Cancel. A button given no text is hidden.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Form")]
	internal class UserDialog : BaseNeatForm
	{
		protected Label lblMessage;
		protected StandardButton btnOK;
		protected StandardButton btnIgnore;
		protected StandardButton btnCancel;

		public UserDialog()
		{
			InitializeComponent();
		}

		protected void SetFormElements(string sFormCaption, string sMessage, string sOKText, string sIgnoreText, string sCancelText, Size oFormSize)
		{
			Text = sFormCaption;
			lblMessage.Text = sMessage;
			btnOK.Text = sOKText;
			btnIgnore.Text = sIgnoreText;
			btnCancel.Text = sCancelText;
			btnOK.Visible = !string.IsNullOrEmpty(sOKText);
			btnIgnore.Visible = !string.IsNullOrEmpty(sIgnoreText);
			btnCancel.Visible = !string.IsNullOrEmpty(sCancelText);
			// Set last; the buttons are anchored to the bottom, so they keep their distance from
			// the bottom edge as the form takes this size.
			Size = oFormSize;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnIgnore = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 1;
			// 
			// btnIgnore
			// 
			this.btnIgnore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.btnIgnore.Name = "btnIgnore";
			this.btnIgnore.Size = new System.Drawing.Size(92, 24);
			this.btnIgnore.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 3;
			// 
			// UserDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnIgnore);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
