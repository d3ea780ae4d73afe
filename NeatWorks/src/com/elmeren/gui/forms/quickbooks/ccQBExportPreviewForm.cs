using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls.quickbooks;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using Interop.QBFC7;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms.quickbooks
{
    /// <summary>
    /// This form will provide a preview of how the export of documents
    /// will affect QuickBooks.
    /// </summary>
    [DesignerCategory("Form")]
    class ccQBExportPreviewForm : BaseNeatForm
    {
        /// <summary>
        /// A list containing the documents selected for export.
        /// </summary>
        private List<acDocument> _lstSelectedDocuments = new List<acDocument>();

        /// <summary>
        /// A dictionary containing the mapping of expense categories to QuickBooks accounts.
        /// </summary>
        private Dictionary<acNRBase, IQBBase> _dictExpenseMappings = new Dictionary<acNRBase, IQBBase>();

        /// <summary>
        /// A dictionary containing the mapping of payment categories to QuickBooks accounts.
        /// </summary>
        private Dictionary<acNRBase, IQBBase> _dictPaymentMappings = new Dictionary<acNRBase, IQBBase>();

        /// <summary>
        /// A dictionary containing the export mappings of Expense Reports to QuickBooks vendors.
        /// </summary>
        private Dictionary<acNRBase, IQBBase> _dictFolderMappings = new Dictionary<acNRBase, IQBBase>();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly IContainer components = null;
        private StandardButton btnOK;
        private Label lblInstructions;
        private ListView exportPreviewListView;

        /// <summary>
        /// This variable will contain the QuickBooks account with which
        /// Expense Report reimbursements are paid.
        /// </summary>
        private IAccountRet _oERPaymentAccount;

        /// <summary>
        /// Constructor
        /// </summary>
        public ccQBExportPreviewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function will set the SelectedDocuments field.
        /// </summary>
        public List<acDocument> SelectedDocuments
        {
            set
            {
                _lstSelectedDocuments = value;
            }
        }

        /// <summary>
        /// This function will set the ExpenseMappings field.
        /// </summary>
        public Dictionary<acNRBase, IQBBase> ExpenseMappings
        {
            set
            {
                _dictExpenseMappings = value;
            }
        }

        /// <summary>
        /// This function will set the PaymentMappings field.
        /// </summary>
        public Dictionary<acNRBase, IQBBase> PaymentMappings
        {
            set
            {
                _dictPaymentMappings = value;
            }
        }

        /// <summary>
        /// This function will set the _dictFolderMappings field.
        /// </summary>
        public Dictionary<acNRBase, IQBBase> FolderMappings
        {
            set
            {
                _dictFolderMappings = value;
            }
        }

        /// <summary>
        /// This function will set the _oERPaymentAccount field.
        /// </summary>
        public IAccountRet ERPaymentAccount
        {
            set
            {
                _oERPaymentAccount = value;
            }
        }

        /// <summary>
        /// This function will prepare the export preview.
        /// It will throw an exception if the mappings
        /// dictionaries are improperly set.
        /// </summary>
        /// <param name="eQBExportType"></param>
        public void PreparePreview(enumQBExportTypes eQBExportType)
        {
            //Validate that all of the necessary fields are
            //properly set before updating the UI.
            if (eQBExportType.Equals(enumQBExportTypes.Receipts) && _dictPaymentMappings.Count == 0)
            {
                //Processing Receipts to QuickBooks, but there
                //are no payment category mappings.
                throw new Exception();
            }
            else if (eQBExportType.Equals(enumQBExportTypes.ExpenseReports))
            {
                if (_dictFolderMappings.Count == 0 || _oERPaymentAccount == null)
                {
                    //Process Expense Reports to QuickBooks, but there
                    //are no vendor mappings or no liability account
                    //to record the check against.
                    throw new Exception();
                }
            }

            // Show the wait cursor and progress dialog before the loop. The finally block restores
            // both even when building a row throws.
            ccCursor.WaitCursor();
            ccInProgressDialog.RunInProgressDialog("Generating Preview");

            try
            {
                // The foreach casts each entry, so every non-null selected document must be a
                // ccElRec. Any other type throws InvalidCastException, which is logged and
                // rethrown.
                foreach (ccElRec oElRec in _lstSelectedDocuments)
                {
                    if (oElRec == null)
                        continue;

                    // The receipt's basic info becomes the first column. The description is
                    // appended below as the second column.
                    ListViewItem oExportItem = new ListViewItem(oElRec.GetBasicReceiptInfo());

                    //First, we need to determine to which expense account
                    //this bill will be categorized.
                    ccListItem oExpenseCategory = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(oElRec.getLineItem().ExpenseCategoryId);
                    // A category with no entry in the expense mappings throws KeyNotFoundException
                    // here. A mapped value that is not an IAccountRet comes back null from the
                    // "as" cast and falls back to "Invalid Account".
                    IAccountRet oExpenseAccount = _dictExpenseMappings[oExpenseCategory] as IAccountRet;
                    string sAccountName = "Invalid Account";
                    if (oExpenseAccount != null)
                        sAccountName = oExpenseAccount.FullName.GetValue();
                    string sDescription = "A bill categorized as '" + sAccountName + "'";

                    if (eQBExportType.Equals(enumQBExportTypes.Receipts))
                    {
                        //If we are exporting to Receipts in QuickBooks, determine
                        //to which payment account the bill will be created.
                        ccListItem oPaymentCategory = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetItemById(oElRec.PaymentTypeId);
                        // Only reached for Receipts exports, whose payment mappings the validation
                        // above guarantees are not empty. A missing payment category still throws
                        // KeyNotFoundException.
                        IAccountRet oBalanceSheetAccount = _dictPaymentMappings[oPaymentCategory] as IAccountRet;
                        // When the mapped value is not an IAccountRet, the description ends after
                        // the category with no payment clause.
                        if (oBalanceSheetAccount != null)
                        {
                            //If the account is not an A/P account, add that the bill will be paid.
                            if (!oBalanceSheetAccount.AccountType.GetValue().Equals(ENAccountType.atAccountsPayable))
                            {
                                sDescription += " paid with '" + oBalanceSheetAccount.FullName.GetValue() + "'.";
                            }
                            else
                            {
                                sDescription += " recorded in A/P account '" + oBalanceSheetAccount.Name.GetValue() + "'.";
                            }
                        }
                    }
                    else if (eQBExportType.Equals(enumQBExportTypes.ExpenseReports))
                    {
                        //Find the vendor to which this bill is tied.
                        acNRBase oExpenseReportFolder = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(oElRec.ContainerID);
                        // The key is the expense report container that holds this receipt. A
                        // folder absent from the folder mappings throws KeyNotFoundException.
                        IVendorRet oVendor = _dictFolderMappings[oExpenseReportFolder] as IVendorRet;
                        string sVendorName = "Invalid Vendor";
                        if (oVendor != null && oVendor.Name != null && !oVendor.Name.IsEmpty())
                            sVendorName = oVendor.Name.GetValue();

                        // _oERPaymentAccount is non-null here because Expense Report exports
                        // without it are rejected before the loop.
                        sDescription += " submitted by '" + sVendorName + "' and paid with '" + _oERPaymentAccount.FullName.GetValue() + "'.";
                    }

                    //Complete bill export information and add to list.
                    oExportItem.SubItems.Add(sDescription);
                    // The list view sorts ascending, so rows appear ordered by receipt info rather
                    // than selection order.
                    exportPreviewListView.Items.Add(oExportItem);
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("ccQBExportPreviewForm", "this_Load(object, EventArgs)", ex, "There was an error generating the export preview.", false, true);
                // Rethrow after logging so the caller knows the preview is incomplete and can
                // avoid showing it.
                throw;
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
                ccCursor.Default();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            btnOK = new StandardButton();
            lblInstructions = new Label();
            exportPreviewListView = new ListView();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOK.Location = new System.Drawing.Point(485, 341);
            btnOK.Margin = new Padding(2);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(73, 32);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lblInstructions
            // 
            lblInstructions.AutoSize = true;
            lblInstructions.Location = new System.Drawing.Point(10, 11);
            lblInstructions.Margin = new Padding(2, 0, 2, 0);
            lblInstructions.MaximumSize = new System.Drawing.Size(549, 0);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new System.Drawing.Size(530, 26);
            lblInstructions.TabIndex = 2;
            lblInstructions.Text = "A brief overview of your data and how it will be exported to QuickBooks is presen" +
    "ted below.  Please review the information and click \'OK\' to close the preview wi" +
    "ndow.";
            // 
            // exportPreviewListView
            // 
            exportPreviewListView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            exportPreviewListView.Columns.Add("Receipt Info", -2, System.Windows.Forms.HorizontalAlignment.Left);
            exportPreviewListView.Columns.Add("Destination In QuickBooks", -2, System.Windows.Forms.HorizontalAlignment.Left);
            exportPreviewListView.FullRowSelect = true;
            exportPreviewListView.GridLines = true;
            exportPreviewListView.Location = new System.Drawing.Point(9, 52);
            exportPreviewListView.Name = "exportPreviewListView";
            exportPreviewListView.ShowItemToolTips = true;
            exportPreviewListView.Size = new System.Drawing.Size(549, 277);
            exportPreviewListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            exportPreviewListView.TabIndex = 5;
            exportPreviewListView.UseCompatibleStateImageBehavior = false;
            exportPreviewListView.View = System.Windows.Forms.View.Details;
            // 
            // ccQBExportPreviewForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(567, 381);
            Controls.Add(exportPreviewListView);
            Controls.Add(lblInstructions);
            Controls.Add(btnOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(2);
            MinimizeBox = false;
            Name = "ccQBExportPreviewForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "QuickBooks Export Preview";
            ResumeLayout(false);

        }

        #endregion
    }
}
