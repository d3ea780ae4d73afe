/*
 * Edits four Excel Map settings in a modal dialog. The constructor loads the passed values into
 * the controls, and after OK the caller reads them back through the getters. OK and Cancel both
 * close through their DialogResult, with no checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.utilities.export;

namespace com.elmeren.gui.popupmessages.export
{
	/// <summary>
	/// Edits an Excel Map's details: the first row receipts are written to, whether column headers
	/// are written, and the size and number per row of the images.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccMapDetailsDialog : BaseNeatForm
	{
		private Label lblStartingRow;
		private NumericUpDown nudStartingRow;
		private CheckBox chkIncludeColumnHeaders;
		private Label lblImageSize;
		private ComboBox cmbImageSize;
		private Label lblImagesPerRow;
		private NumericUpDown nudImagesPerRow;
		private StandardButton btnOK;
		private StandardButton btnCancel;

		public ccMapDetailsDialog(int iStartingRow, bool bIncludeColumnHeaders, ccExcelMap.enumImageSize eImageSize, int iImagesPerRow)
		{
			InitializeComponent();
			foreach (string sName in Enum.GetNames(typeof(ccExcelMap.enumImageSize)))
			{
				// LAST_ELEMENT is left out, so the list holds the names in enum order. An item's
				// index then matches the enum value, which both the selection below and
				// getImageSize rely on, provided the values run from zero in declaration order.
				if (sName != ccExcelMap.enumImageSize.LAST_ELEMENT.ToString())
				{
					cmbImageSize.Items.Add(sName);
				}
			}
			// Clamped because NumericUpDown throws for a value outside its range; e.g. 0 becomes 2
			// and 70000 becomes 65536.
			nudStartingRow.Value = Math.Max(nudStartingRow.Minimum, Math.Min(nudStartingRow.Maximum, iStartingRow));
			chkIncludeColumnHeaders.Checked = bIncludeColumnHeaders;
			cmbImageSize.SelectedIndex = (int)eImageSize;
			nudImagesPerRow.Value = Math.Max(nudImagesPerRow.Minimum, Math.Min(nudImagesPerRow.Maximum, iImagesPerRow));
		}

		public string getStartingRow()
		{
			return ((int)nudStartingRow.Value).ToString();
		}

		public bool getIncludeColumnHeaders()
		{
			return chkIncludeColumnHeaders.Checked;
		}

		public int getImageSize()
		{
			return cmbImageSize.SelectedIndex;
		}

		public string getImagesPerRow()
		{
			return ((int)nudImagesPerRow.Value).ToString();
		}

		#region Designer Code

		private void InitializeComponent()
		{
			this.lblStartingRow = new System.Windows.Forms.Label();
			this.nudStartingRow = new System.Windows.Forms.NumericUpDown();
			this.chkIncludeColumnHeaders = new System.Windows.Forms.CheckBox();
			this.lblImageSize = new System.Windows.Forms.Label();
			this.cmbImageSize = new System.Windows.Forms.ComboBox();
			this.lblImagesPerRow = new System.Windows.Forms.Label();
			this.nudImagesPerRow = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// lblStartingRow
			// 
			this.lblStartingRow.AutoSize = true;
			this.lblStartingRow.Location = new System.Drawing.Point(12, 14);
			this.lblStartingRow.Name = "lblStartingRow";
			this.lblStartingRow.Text = "Starting Row:";
			// 
			// nudStartingRow
			// 
			this.nudStartingRow.Location = new System.Drawing.Point(130, 12);
			this.nudStartingRow.Minimum = new decimal(2);
			this.nudStartingRow.Maximum = new decimal(65536);
			this.nudStartingRow.Name = "nudStartingRow";
			this.nudStartingRow.Size = new System.Drawing.Size(80, 20);
			this.nudStartingRow.TabIndex = 0;
			// 
			// chkIncludeColumnHeaders
			// 
			this.chkIncludeColumnHeaders.AutoSize = true;
			this.chkIncludeColumnHeaders.Location = new System.Drawing.Point(12, 42);
			this.chkIncludeColumnHeaders.Name = "chkIncludeColumnHeaders";
			this.chkIncludeColumnHeaders.TabIndex = 1;
			this.chkIncludeColumnHeaders.Text = "Include column headers (in the row above the starting row)";
			// 
			// lblImageSize
			// 
			this.lblImageSize.AutoSize = true;
			this.lblImageSize.Location = new System.Drawing.Point(12, 74);
			this.lblImageSize.Name = "lblImageSize";
			this.lblImageSize.Text = "Image Size:";
			// 
			// cmbImageSize
			// 
			this.cmbImageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbImageSize.Location = new System.Drawing.Point(130, 71);
			this.cmbImageSize.Name = "cmbImageSize";
			this.cmbImageSize.Size = new System.Drawing.Size(120, 21);
			this.cmbImageSize.TabIndex = 2;
			// 
			// lblImagesPerRow
			// 
			this.lblImagesPerRow.AutoSize = true;
			this.lblImagesPerRow.Location = new System.Drawing.Point(12, 104);
			this.lblImagesPerRow.Name = "lblImagesPerRow";
			this.lblImagesPerRow.Text = "Images Per Row:";
			// 
			// nudImagesPerRow
			// 
			this.nudImagesPerRow.Location = new System.Drawing.Point(130, 101);
			this.nudImagesPerRow.Minimum = new decimal(1);
			this.nudImagesPerRow.Maximum = new decimal(10);
			this.nudImagesPerRow.Name = "nudImagesPerRow";
			this.nudImagesPerRow.Size = new System.Drawing.Size(80, 20);
			this.nudImagesPerRow.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(262, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			// 
			// ccMapDetailsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(356, 172);
			this.Controls.Add(this.lblStartingRow);
			this.Controls.Add(this.nudStartingRow);
			this.Controls.Add(this.chkIncludeColumnHeaders);
			this.Controls.Add(this.lblImageSize);
			this.Controls.Add(this.cmbImageSize);
			this.Controls.Add(this.lblImagesPerRow);
			this.Controls.Add(this.nudImagesPerRow);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccMapDetailsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Excel Map Details";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
