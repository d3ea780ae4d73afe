/*
 * Builds a read-only text summary of a destination map when the dialog is constructed, and the
 * Close button's DialogResult ends the dialog.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.popupmessages.export
{
	/// <summary>
	/// Lists the mapped fields of an Excel Map: key = DocumentType (receipt, expense report, user
	/// profile), value = the entries of that type, one line each.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccMapSummaryDialog : BaseNeatForm
	{
		private TextBox txtSummary;
		private StandardButton btnClose;

		public ccMapSummaryDialog(Hashtable htDestinationMap)
		{
			InitializeComponent();

			System.Text.StringBuilder oText = new System.Text.StringBuilder();
			DocumentType[] aeTypes = { DocumentType.iRECEIPT, DocumentType.iEXPENSE_REPORT, DocumentType.iUSER_PROFILE };
			// Headings pair with aeTypes by index; the middle one is the container name from
			// ccObjectManager.
			string[] asHeadings = { "Receipt", ccObjectManager.getContainerName(), "User Profile" };
			for (int i = 0; i < aeTypes.Length; i++)
			{
				// A missing key, or a value that isn't an ArrayList, gives null and skips that
				// type; an empty list still prints its heading and a blank line.
				ArrayList aoEntries = htDestinationMap[aeTypes[i]] as ArrayList;
				if (aoEntries == null)
				{
					continue;
				}
				oText.AppendLine(asHeadings[i] + " fields:");
				foreach (object oEntry in aoEntries)
				{
					oText.AppendLine("    " + oEntry);
				}
				oText.AppendLine();
			}
			// The text stays empty only when all three types were skipped.
			txtSummary.Text = oText.Length == 0 ? "No fields are mapped." : oText.ToString();
		}

		#region Designer Code

		private void InitializeComponent()
		{
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.btnClose = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// txtSummary
			// 
			this.txtSummary.Location = new System.Drawing.Point(12, 12);
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.ReadOnly = true;
			this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSummary.Size = new System.Drawing.Size(380, 300);
			this.txtSummary.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(312, 322);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			// 
			// ccMapSummaryDialog
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(404, 358);
			this.Controls.Add(this.txtSummary);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccMapSummaryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mapping Summary";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
