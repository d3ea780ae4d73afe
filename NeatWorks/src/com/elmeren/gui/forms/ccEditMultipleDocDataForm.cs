using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using com.elmeren.state;
using com.elmeren.utilities;

using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Asks for one list value (e.g. the tax category) to assign to every selected document.
    /// NewValue stays null when the user cancels; otherwise it holds the chosen item's ID as an int.
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccEditMultipleDocDataForm : BaseNeatForm
    {
        private readonly System.ComponentModel.Container components = null;

        private Label lblInstructions;
        private ComboBox cmbValues;
        private StandardButton btnOK;
        private StandardButton btnCancel;

        private object oNewValue;

        public ccEditMultipleDocDataForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Fills the choices from the list named by sFieldName and selects the current value.
        /// </summary>
        /// <param name="sDocumentType">The kind of document the value is assigned to ("Receipt")</param>
        /// <param name="sFieldDisplayName">The field's name as the user sees it</param>
        /// <param name="sFieldName">The field (and list) name, e.g. "TaxScheduleId"</param>
        /// <param name="oCurrentValue">The focused row's value, selected at first</param>
        public void Initialize(string sDocumentType, string sFieldDisplayName, string sFieldName, object oCurrentValue)
        {
            Text = "Assign " + sFieldDisplayName;
            lblInstructions.Text = "Choose the " + sFieldDisplayName + " to assign to the selected " + sDocumentType + "(s):";

            cmbValues.Items.Clear();
            ccList oList = ccObjectManager.getListManager().getList(sFieldName);
            if (oList != null)
            {
                ArrayList al = oList.SortedItems;
                foreach (ccListItem oListItem in al)
                {
                    if (oListItem.Deleted)
                    {
                        continue;
                    }
                    int iIndex = cmbValues.Items.Add(oListItem);
                    if (oCurrentValue != null && oCurrentValue != DBNull.Value && oListItem.ItemValue.Equals(oCurrentValue.ToString()))
                    {
                        cmbValues.SelectedIndex = iIndex;
                    }
                }
            }
            if (cmbValues.SelectedIndex < 0 && cmbValues.Items.Count > 0)
            {
                cmbValues.SelectedIndex = 0;
            }
            btnOK.Enabled = cmbValues.Items.Count > 0;
        }

        /// <summary>
        /// The chosen item's ID as an int, or null when the dialog was cancelled.
        /// </summary>
        public object NewValue
        {
            get { return oNewValue; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.lblInstructions = new System.Windows.Forms.Label();
            this.cmbValues = new System.Windows.Forms.ComboBox();
            this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions.Location = new System.Drawing.Point(14, 18);
            this.lblInstructions.MaximumSize = new System.Drawing.Size(340, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(300, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Choose the value to assign to the selected documents:";
            // 
            // cmbValues
            // 
            this.cmbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValues.FormattingEnabled = true;
            this.cmbValues.Location = new System.Drawing.Point(14, 48);
            this.cmbValues.Name = "cmbValues";
            this.cmbValues.Size = new System.Drawing.Size(330, 21);
            this.cmbValues.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // ccEditMultipleDocDataForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 128);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.cmbValues);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccEditMultipleDocDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assign Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            ccListItem oListItem = cmbValues.SelectedItem as ccListItem;
            if (oListItem != null)
            {
                oNewValue = oListItem.ID.ToInt();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
