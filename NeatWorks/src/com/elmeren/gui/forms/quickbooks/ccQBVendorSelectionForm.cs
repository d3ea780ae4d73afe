using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Interop.QBFC7;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms.quickbooks
{
    [DesignerCategory("Form")]
    class ccQBVendorSelectionForm : BaseNeatForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraEditors.RadioGroup rgDecisionType;
        private StandardButton btnOK;
        private StandardButton btnCancel;
        private Label lblInstructions;
        private ComboBox cmbExistingVendors;
        private TextBox tbxNewVendorName;

        /// <summary>
        /// This variable will house an instance of an active
        /// QuickBooks SessionManager.
        /// </summary>
        private IQBSessionManager _oSessionManager;

        /// <summary>
        /// This variable will hold the vendor selected by the user.
        /// If the variable is null when the form closes, it will
        /// trigger a closing confirmation.
        /// </summary>
        private IVendorRet _oSelectedVendor;

        /// <summary>
        /// A dictionary containing all of the vendors returned from QuickBooks.
        /// </summary>
        private Dictionary<string, IVendorRet> _dictQBVendors = new Dictionary<string, IVendorRet>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ccQBVendorSelectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function will set the SessionManager field.
        /// </summary>
        public IQBSessionManager SessionManager
        {
            set
            {
                _oSessionManager = value;
            }
        }

        /// <summary>
        /// This function will set the name of the vendor that failed
        /// and prompt the user to add a new vendor or select the existing one.
        /// </summary>
        public string VendorNameThatFailed
        {
            set
            {
                // Replaces the VENDOR_NAME placeholder in the designer text. After the first set
                // the placeholder is gone, so later sets leave the label unchanged.
                lblInstructions.Text = lblInstructions.Text.Replace("VENDOR_NAME", value);
            }
        }

        /// <summary>
        /// This function will set the ExistingVendors field.
        /// </summary>
        public Dictionary<string, IVendorRet> ExistingVendors
        {
            set
            {
                //Null check.
                _dictQBVendors = value ?? new Dictionary<string, IVendorRet>();

                //Populate the list of vendors that already exist in QuickBooks.
                cmbExistingVendors.Items.Clear();
                if (_dictQBVendors.Count > 0)
                {
                    foreach (IVendorRet oVendor in _dictQBVendors.Values)
                    {
                        // The combo shows vendor names as QuickBooks returns them. btnOK_Click
                        // looks them up again by the upper-cased name, so the dictionary keys must
                        // be upper-cased names.
                        cmbExistingVendors.Items.Add(oVendor.Name.GetValue());
                    }
                }
                else
                {
                    //We found no existing vendors.
                    rgDecisionType.SelectedIndex = 1;
                    rgDecisionType.Enabled = false;
                    cmbExistingVendors.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This function will return the vendor selected by the user to which a document
        /// will be exported.
        /// </summary>
        public IVendorRet SelectedVendor
        {
            get
            {
                return _oSelectedVendor;
            }
        }

        /// <summary>
        /// This function will create a vendor in QuickBooks given the name provided.
        /// </summary>
        private IVendorRet CreateVendor(string sVendorName, ref string sCreationError)
        {
            IVendorRet oReturnVendor = null;

            try
            {
                // Builds a US request set at qbXML version 2.1 through the caller-supplied
                // session. The session must already be open or the request fails.
                IMsgSetRequest oRequestSet = _oSessionManager.CreateMsgSetRequest("US", 2, 1);

                IVendorAdd oVendorAdd = oRequestSet.AppendVendorAddRq();
                oVendorAdd.Name.SetValue(sVendorName);
                oVendorAdd.IsActive.SetValue(true);

                IMsgSetResponse oResponseSet = _oSessionManager.DoRequests(oRequestSet);
                // Only one VendorAdd request is appended, so only the first response is inspected.
                if (oResponseSet.ResponseList.Count > 0)
                {
                    IResponse oResponse = oResponseSet.ResponseList.GetAt(0);
                    // A status code of 0 means QuickBooks added the vendor. Any other code is
                    // reported through sCreationError.
                    if (oResponse.StatusCode == 0)
                    {
                        //This means the vendor creation succeeded.  Extract the return object.
                        if (oResponse.Detail != null)
                        {
                            ENResponseType eResponseType = (ENResponseType)oResponse.Type.GetValue();
                            // The detail is cast only when the response is a VendorAdd response.
                            // Otherwise the result stays null even on status 0.
                            if (eResponseType.Equals(ENResponseType.rtVendorAddRs))
                                oReturnVendor = (IVendorRet)oResponse.Detail;
                        }
                    }
                    else
                    {
                        //Assign the error message to the output parameter..
                        sCreationError = "Error Code: " + oResponse.StatusCode + "; Error Message: " + oResponse.StatusMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, leaving sCreationError unchanged. The
                // caller then sees null with no QuickBooks error text.
                ccErrorLogger.logError("ccQBVendorSelectionForm", "CreateVendor(string, ref string)", ex, "There was a problem creating a vendor in QuickBooks.", false, true);
            }

            return oReturnVendor;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //If the user selected to select from an existing vendor, but never actually selected one...
            if (rgDecisionType.SelectedIndex == 0)
            {
                if (cmbExistingVendors.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select a Vendor to continue.", "Missing Vendor Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                //Find and retrieve the selected vendor from the catalog.
                _oSelectedVendor = _dictQBVendors[cmbExistingVendors.SelectedItem.ToString().ToUpper()];
                // _oSelectedVendor is set before Close, so the closing confirmation is skipped.
                Close();
            }
            else if (rgDecisionType.SelectedIndex == 1)
            {
                //If the user has not entered a name for the vendor.
                if (tbxNewVendorName.Text.Length == 0)
                {
                    MessageBox.Show("Please enter a Vendor name to continue.", "Missing Vendor Name", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                //Add the vendor to QuickBooks
                string sCreationError = "";
                // A typed name that already exists, compared case-insensitively through
                // upper-cased keys, reuses that vendor instead of sending a duplicate add request.
                if (_dictQBVendors.ContainsKey(tbxNewVendorName.Text.ToUpper()))
                {
                    _oSelectedVendor = _dictQBVendors[tbxNewVendorName.Text.ToUpper()];
                }
                else
                {
                    _oSelectedVendor = CreateVendor(tbxNewVendorName.Text, ref sCreationError);
                }

                // The form stays open on failure so the user can correct the name or pick an
                // existing vendor.
                if (_oSelectedVendor != null)
                    Close();
                else
                    MessageBox.Show("The Vendor could not be added to QuickBooks.  " + sCreationError, "Vendor Creation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ensure that a vendor has been selected for the Export to proceed.
        /// </summary>
        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without a vendor asks for confirmation, including Cancel and the title-bar
            // close. Answering No keeps the form open.
            if (_oSelectedVendor == null)
            {
                DialogResult oCancelResult = MessageBox.Show("Are you sure you wish to continue without a vendor selection?", "Cancel Vendor Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (oCancelResult.Equals(DialogResult.No))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// This function will update the UI in the event that the user enters an
        /// existing vendor name manually.
        /// </summary>
        private void cmbExistingVendors_Enter(object sender, EventArgs e)
        {
            // Focusing the combo switches the decision to "Use Existing Vendor" so OK reads the
            // combo.
            rgDecisionType.SelectedIndex = 0;
        }

        /// <summary>
        /// This function will update the UI in the event that the user enters a new
        /// vendor name manually.
        /// </summary>
        private void tbxNewVendorName_Enter(object sender, EventArgs e)
        {
            // Focusing the text box switches the decision to "Use New Vendor" so OK reads the
            // typed name.
            rgDecisionType.SelectedIndex = 1;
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
            this.rgDecisionType = new DevExpress.XtraEditors.RadioGroup();
            this.btnOK = new StandardButton();
            this.btnCancel = new StandardButton();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.cmbExistingVendors = new System.Windows.Forms.ComboBox();
            this.tbxNewVendorName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.rgDecisionType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rgDecisionType
            // 
            this.rgDecisionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rgDecisionType.EditValue = 0;
            this.rgDecisionType.Location = new System.Drawing.Point(30, 60);
            this.rgDecisionType.Name = "rgDecisionType";
            this.rgDecisionType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDecisionType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Use Existing Vendor"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Use New Vendor")});
            this.rgDecisionType.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
            this.rgDecisionType.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlDark);
            this.rgDecisionType.Size = new System.Drawing.Size(132, 61);
            this.rgDecisionType.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(241, 141);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 32);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "O&K";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(318, 141);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 32);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(10, 20);
            this.lblInstructions.MaximumSize = new System.Drawing.Size(390, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(369, 26);
            this.lblInstructions.TabIndex = 18;
            this.lblInstructions.Text = "The vendor \'VENDOR_NAME\' could not be created in QuickBooks.  Please select an ex" +
    "isting vendor in QuickBooks or enter a new one.";
            // 
            // cmbExistingVendors
            // 
            this.cmbExistingVendors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExistingVendors.FormattingEnabled = true;
            this.cmbExistingVendors.Location = new System.Drawing.Point(168, 67);
            this.cmbExistingVendors.Name = "cmbExistingVendors";
            this.cmbExistingVendors.Size = new System.Drawing.Size(204, 21);
            this.cmbExistingVendors.TabIndex = 19;
            this.cmbExistingVendors.Enter += new System.EventHandler(this.cmbExistingVendors_Enter);
            // 
            // tbxNewVendorName
            // 
            this.tbxNewVendorName.Location = new System.Drawing.Point(168, 94);
            this.tbxNewVendorName.Name = "tbxNewVendorName";
            this.tbxNewVendorName.Size = new System.Drawing.Size(204, 20);
            this.tbxNewVendorName.TabIndex = 20;
            this.tbxNewVendorName.Enter += new System.EventHandler(this.tbxNewVendorName_Enter);
            // 
            // ccQBVendorSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(402, 180);
            this.Controls.Add(this.tbxNewVendorName);
            this.Controls.Add(this.cmbExistingVendors);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rgDecisionType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccQBVendorSelectionForm";
            this.Text = "Select Vendor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.this_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rgDecisionType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
