/*
 * Shows a one-line summary of a document selection: how many documents there are, in how many
 * distinct folders, and for expense reports their total amount. Setting either the container type
 * or the document list rebuilds the text at once, so the two can be set in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls
{
	/// <summary>
	/// Summary description for ccSelectionSummary.
	/// </summary>
	internal class ccSelectionSummary : UserControl
	{
		private enumObjectTypes eContainerObjectType = enumObjectTypes.NOTHING;
		private List<acDocument> lstDocuments = new List<acDocument>();

		public enumObjectTypes ContainerObjectType
		{
			set
			{
				this.eContainerObjectType = value;

				this.GenerateSummary(this.lstDocuments);
			}
		}

		public List<acDocument> SelectedDocuments
		{
			set
			{
				// The list must not be null; an empty list gives zero counts with plural nouns.
				this.lstDocuments = value;

				this.GenerateSummary(this.lstDocuments);
			}
		}

		private void GenerateSummary(List<acDocument> lstDocuments)
		{
			this.lblSummaryLine1.Text = "";

			int iDocCount = lstDocuments.Count;
			decimal docTotal = 0.00m;
			List<ccID> aFolders = new List<ccID>();

			foreach (acDocument oDoc in lstDocuments)
			{
				// Folders are counted by distinct ContainerID, using the ID type's equality.
				if (!aFolders.Contains(oDoc.ContainerID))
					aFolders.Add(oDoc.ContainerID);

				// Only expense report documents are totalled, and each one's line item is expected
				// to be a receipt line item.
				if (this.eContainerObjectType.Equals(enumObjectTypes.ExpenseReport))
					docTotal += (oDoc.getLineItem() as ccElRecLineItem).TotalAmount;
			}

			int iFolderCount = aFolders.Count;
			String sDocType = "";
			String sFolderType = "";
			String sDocTotals = "";

			switch (this.eContainerObjectType)
			{
				case enumObjectTypes.ExpenseReport:
					sDocType = "Receipt";

					sDocTotals = " with a total value of " + String.Format("{0:c}", docTotal);
					break;

				case enumObjectTypes.Contact:
					sDocType = "Contact";
					break;

				case enumObjectTypes.DigitalDocContainer:
					sDocType = "Document";
					break;
			}

			// Any count other than 1, including 0, takes the plural: 3 receipts in 2 folders
			// totalling 45.50 read "3 Receipts in 2 Folders with a total value of" followed by
			// 45.50 in the current culture's currency format.
			if (iDocCount != 1) sDocType += "s";

			sFolderType = "Folder";

			if (iFolderCount != 1) sFolderType += "s";

			lblSummaryLine1.Text = iDocCount + " " + sDocType + " in " + iFolderCount + " " + sFolderType + sDocTotals;
		}

		public ccSelectionSummary()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// prime the summary labels
			this.lblSummaryLine1.Text = "";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbxSummary = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblSummaryLine1 = new System.Windows.Forms.Label();
			this.gbxSummary.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxSummary
			// 
			this.gbxSummary.AutoSize = true;
			this.gbxSummary.Controls.Add(this.tableLayoutPanel1);
			this.gbxSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.gbxSummary.Location = new System.Drawing.Point(18, 12);
			this.gbxSummary.Margin = new System.Windows.Forms.Padding(2);
			this.gbxSummary.Name = "gbxSummary";
			this.gbxSummary.Padding = new System.Windows.Forms.Padding(2);
			this.gbxSummary.Size = new System.Drawing.Size(254, 63);
			this.gbxSummary.TabIndex = 0;
			this.gbxSummary.TabStop = false;
			this.gbxSummary.Text = "Selection Summary";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.lblSummaryLine1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 15);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 46);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// lblSummaryLine1
			// 
			this.lblSummaryLine1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSummaryLine1.AutoSize = true;
			this.lblSummaryLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.lblSummaryLine1.Location = new System.Drawing.Point(10, 16);
			this.lblSummaryLine1.Margin = new System.Windows.Forms.Padding(10, 1, 10, 1);
			this.lblSummaryLine1.Name = "lblSummaryLine1";
			this.lblSummaryLine1.Size = new System.Drawing.Size(230, 13);
			this.lblSummaryLine1.TabIndex = 0;
			this.lblSummaryLine1.Text = "Line 1";
			// 
			// ccSelectionSummary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.gbxSummary);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ccSelectionSummary";
			this.Padding = new System.Windows.Forms.Padding(18, 12, 18, 12);
			this.Size = new System.Drawing.Size(290, 87);
			this.gbxSummary.ResumeLayout(false);
			this.gbxSummary.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbxSummary;
		private System.Windows.Forms.Label lblSummaryLine1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
