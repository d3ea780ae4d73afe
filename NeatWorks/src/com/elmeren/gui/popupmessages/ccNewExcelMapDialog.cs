/*
 * Prompts for the name of a new Excel Map and keeps the dialog open until the name can be used.
 * The constructor prefills the name. The OK handler trims it and rejects an empty name or one that
 * a non-deleted map in the list already uses; only then does it close with OK, so the caller can
 * read the trimmed name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.utilities.export;

namespace com.elmeren.gui.popupmessages
{
	/// <summary>
	/// Asks the name of a new Excel Map; OK is accepted only for a name that no other map uses.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccNewExcelMapDialog : BaseNeatForm
	{
		private readonly ArrayList aoExcelMaps;
		private Label lblName;
		private TextBox txtName;
		private StandardButton btnOK;
		private StandardButton btnCancel;

		public ccNewExcelMapDialog(ArrayList aoExcelMaps, string sExcelMapGroupName)
		{
			InitializeComponent();
			// A null list is treated as empty, so any nonblank name passes.
			this.aoExcelMaps = aoExcelMaps ?? new ArrayList();
			txtName.Text = sExcelMapGroupName;
		}

		public string getNewExcelMapGroupName()
		{
			return txtName.Text.Trim();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string sName = getNewExcelMapGroupName();
			if (sName.Length == 0)
			{
				MessageBox.Show(this, "Please enter a name for the Excel Map.", "Excel Map Name Required");
				txtName.Focus();
				return;
			}
			foreach (ccExcelMap oMap in aoExcelMaps)
			{
				// The comparison ignores case in the current culture, so " budget " trims to
				// "budget" and clashes with "Budget"; names of deleted maps are free again.
				if (!oMap.Deleted && oMap.GroupName.Equals(sName, StringComparison.CurrentCultureIgnoreCase))
				{
					MessageBox.Show(this, "An Excel Map named '" + sName + "' already exists.  Please enter a different name.", "Excel Map Name In Use");
					txtName.Focus();
					return;
				}
			}
			// btnOK has no DialogResult of its own, so this is the only way the dialog ends with
			// OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		#region Designer Code

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(90, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Excel Map Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(110, 12);
			this.txtName.MaxLength = 60;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 20);
			this.txtName.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(166, 46);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(250, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			// 
			// ccNewExcelMapDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 82);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccNewExcelMapDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Excel Map";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
