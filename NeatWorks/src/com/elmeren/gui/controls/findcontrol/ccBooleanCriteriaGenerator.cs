/*
 * Criteria editor for a yes/no column: a single check box whose state becomes a search criterion.
 * Initialize fills two lookup tables keyed by the bool state. GenerateCriteria reads the check box
 * through those tables and remembers the result as OldCriteria. ResetControls restores the check
 * box from that remembered criterion, and each toggle raises the dirty notification.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.elmeren.database.sql;

namespace com.elmeren.gui.controls.findcontrol
{
    internal class ccBooleanCriteriaGenerator : ccGenericCriteriaGenerator
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label lblMarkedAs;
        private DevExpress.XtraEditors.CheckEdit ckeBooleanValue;

        private string sCHECKED_AS = "The record is checked";
        private string sNOT_CHECKED_AS = "The record is not checked";

        /// <summary>
        /// Keyed by true and false. Both keys map to the same equality template, so the two states
        /// differ only in the stored value, 1 or 0.
        /// </summary>
        private Hashtable htSQLConditions = new Hashtable();
        private Hashtable htVisibleDescriptions = new Hashtable();

        public ccBooleanCriteriaGenerator()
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
            // The Count checks stop repeated Initialize calls from adding the same keys again,
            // which Hashtable.Add rejects with an exception.
            if (this.htSQLConditions.Count == 0)
            {
                this.htSQLConditions.Add(true, " (@col = @value) ");
                this.htSQLConditions.Add(false, " (@col = @value) ");
            }

            if (htVisibleDescriptions.Count == 0)
            {
                this.htVisibleDescriptions.Add(true, this.sCHECKED_AS);
                this.htVisibleDescriptions.Add(false, this.sNOT_CHECKED_AS);
            }

            this.ckeBooleanValue.BackColor = System.Drawing.Color.WhiteSmoke;
        }
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lblMarkedAs = new System.Windows.Forms.Label();
            this.ckeBooleanValue = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ckeBooleanValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMarkedAs
            // 
            this.lblMarkedAs.AutoSize = true;
            this.lblMarkedAs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblMarkedAs.Location = new System.Drawing.Point(16, 4);
            this.lblMarkedAs.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMarkedAs.Name = "lblMarkedAs";
            this.lblMarkedAs.Size = new System.Drawing.Size(61, 13);
            this.lblMarkedAs.TabIndex = 0;
            this.lblMarkedAs.Text = "Marked As:";
            // 
            // ckeBooleanValue
            // 
            this.ckeBooleanValue.Location = new System.Drawing.Point(80, 2);
            this.ckeBooleanValue.Margin = new System.Windows.Forms.Padding(0);
            this.ckeBooleanValue.Name = "ckeBooleanValue";
            this.ckeBooleanValue.Properties.Caption = "";
            this.ckeBooleanValue.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.ckeBooleanValue.Size = new System.Drawing.Size(17, 17);
            this.ckeBooleanValue.TabIndex = 1;
            this.ckeBooleanValue.CheckedChanged += new System.EventHandler(this.ckeBooleanValue_CheckedChanged);
            // 
            // ccBooleanCriteriaGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.ckeBooleanValue);
            this.Controls.Add(this.lblMarkedAs);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ccBooleanCriteriaGenerator";
            this.Size = new System.Drawing.Size(230, 18);
            ((System.ComponentModel.ISupportInitialize)(this.ckeBooleanValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Event Handling Methods

        public override void ResetControls()
        {
            // With no remembered criterion the box starts unchecked. Otherwise the first value,
            // stored as an int 1 or 0 by GenerateCriteria, decides the state, so a value of any
            // other type would fail the int cast.
            com.elmeren.database.sql.ccSearchConditionCriteria oCriteria = this.OldCriteria;
            if (oCriteria == null)
            {
                this.ckeBooleanValue.Checked = false;
            }
            else
            {
                this.ckeBooleanValue.Checked = ((int)oCriteria.ValueList[0] == 1) ;
            }
        }
        public override com.elmeren.database.sql.ccSearchConditionCriteria GenerateCriteria()
        {
            ccSearchConditionCriteria oCriteria = new ccSearchConditionCriteria();

            ArrayList oValueList = new ArrayList();
            // Stores 1 for checked and 0 for unchecked. For example, a checked box yields
            // ValueList [1] and the description The record is checked.
            oValueList.Add(this.ckeBooleanValue.Checked ? 1 : 0 );           
            oCriteria.ValueList = oValueList;
            oCriteria.VisibleSearchCriteria = this.htVisibleDescriptions[this.ckeBooleanValue.Checked] as string;
            oCriteria.Descriptor = this.GridDescriptor;
            oCriteria.DBOperations = enumDBOperations.DBPStandardFindQuery;
            oCriteria.Comparator = this.htSQLConditions[this.ckeBooleanValue.Checked] as string;
            // Remembered so that a later ResetControls shows this same state again.
            this.OldCriteria = oCriteria;
            return oCriteria;
        }        
        private void ckeBooleanValue_CheckedChanged(object sender, System.EventArgs e)
        {
            this.DirtyEvents.forceDirtyBitSetEvent(this);
        }
        #endregion
    }
}
