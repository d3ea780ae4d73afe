/*
 * Two radio buttons choose between exporting receipts and exporting expense reports, and a combo
 * box lists the A/P accounts passed to Initialize, enabled only while expense reports are chosen.
 * Any change to either radio button or to the combo runs OnSelectionChanged, which refreshes that
 * enabled state and raises QBExportTypeChanged with whether the current choice can be exported.
 * The combo's indexes line up with _lstAPAccounts, which is how SelectedAccount maps a selection
 * back to its account object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Interop.QBFC7;

namespace com.elmeren.gui.controls.quickbooks {


    /// <summary>
    /// ccQBExportTypeSelectionControl - Lets the user choose what is exported to QuickBooks: each
    /// receipt as a bill, or each expense report as one bill to the A/P account chosen here.
    /// </summary>
    internal class ccQBExportTypeSelectionControl : UserControl {


        #region Private Variables


        /// <summary>
        /// Kept in the same order as the combo items; Initialize never leaves it null.
        /// </summary>
        private List<IQBBase> _lstAPAccounts = new List<IQBBase>();
        /// <summary>
        /// Backing delegate for the event's explicit add and remove accessors.
        /// </summary>
        private QBExportTypeChangedHandler _oExportTypeChangedHandler;
        private RadioButton rbReceipts;
        private RadioButton rbExpenseReports;
        private Label lblAPAccount;
        private ComboBox cmbAPAccount;


        #endregion


        /// <summary>
        /// ccQBExportTypeSelectionControl - constructor.
        /// </summary>
        public ccQBExportTypeSelectionControl() {

            InitializeComponent();
        }


        /// <summary>
        /// QBExportTypeChanged - Fires when the export type or the A/P account changes.
        /// </summary>
        public event QBExportTypeChangedHandler QBExportTypeChanged {

            add {
                _oExportTypeChangedHandler += value;
            }

            remove {
                _oExportTypeChangedHandler -= value;
            }
        }


        /// <summary>
        /// QBExportType - The kind of export chosen.
        /// </summary>
        public enumQBExportTypes QBExportType {

            get {
                return rbExpenseReports.Checked ? enumQBExportTypes.ExpenseReports : enumQBExportTypes.Receipts;
            }

            set {
                // Changing a radio button raises CheckedChanged, so this setter can itself fire
                // QBExportTypeChanged.
                rbExpenseReports.Checked = (value == enumQBExportTypes.ExpenseReports);
                rbReceipts.Checked = (value == enumQBExportTypes.Receipts);
            }
        }


        /// <summary>
        /// SelectedAccount - The A/P account expense report bills go to; null when none is chosen.
        /// </summary>
        public IAccountRet SelectedAccount {

            get {
                // The index is -1 when the list is empty or nothing is selected.
                if (cmbAPAccount.SelectedIndex < 0) {

                    return null;
                }
                return _lstAPAccounts[cmbAPAccount.SelectedIndex] as IAccountRet;
            }
        }


        /// <summary>
        /// Initialize - Provide the A/P accounts of the company file.
        /// </summary>
        public void Initialize(List<IQBBase> lstAPAccounts) {

            _lstAPAccounts = lstAPAccounts ?? new List<IQBBase>();

            cmbAPAccount.Items.Clear();
            foreach (IQBBase oAccount in _lstAPAccounts) {

                // Each account must be an IAccountRet or this cast throws; the combo shows its
                // full name.
                cmbAPAccount.Items.Add(((IAccountRet)oAccount).FullName.GetValue());
            }
            if (cmbAPAccount.Items.Count > 0) {

                // Moving from -1 to 0 raises SelectedIndexChanged, so listeners hear of the first
                // account right away.
                cmbAPAccount.SelectedIndex = 0;
            }

            // Still needed when no items were added, since then no change event runs
            // UpdateControls.
            UpdateControls();
        }


        /// <summary>
        /// IsValidExportType - Receipts can always be exported; expense reports need an A/P account.
        /// </summary>
        public bool IsValidExportType() {

            // With expense reports chosen and an empty account list, SelectedAccount is null and
            // this returns false.
            return QBExportType == enumQBExportTypes.Receipts || SelectedAccount != null;
        }


        #region Private Methods


        private void UpdateControls() {

            lblAPAccount.Enabled = rbExpenseReports.Checked;
            cmbAPAccount.Enabled = rbExpenseReports.Checked;
        }


        private void OnSelectionChanged(object sender, EventArgs e) {

            UpdateControls();

            if (_oExportTypeChangedHandler != null) {

                // Switching radio buttons fires this twice, once for the button being unchecked
                // and once for the one being checked.
                _oExportTypeChangedHandler(this, IsValidExportType());
            }
        }


        #endregion


        #region Designer


        private void InitializeComponent() {
            this.rbReceipts = new System.Windows.Forms.RadioButton();
            this.rbExpenseReports = new System.Windows.Forms.RadioButton();
            this.lblAPAccount = new System.Windows.Forms.Label();
            this.cmbAPAccount = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // rbReceipts
            // 
            this.rbReceipts.AutoSize = true;
            this.rbReceipts.Checked = true;
            this.rbReceipts.Location = new System.Drawing.Point(8, 6);
            this.rbReceipts.Name = "rbReceipts";
            this.rbReceipts.Size = new System.Drawing.Size(290, 17);
            this.rbReceipts.TabIndex = 0;
            this.rbReceipts.TabStop = true;
            this.rbReceipts.Text = "Export each receipt as a bill";
            this.rbReceipts.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // rbExpenseReports
            // 
            this.rbExpenseReports.AutoSize = true;
            this.rbExpenseReports.Location = new System.Drawing.Point(8, 29);
            this.rbExpenseReports.Name = "rbExpenseReports";
            this.rbExpenseReports.Size = new System.Drawing.Size(290, 17);
            this.rbExpenseReports.TabIndex = 1;
            this.rbExpenseReports.Text = "Export each expense report as one bill";
            this.rbExpenseReports.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // lblAPAccount
            // 
            this.lblAPAccount.AutoSize = true;
            this.lblAPAccount.Enabled = false;
            this.lblAPAccount.Location = new System.Drawing.Point(26, 57);
            this.lblAPAccount.Name = "lblAPAccount";
            this.lblAPAccount.Size = new System.Drawing.Size(70, 13);
            this.lblAPAccount.TabIndex = 2;
            this.lblAPAccount.Text = "A/P Account:";
            // 
            // cmbAPAccount
            // 
            this.cmbAPAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAPAccount.Enabled = false;
            this.cmbAPAccount.Location = new System.Drawing.Point(110, 54);
            this.cmbAPAccount.Name = "cmbAPAccount";
            this.cmbAPAccount.Size = new System.Drawing.Size(200, 21);
            this.cmbAPAccount.TabIndex = 3;
            this.cmbAPAccount.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // ccQBExportTypeSelectionControl
            // 
            this.Controls.Add(this.rbReceipts);
            this.Controls.Add(this.rbExpenseReports);
            this.Controls.Add(this.lblAPAccount);
            this.Controls.Add(this.cmbAPAccount);
            this.Name = "ccQBExportTypeSelectionControl";
            this.Size = new System.Drawing.Size(410, 84);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
    }
}
