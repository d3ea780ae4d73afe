/*
 * Shows an export confirmation dialog that lists the selected receipts in two columns. The first
 * column is a summary of each receipt; the second holds either the dates it was already exported
 * for the chosen export type or "New Receipt". The constructor passes the captions and button
 * texts to the UserDialog base through SetFormElements, then makes the form taller if the message
 * label wraps past 39 pixels. Callers then fill the list with SetExportDocumentHistoryListView,
 * which builds each row from GetDocumentInfo and GetExportDates. The list sorts ascending, so rows
 * appear in text order, not the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;

namespace com.elmeren.gui.popupmessages.export
{
	[System.ComponentModel.DesignerCategory("Form")]
    internal class ExportDocumentHistoryUserDialog : UserDialog
    {
        /// <summary>
        /// Equals the designed height of lblMessage; the constructor compares against the same 39
        /// written as a literal.
        /// </summary>
        private const int STANDARD_LABEL_HEIGHT = 39;

        private System.ComponentModel.IContainer components;
        private ListView exportedDocumentsListView;

        public ExportDocumentHistoryUserDialog(string formCaption, string lblMessageText, string btnOKText, string btnIgnoreText, string btnCancelText)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Initialize the displayed labels and buttons
            SetFormElements(formCaption, lblMessageText, btnOKText, btnIgnoreText, btnCancelText, Size);

            // Adjust the size of the form depending on the size of the lblMessage.
            if (lblMessage.Height > 39) {
                // Grows the form by the label's overflow; for example, a label 65 pixels tall adds
                // 26 pixels to the form height.
                Height = Height + lblMessage.Height - 39;
            }
        }

        /// <summary>
        /// Passes an empty string as the Ignore button text.
        /// </summary>
        public ExportDocumentHistoryUserDialog(string formCaption, string lblMessageText, string btnOKText, string btnCancelText)
            : this(formCaption, lblMessageText, btnOKText, "", btnCancelText) {
        }

        /// <summary>
        /// Adds one row for each dictionary key and one for each document in the second list. The
        /// rows are added unsorted, and the ListView's ascending Sorting then reorders them by
        /// summary text.
        /// </summary>
        public void SetExportDocumentHistoryListView(Dictionary<acDocument, List<ccExportDocumentHistory>> exportedDocumentsDictionary,
            List<acDocument> noExportedDocumentsList, ExportType exportType)
        {
            // Setup the items already exported.
            foreach (acDocument document in exportedDocumentsDictionary.Keys)
            {
                string documentInfo = GetDocumentInfo(document);
                ListViewItem item = new ListViewItem(documentInfo);
                List<ccExportDocumentHistory> exportDocumentHistoryList = exportedDocumentsDictionary[document];
                // Yields an empty second column when none of the document's history entries match
                // exportType.
                string dates = GetExportDates(exportDocumentHistoryList, exportType);
                item.SubItems.Add(dates);
                this.exportedDocumentsListView.Items.Add(item);
            }

            // Setup the new Documents.
            foreach (acDocument document in noExportedDocumentsList)
            {
                string documentInfo = GetDocumentInfo(document);
                ListViewItem item = new ListViewItem(documentInfo);
                item.SubItems.Add("New Receipt");
                this.exportedDocumentsListView.Items.Add(item);
            }
        }
 
        private string GetDocumentInfo(acDocument document)
        {
            // Both casts assume every document is a ccElRec whose line item is a ccElRecLineItem;
            // any other type throws InvalidCastException.
            ccElRec document2 = (ccElRec)document;
            ccElRecLineItem lineItem = (ccElRecLineItem)document2.getLineItem();

            StringBuilder descriptionBuilder = new StringBuilder();

            // Add Vendor Name to the Receipt Summary.
            if (lineItem.VendorNameId != 0)
            {
                // A VendorNameId of zero means no vendor, so the lookup runs only for non-zero
                // ids.
                string vendorName = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetItemById(lineItem.VendorNameId).ItemValue;
                descriptionBuilder.Append(vendorName);
            }
            else
            {
                descriptionBuilder.Append("NO VENDOR SELECTED");
            }

            // Add date to the Receipt Summary.
            DateTime dateTime = document2.DocDateTime;
            // Dummy dates are left out, giving for example "NO VENDOR SELECTED for $" followed by
            // TotalAmount.ToString().
            if (!ccGeneralUtil.isDateADummy(dateTime))
            {
                descriptionBuilder.Append(" on " + dateTime.ToShortDateString());
            }

            // Add amount to the Receipt Summary.
            descriptionBuilder.Append(" for $" + lineItem.TotalAmount.ToString());
            return descriptionBuilder.ToString() + "     ";
        }

        private string GetExportDates(List<ccExportDocumentHistory> exportDocumentHistoryList, ExportType exportType)
        {  
            List<ccExportDocumentHistory> filteredList = new List<ccExportDocumentHistory>();

            // Filter list by export type.
            foreach (ccExportDocumentHistory exportDocumentHistory in exportDocumentHistoryList)
            {
                // Keeps only history entries of the requested export type; the list passed in is
                // not changed.
                if (exportDocumentHistory.ExportType == exportType)
                {
                    filteredList.Add(exportDocumentHistory);
                }
            }

            StringBuilder stringBuilder = new StringBuilder();
            int conversationCounter = 0;

            // Get Export Dates short strings for filtered list.
            foreach (ccExportDocumentHistory exportDocumentHistory in filteredList)
            {
                // Only out the dates that have not been appended.
                if (!stringBuilder.ToString().Contains(exportDocumentHistory.ExportDate.ToShortDateString()))
                {
                    // Counts distinct dates appended, not history entries.
                    conversationCounter++;

                    if (conversationCounter >= 2)
                    {
                        // Compares the count of distinct dates with the count of all filtered
                        // entries. Three entries on three different days give "A, B and C". Three
                        // entries where two share a day give "A, B", because the counter never
                        // reaches 3.
                        if (conversationCounter == filteredList.Count)
                        {
                            stringBuilder.Append(" and ");
                        }
                        else
                        {
                            stringBuilder.Append(", ");
                        }
                    }
                    stringBuilder.Append(exportDocumentHistory.ExportDate.ToShortDateString());
                }
            }
            // Returns an empty string when filteredList is empty.
            return stringBuilder.ToString();
        }
        #region Windows Forms Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.exportedDocumentsListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(23, 9);
            this.lblMessage.MaximumSize = new System.Drawing.Size(365, 0);
            this.lblMessage.Size = new System.Drawing.Size(365, 39);
            this.lblMessage.Text = "WARNING: 2 of the selected Receipts have already been previously exported to xxx " +
    "software. Do you wish to export All Receipts or only the New Receipts (not previ" +
    "ously exported)?";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(30, 233);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Location = new System.Drawing.Point(159, 233);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(288, 233);
            // 
            // exportedDocumentsListView
            // 
            this.exportedDocumentsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportedDocumentsListView.Columns.Add("Receipt Summary", -2, System.Windows.Forms.HorizontalAlignment.Left);
            this.exportedDocumentsListView.Columns.Add("Exported Dates", -2, System.Windows.Forms.HorizontalAlignment.Left);
            this.exportedDocumentsListView.FullRowSelect = true;
            this.exportedDocumentsListView.GridLines = true;
            this.exportedDocumentsListView.Location = new System.Drawing.Point(23, 65);
            this.exportedDocumentsListView.Name = "exportedDocumentsListView";
            this.exportedDocumentsListView.Size = new System.Drawing.Size(364, 150);
            this.exportedDocumentsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.exportedDocumentsListView.TabIndex = 4;
            this.exportedDocumentsListView.UseCompatibleStateImageBehavior = false;
            this.exportedDocumentsListView.View = System.Windows.Forms.View.Details;
            // 
            // ExportDocumentHistoryUserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(410, 268);
            this.Controls.Add(this.exportedDocumentsListView);
            this.Name = "ExportDocumentHistoryUserDialog";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnIgnore, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.exportedDocumentsListView, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
