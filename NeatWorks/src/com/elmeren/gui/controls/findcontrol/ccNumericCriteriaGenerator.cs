/*
 * Criteria editor for a money amount: a comparator combo plus one or two calculator edits. Their
 * values are turned into a search criterion made of a SQL comparison template, the entered amounts
 * and a readable description. Initialize fills the combo and two tables, all indexed by the
 * comparator enum, then calls ResetControls to load defaults. GenerateCriteria reads the controls
 * and stores the result as OldCriteria, which ResetControls later uses to restore the controls.
 * Choosing Between reveals the second amount and makes the control taller, and any change raises
 * the dirty notification.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using com.elmeren.database.sql;

namespace com.elmeren.gui.controls.findcontrol
{
    internal class ccNumericCriteriaGenerator : ccGenericCriteriaGenerator
    {
        /// <summary>
        /// The values 0 to 5 double as combo indexes and table keys, so their order must match the
        /// order in which Initialize adds the items.
        /// </summary>
        private enum enumComparators
        {
            EQUAL,
            LESS_THAN,
            LESS_THAN_OR_EQUAL,
            GREATER_THAN,
            GREATER_THAN_OR_EQUAL,
            BETWEEN
        }		
		
        /// <summary>
        /// The dollar sign is part of each template, so GenerateCriteria fills %1 and %2 with
        /// amounts whose dollar sign has been trimmed. For example, 250.00 in sGREATER_THAN gives
        /// Must exceed $250.00.
        /// </summary>
        private const string sEQUAL = "Must equal $%1";
        private const string sLESS_THAN = "Must be less than $%1";
        private const string sLESS_THAN_OR_EQUAL = "Must be less than or equal to $%1";
        private const string sGREATER_THAN = "Must exceed $%1";
        private const string sGREATER_THAN_OR_EQUAL = "Must meet or exceed $%1";
        private const string sBETWEEN = "Must be between $%1 and $%2";

        private System.ComponentModel.Container components;
        private DevExpress.XtraEditors.ComboBoxEdit cmbComparator;
        private Hashtable htSQLConditions = new Hashtable();
        private Hashtable htVisibleDescriptions = new Hashtable();

        public ccNumericCriteriaGenerator()
        {
            this.InitializeComponent();
        }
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
        public void Initialize()
        {
            // Clearing OldCriteria here makes the ResetControls call at the end apply the defaults
            // rather than a previous criterion.
            this.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
            this.OldCriteria = null;

            // Add each of the items to the combo box
            if (this.cmbComparator.Properties.Items.Count == 0)
            {
                // The item count guard stops repeated Initialize calls from adding duplicates. The
                // six items must already exist when ResetControls selects index 3.
                this.cmbComparator.Properties.Items.Add("Equal To");
                this.cmbComparator.Properties.Items.Add("Less Than");
                this.cmbComparator.Properties.Items.Add("Less Than Or Equal To");
                this.cmbComparator.Properties.Items.Add("Greater Than");
                this.cmbComparator.Properties.Items.Add("Greater Than Or Equal To");
                this.cmbComparator.Properties.Items.Add("Between");
            }

            // These Count guards stop repeated calls from adding keys again, which Hashtable.Add
            // would reject. Both tables are keyed by the enum value cast to int.
            if (htSQLConditions.Count == 0)
            {
                this.htSQLConditions.Add((int) enumComparators.EQUAL, " (@col = @value) ");                
                this.htSQLConditions.Add((int)enumComparators.LESS_THAN, " (@col < @value) ");
                this.htSQLConditions.Add((int)enumComparators.LESS_THAN_OR_EQUAL, " (@col <= @value) ");
                this.htSQLConditions.Add((int)enumComparators.GREATER_THAN, " (@col > @value) ");
                this.htSQLConditions.Add((int)enumComparators.GREATER_THAN_OR_EQUAL, " (@col >= @value) ");
                // The two amounts for Between travel as two entries in ValueList, not as separate
                // placeholders in this template.
                this.htSQLConditions.Add((int)enumComparators.BETWEEN, " (@col BETWEEN @value) ");
            }

            if (htVisibleDescriptions.Count == 0)
            {                
                this.htVisibleDescriptions.Add((int)enumComparators.EQUAL, sEQUAL);
                this.htVisibleDescriptions.Add((int)enumComparators.LESS_THAN, sLESS_THAN);
                this.htVisibleDescriptions.Add((int)enumComparators.LESS_THAN_OR_EQUAL, sLESS_THAN_OR_EQUAL);
                this.htVisibleDescriptions.Add((int)enumComparators.GREATER_THAN, sGREATER_THAN);
                this.htVisibleDescriptions.Add((int)enumComparators.GREATER_THAN_OR_EQUAL, sGREATER_THAN_OR_EQUAL);
                this.htVisibleDescriptions.Add((int)enumComparators.BETWEEN, sBETWEEN);
            }
          
            this.ResetControls();
        }

        #region Component Designer generated code
        private DevExpress.XtraEditors.CalcEdit cceAmount;
        private DevExpress.XtraEditors.CalcEdit cceToAmount;
        private System.Windows.Forms.Label lblAnd;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cceAmount = new DevExpress.XtraEditors.CalcEdit();
            this.cmbComparator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cceToAmount = new DevExpress.XtraEditors.CalcEdit();
            this.lblAnd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cceAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cceToAmount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cceAmount
            // 
            this.cceAmount.Location = new System.Drawing.Point(127, 5);
            this.cceAmount.Name = "cceAmount";
            this.cceAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cceAmount.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cceAmount.Properties.DisplayFormat.FormatString = "c";
            this.cceAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cceAmount.Properties.EditFormat.FormatString = "c";
            this.cceAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cceAmount.Properties.Precision = 2;
            this.cceAmount.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cceAmount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cceAmount.Properties.ValidateOnEnterKey = true;
            this.cceAmount.Size = new System.Drawing.Size(97, 20);
            this.cceAmount.TabIndex = 25;
            this.cceAmount.EditValueChanged += new System.EventHandler(this.ceXAmount_EditValueChanged);
            // 
            // cmbComparator
            // 
            this.cmbComparator.EditValue = "";
            this.cmbComparator.Location = new System.Drawing.Point(20, 5);
            this.cmbComparator.Name = "cmbComparator";
            this.cmbComparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.ViewStyle("EditorButtonStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.None, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText))});
            this.cmbComparator.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cmbComparator.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cmbComparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbComparator.Size = new System.Drawing.Size(96, 20);
            this.cmbComparator.TabIndex = 0;
            this.cmbComparator.SelectedIndexChanged += new System.EventHandler(this.oComparatorComboBox_SelectedIndexChanged);
            // 
            // cceToAmount
            // 
            this.cceToAmount.Location = new System.Drawing.Point(127, 31);
            this.cceToAmount.Name = "cceToAmount";
            this.cceToAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cceToAmount.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cceToAmount.Properties.DisplayFormat.FormatString = "c";
            this.cceToAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cceToAmount.Properties.EditFormat.FormatString = "c";
            this.cceToAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cceToAmount.Properties.Precision = 2;
            this.cceToAmount.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cceToAmount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cceToAmount.Properties.ValidateOnEnterKey = true;
            this.cceToAmount.Size = new System.Drawing.Size(97, 20);
            this.cceToAmount.TabIndex = 33;
            this.cceToAmount.Visible = false;
            this.cceToAmount.EditValueChanged += new System.EventHandler(this.ceXAmount_EditValueChanged);
            // 
            // lblAnd
            // 
            this.lblAnd.AutoSize = true;
            this.lblAnd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblAnd.ForeColor = System.Drawing.Color.Black;
            this.lblAnd.Location = new System.Drawing.Point(91, 35);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(25, 13);
            this.lblAnd.TabIndex = 35;
            this.lblAnd.Text = "and";
            this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAnd.Visible = false;
            // 
            // ccNumericCriteriaGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.cceToAmount);
            this.Controls.Add(this.cmbComparator);
            this.Controls.Add(this.cceAmount);
            this.Controls.Add(this.lblAnd);
            this.Name = "ccNumericCriteriaGenerator";
            this.Size = new System.Drawing.Size(232, 58);
            ((System.ComponentModel.ISupportInitialize)(this.cceAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cceToAmount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
		
		#region Private Control Event Handling Methods
        public override void ResetControls()
        {
            com.elmeren.database.sql.ccSearchConditionCriteria oCriteria = this.OldCriteria;            
            if (oCriteria == null)
            {
                // The defaults are index 3, Greater Than, with both amounts at zero. EditValue
                // holds the bare number and Text holds the dollar-prefixed display.
                this.cmbComparator.SelectedIndex = 3;
                this.cceAmount.EditValue = "0.00";
                this.cceAmount.Text = "$0.00";
                this.cceToAmount.EditValue = "0.00";
                this.cceToAmount.Text = "$0.00";
            }
            else
            {
                // Go through the hashtable and determine which SelectedIndex to choose from the comboBox
                for (int i = 0; i < this.cmbComparator.Properties.Items.Count; i++)
                {
                    // Reverse lookup by template text: the first index whose SQL template equals
                    // the stored one is selected. If none matches, the combo keeps its current
                    // selection.
                    if ( oCriteria.Comparator.Equals(this.htSQLConditions[i] as string) )
                    {
                        this.cmbComparator.SelectedIndex = i;
                        break;
                    }
                }
                System.Collections.ArrayList newValueList = oCriteria.ValueList;
                // GenerateCriteria stored these values as strings. A second value exists only for
                // a Between criterion; otherwise the upper amount is left as it is.
                this.cceAmount.EditValue = (newValueList[0] as string);
                this.cceAmount.Text = "$" + newValueList[0];
                if (newValueList.Count > 1)
                {
                    this.cceToAmount.EditValue = (newValueList[1] as string);
                    this.cceToAmount.Text = "$" + newValueList[1];
                }
            }
        }
        public override com.elmeren.database.sql.ccSearchConditionCriteria GenerateCriteria()
        {
            com.elmeren.database.sql.ccSearchConditionCriteria oCriteria = new com.elmeren.database.sql.ccSearchConditionCriteria();

            // Build up the criteria from each control                       
            ArrayList oValueList = new ArrayList();
            // The lower amount is always stored first, and for Between the upper amount follows as
            // the second entry.
            string sCustomerMinAmount = TrimDollarSignFromValue(this.cceAmount.EditValue.ToString());
            oValueList.Add(sCustomerMinAmount);
            // If no comparator is selected (index -1), no case runs, VisibleSearchCriteria stays
            // unset and the Comparator lookup below finds no entry.
            switch (cmbComparator.SelectedIndex)
            {
                case (int)enumComparators.EQUAL:
                case (int)enumComparators.LESS_THAN:
                case (int)enumComparators.LESS_THAN_OR_EQUAL:
                case (int)enumComparators.GREATER_THAN:
                case (int)enumComparators.GREATER_THAN_OR_EQUAL:  
                    oCriteria.VisibleSearchCriteria = ((string)htVisibleDescriptions[cmbComparator.SelectedIndex]).Replace("%1", sCustomerMinAmount);
                    break;
                case (int)enumComparators.BETWEEN:
                    string sCustomerMaxAmount = TrimDollarSignFromValue(cceToAmount.EditValue.ToString());
                    oValueList.Add(sCustomerMaxAmount);
                    // For example, 100.00 and 500.00 give Must be between $100.00 and $500.00 and
                    // a ValueList of 100.00 and 500.00.
                    oCriteria.VisibleSearchCriteria = ((string)htVisibleDescriptions[cmbComparator.SelectedIndex]).Replace("%1", sCustomerMinAmount).Replace("%2", sCustomerMaxAmount);
                    break;
            }   
            oCriteria.ValueList = oValueList;
            oCriteria.Descriptor = this.GridDescriptor;
            oCriteria.DBOperations = com.elmeren.database.sql.enumDBOperations.DBPStandardFindQuery;
            oCriteria.Comparator = (string)htSQLConditions[cmbComparator.SelectedIndex];
            // Kept so that ResetControls can restore this exact selection and these amounts.
            this.OldCriteria = oCriteria;
            return oCriteria;
        }
        private string TrimDollarSignFromValue(string amount)
        {
            if (amount.StartsWith("$"))
            {
                // TrimStart removes every leading dollar sign, so $$5 becomes 5. Values without a
                // leading dollar sign come back unchanged.
                return amount.TrimStart(new char[] { '$' });
            }
            return amount;
        }        
        private void oComparatorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Shows or hides the second amount before notifying, so the layout already matches the
            // new comparator.
            ToggleControls();
            this.DirtyEvents.forceDirtyBitSetEvent(this);
        }
        private void ceXAmount_EditValueChanged(object sender, System.EventArgs e)
        {
            DevExpress.XtraEditors.CalcEdit calcEdit = (sender as DevExpress.XtraEditors.CalcEdit);
            // Both amount editors share this handler. Any value above 999999.99 brings up a
            // warning and resets that editor to 0, and the dirty notification fires either way.
            if (calcEdit != null && calcEdit.Value > (decimal)999999.99)
            {
                System.Windows.Forms.MessageBox.Show("Please enter an amount value under $1,000,000 to continue.", "Amount Too Large");
                calcEdit.EditValue = 0;
            }
            this.DirtyEvents.forceDirtyBitSetEvent(this);
        }
        public void ToggleControls()
        {
            // Between needs the and label and the second editor placed below the first (at y 31
            // and 35), so the control is 58 pixels tall. Every other comparator fits in 30.
            if (cmbComparator.SelectedIndex == (int)enumComparators.BETWEEN)
            {
                lblAnd.Visible = true;
                cceToAmount.Visible = true;
                this.Height = 58;
            }
            else
            {
                lblAnd.Visible = false;
                cceToAmount.Visible = false;
                this.Height = 30;
            }
        }
        #endregion
    }
}
