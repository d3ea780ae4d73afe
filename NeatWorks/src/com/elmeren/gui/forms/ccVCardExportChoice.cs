using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// Asks whether several contacts are exported to one vCard file or to one file each.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccVCardExportChoice : BaseNeatForm
	{
		private Label lblQuestion;
		private RadioButton rbSingleFile;
		private RadioButton rbFilePerContact;
		private StandardButton btnOK;
		private StandardButton btnCancel;

		public ccVCardExportChoice()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True for one file holding every contact.
		/// </summary>
		public bool SingleFile
		{
			get { return rbSingleFile.Checked; }
		}

		#region Designer Code

		private void InitializeComponent()
		{
			this.lblQuestion = new System.Windows.Forms.Label();
			this.rbSingleFile = new System.Windows.Forms.RadioButton();
			this.rbFilePerContact = new System.Windows.Forms.RadioButton();
			this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.AutoSize = true;
			this.lblQuestion.Location = new System.Drawing.Point(12, 12);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Text = "How do you want the selected contacts exported?";
			// 
			// rbSingleFile
			// 
			this.rbSingleFile.AutoSize = true;
			this.rbSingleFile.Checked = true;
			this.rbSingleFile.Location = new System.Drawing.Point(20, 38);
			this.rbSingleFile.Name = "rbSingleFile";
			this.rbSingleFile.TabIndex = 0;
			this.rbSingleFile.TabStop = true;
			this.rbSingleFile.Text = "All contacts in &one vCard file";
			// 
			// rbFilePerContact
			// 
			this.rbFilePerContact.AutoSize = true;
			this.rbFilePerContact.Location = new System.Drawing.Point(20, 62);
			this.rbFilePerContact.Name = "rbFilePerContact";
			this.rbFilePerContact.TabIndex = 1;
			this.rbFilePerContact.Text = "One vCard file for &each contact";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(150, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			// 
			// ccVCardExportChoice
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 132);
			this.Controls.Add(this.lblQuestion);
			this.Controls.Add(this.rbSingleFile);
			this.Controls.Add(this.rbFilePerContact);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccVCardExportChoice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Contacts To vCard";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
