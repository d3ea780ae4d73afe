using System;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms.quickbooks
{
	/// <summary>
	/// Tells the user what to check when the QuickBooks company file could not be opened.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccQBConnectionHelpForm : BaseNeatForm
	{
		private Label lblHelp;
		private StandardButton btnOK;

		public ccQBConnectionHelpForm()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Designer-generated code

		private void InitializeComponent()
		{
			this.lblHelp = new System.Windows.Forms.Label();
			this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// lblHelp
			// 
			this.lblHelp.Location = new System.Drawing.Point(12, 12);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(376, 150);
			this.lblHelp.TabIndex = 0;
			this.lblHelp.Text = "The QuickBooks company file could not be opened.\r\n\r\n" +
				"1. Make sure QuickBooks is installed and that you can open the company file in it.\r\n" +
				"2. Open the company file in QuickBooks, logged in as the administrator, and try the export again.\r\n" +
				"3. When QuickBooks asks whether this application may read and modify the company file, allow it.\r\n" +
				"4. If the file is open in QuickBooks on another computer, close it there first.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(308, 170);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ccQBConnectionHelpForm
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(400, 206);
			this.Controls.Add(this.lblHelp);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccQBConnectionHelpForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connecting To QuickBooks";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
