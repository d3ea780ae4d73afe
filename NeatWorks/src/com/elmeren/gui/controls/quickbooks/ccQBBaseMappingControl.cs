using System;
using System.Collections.Generic;
using System.Windows.Forms;

//local namespaces
using com.elmeren.documents;
using Interop.QBFC7;

namespace com.elmeren.gui.controls.quickbooks {


    /// <summary>
    /// ccQBBaseMappingControl - This class is intended for internal use only and provides shared logic for controls that
    /// need to provide the user with an interface in which to map NW values to QB values
    /// </summary>
    internal class ccQBBaseMappingControl : UserControl {


        #region Private Constants


        private const string sARROW_LABEL_PREFIX = "lblArrow";
        private const string sNR_ITEM_LABEL_PREFIX = "lblNRItem";
        private const string sQB_ITEM_COMBO_PREFIX = "cmbQBItem";


        #endregion


        #region Private Variables


        private Dictionary<acNRBase, IQBBase> _dictMappings = new Dictionary<acNRBase, IQBBase>();
        private List<acNRBase> _lstOrderedNRItems = new List<acNRBase>();
        private List<IQBBase> _lstQBItems = new List<IQBBase>();
        private QBMappingChangedHandler _oMappingChangedHandler;
        private readonly System.ComponentModel.IContainer components;


        #endregion

        
        /// <summary>
        /// ccQBBaseMappingControl - constructor.
        /// </summary>
        public ccQBBaseMappingControl() {

            InitializeComponent();
        }


        /// <summary>
        /// MappingChanged  - Fires when the mapping is changed.
        /// </summary>
        public event QBMappingChangedHandler MappingChanged {

            // Synchronized locks on this instance. It serializes subscribing and unsubscribing
            // only, not raising the event.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _oMappingChangedHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _oMappingChangedHandler -= value;
            }
        }


        /// <summary>
        /// SetMappingInformation - Provide the control with new mapping information.
        /// </summary>
        /// <param name="lstQBItems">The QuickBooks data that is linked to records in the target mapping table</param>
        /// <param name="dictMappings">The current in which the QuickBooks records are currently maps to the specified NW records</param>
        public void SetMappingInformation(List<IQBBase> lstQBItems, Dictionary<acNRBase, IQBBase> dictMappings) {

            // Both checks run before any field is assigned, so a null argument leaves the current
            // state untouched.
            if (lstQBItems == null) {
                throw new ArgumentNullException("lstQBItems", "The parameter was null.");
            }

            if (dictMappings == null) {
                throw new ArgumentNullException("dictMappings", "The parameter was null.");
            }

            // Both are stored by reference, so later selections are written straight into the
            // caller's dictionary.
            this._lstQBItems = lstQBItems;
            this._dictMappings = dictMappings;

            try {

                SuspendLayout();

                // This must run before RowCount is changed below, because it uses the old RowCount
                // to know how many named rows to remove.
                ClearExistingControls();

                Dictionary<acNRBase, IQBBase>.KeyCollection oKeys = this._dictMappings.Keys;

                // The override fills _lstOrderedNRItems. Its order sets the row order and the
                // index in each control name.
                PopulateAndSortNRItems(oKeys, ref _lstOrderedNRItems);

                // An empty dictionary gives zero rows and no controls.
                this.tblMappings.RowCount = this._lstOrderedNRItems.Count;

                CreateNewControls();
            }
            finally {
                // Layout is resumed even if an override throws while the rows are rebuilt.
                ResumeLayout();
            }
        }


        #region Private Methods


        private void CreateNewControls() {

            //we want to reset the width of the autosized column with every property change
            this.tblMappings.ColumnStyles[1].SizeType = SizeType.AutoSize;

            int iCounter = 0;

            foreach (acNRBase oNRItem in _lstOrderedNRItems) {

                //Create our local label
                Label lblLocalItem = new Label();
                lblLocalItem.AutoSize = true;
                lblLocalItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lblLocalItem.Margin = new Padding(2, 0, 2, 0); // 2px left and right
                // The numeric suffix is the row index, which SetNewMapping and
                // ClearExistingControls rebuild from the name. It must match this item's position
                // in _lstOrderedNRItems.
                lblLocalItem.Name = sNR_ITEM_LABEL_PREFIX + iCounter.ToString();
                lblLocalItem.Text = GetNRItemValue(oNRItem);
                // With no cell given, the panel places controls in its three columns from left to
                // right and then down. Adding the label, arrow and combo in this order keeps each
                // row aligned.
                tblMappings.Controls.Add(lblLocalItem);

                //Create our arrow
                Label lblArrow = new Label();
                lblArrow.Anchor = System.Windows.Forms.AnchorStyles.Top;
                lblArrow.AutoSize = false;
                // The arrow takes the "Maps To" header's size so the arrows line up under it. The
                // size is copied when the arrow is created.
                lblArrow.Size = lblHeaderMapsTo.Size;
                lblArrow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblArrow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lblArrow.Margin = new Padding(2, 0, 2, 0); // 2px left and right
                lblArrow.Name = sARROW_LABEL_PREFIX + iCounter.ToString();
                lblArrow.Text = "->";
                tblMappings.Controls.Add(lblArrow);

                //Create our combo box
                ComboBox cmbQBItem = new ComboBox();
                cmbQBItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                cmbQBItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cmbQBItem.FormattingEnabled = true;
                cmbQBItem.Margin = new Padding(2);
                cmbQBItem.Name = sQB_ITEM_COMBO_PREFIX + iCounter.ToString();
                cmbQBItem.Size = new System.Drawing.Size(149, 21);
                tblMappings.Controls.Add(cmbQBItem);

                //populate the combo control with accounts and select the matching account
                PopulateComboWithAccounts(cmbQBItem, _lstQBItems, oNRItem);

                //needs to be added after we populate or else we'll get this event firing a ton
                cmbQBItem.SelectedIndexChanged += cmbQBItem_SelectedIndexChanged;

                iCounter++;
            }

            return;
        }


        private void ClearExistingControls() {

            for (int i = 0; i < tblMappings.RowCount; i++) {

                //NR item label
                tblMappings.Controls.RemoveByKey(sNR_ITEM_LABEL_PREFIX + i.ToString());

                //arrow label
                tblMappings.Controls.RemoveByKey(sARROW_LABEL_PREFIX + i.ToString());

                //QB Item dropdown
                tblMappings.Controls.RemoveByKey(sQB_ITEM_COMBO_PREFIX + i.ToString());
            }

            return;
        }

        
        private void PopulateComboWithAccounts(ComboBox cmbControl, IEnumerable<IQBBase> lstQBItems, acNRBase oNRItem) {

            //add all accounts into the combo control
            foreach (IQBBase oQBItem in lstQBItems) {

                cmbControl.Items.Add(GetQBItemValue(oQBItem));
            }


            //select the correct mapped value if this is a pre-configured control
            if(_lstQBItems.Count > 0 && _dictMappings.ContainsKey(oNRItem)) {

                IQBBase oMappedQB = _dictMappings[oNRItem];
                // IndexOf returns -1 for a null mapping or an item not in the list, and -1 leaves
                // the combo with no selection.
                cmbControl.SelectedIndex = _lstQBItems.IndexOf(oMappedQB);
            }

            return;
        }


        private int CountUnmapped() {

            int iUnmapped = 0;

            foreach (IQBBase oMap in _dictMappings.Values) {

                //an unmapped entry holds no QuickBooks item - we only
                // need to check this for a null.
                if(oMap == null) {

                    iUnmapped++;
                }
            }

            return iUnmapped;
        }

        
        private void SetNewMapping(ListControl cmbQBItem) {

            string sIdFromControl = cmbQBItem.Name;
            int iIndex;
            // The name suffix is the row's index into _lstOrderedNRItems, e.g. "cmbQBItem12" gives
            // 12. TrimStart strips any of the prefix's characters rather than the prefix as a
            // string, so this relies on the prefix holding no digits.
            bool bConvertTest = Int32.TryParse(sIdFromControl.TrimStart(sQB_ITEM_COMBO_PREFIX.ToCharArray()), out iIndex);


            // A name that does not parse leaves the mapping unchanged and raises no event.
            if(bConvertTest && iIndex >= 0) {

                acNRBase oNRItem = _lstOrderedNRItems[iIndex];
                IQBBase oNewMap = null;

                if(cmbQBItem.SelectedIndex >= 0) {
                    
                    // Combo items were added in _lstQBItems order, so the combo index is also the
                    // list index. SelectedIndex -1 leaves the mapping null, which counts as
                    // unmapped.
                    oNewMap = _lstQBItems[cmbQBItem.SelectedIndex];
                }

                // Null marks the record as unmapped. CountUnmapped counts exactly these nulls
                // across the whole dictionary.
                this._dictMappings[oNRItem] = oNewMap;

                if(this._oMappingChangedHandler != null) {

                    // Subscribers get the number of records still unmapped after this change, not
                    // the changed record.
                    this._oMappingChangedHandler(this, CountUnmapped());
                }
            }

            return;
        }


        #endregion


        #region Protected Methods


        /// <summary>
        /// UpdateHeaderText - Changes the header text.
        /// </summary>
        /// <param name="sNRHeaderText">New header text for the NR column</param>
        /// <param name="sQBHeaderText">New header text for the QuickBooks column</param>
        protected void UpdateHeaderText(string sNRHeaderText, string sQBHeaderText) {

            lblHeaderNRItem.Text = sNRHeaderText;
            lblHeaderQBItem.Text = sQBHeaderText;
        }
        
        /// <summary>
        /// GetQBItemValue - Determines from a QuickBooks Item, the value to use in the combo box to represent the Item.  This method will throw an exception if not overridden by inheriting classes.
        /// </summary>
        /// <param name="oQBItem">The QuickBooks item to examine.</param>
        /// <returns>A string value from the specified QuickBooks item to use as the title inside the combo box.</returns>
        protected virtual string GetQBItemValue(IQBBase oQBItem) {

            throw new NotImplementedException("Method override not found.  This method must be overridden in any class inheriting from ccQBBaseMappingControl.");
        }


        /// <summary>
        /// GetNRItemValue - Determines from a NW Item, the value to use in the label that accompanies a combo box.  This method will throw an exception if not overridden by inheriting classes.
        /// </summary>
        /// <param name="oNRItem">The NW item to examine.</param>
        /// <returns>A string value from the specified NW Item to use as the title inside the label.</returns>
        protected virtual string GetNRItemValue(acNRBase oNRItem) {

            throw new NotImplementedException("Method override not found.  This method must be overridden in any class inheriting from ccQBBaseMappingControl.");
        }
        

        /// <summary>
        /// PopulateAndSortNRItems - Populates and sorts the specified lstOrderedKeys list based on the oKeys specified.  This method is designed to reduce the over-all time complexity of the class.  It will throw an exception if this method is not overridden by inheriting classes.
        /// </summary>
        /// <param name="oKeys">The list of NW keys to be populated and sorted.</param>
        /// <param name="lstOrderedKeys">The list of sorted NW keys to be populated.</param>
        protected virtual void PopulateAndSortNRItems(Dictionary<acNRBase, IQBBase>.KeyCollection oKeys, ref List<acNRBase> lstOrderedKeys) {

            throw new NotImplementedException("Method override not found.  This method must be overridden in any class inheriting from ccQBBaseMappingControl.");
        }


        #endregion


        #region Event Handlers

        
        private void cmbQBItem_SelectedIndexChanged(object sender, EventArgs e) {

            ComboBox oCombo = (sender as ComboBox);

            if(oCombo != null) {

                SetNewMapping(oCombo);
            }
            else {

                // Only the combos created in CreateNewControls subscribe to this handler, so any
                // other sender is treated as an error.
                throw new Exception("The sender was not of type ComboBox.");
            }

            return;
        }


        #endregion



        #region Dispose and Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblHeaderNRItem = new System.Windows.Forms.Label();
            this.lblHeaderMapsTo = new System.Windows.Forms.Label();
            this.lblHeaderQBItem = new System.Windows.Forms.Label();
            this.tblMappings = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMappings = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMappings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderNRItem
            // 
            this.lblHeaderNRItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHeaderNRItem.AutoSize = true;
            this.lblHeaderNRItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderNRItem.Location = new System.Drawing.Point(56, 3);
            this.lblHeaderNRItem.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHeaderNRItem.Name = "lblHeaderNRItem";
            this.lblHeaderNRItem.Size = new System.Drawing.Size(56, 13);
            this.lblHeaderNRItem.TabIndex = 0;
            this.lblHeaderNRItem.Text = "Local Item";
            this.lblHeaderNRItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeaderMapsTo
            // 
            this.lblHeaderMapsTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHeaderMapsTo.AutoSize = true;
            this.lblHeaderMapsTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderMapsTo.Location = new System.Drawing.Point(170, 3);
            this.lblHeaderMapsTo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHeaderMapsTo.Name = "lblHeaderMapsTo";
            this.lblHeaderMapsTo.Size = new System.Drawing.Size(49, 13);
            this.lblHeaderMapsTo.TabIndex = 1;
            this.lblHeaderMapsTo.Text = "Maps To";
            // 
            // lblHeaderQBItem
            // 
            this.lblHeaderQBItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHeaderQBItem.AutoSize = true;
            this.lblHeaderQBItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderQBItem.Location = new System.Drawing.Point(251, 3);
            this.lblHeaderQBItem.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHeaderQBItem.Name = "lblHeaderQBItem";
            this.lblHeaderQBItem.Size = new System.Drawing.Size(108, 13);
            this.lblHeaderQBItem.TabIndex = 2;
            this.lblHeaderQBItem.Text = "QuickBooks Account";
            this.lblHeaderQBItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tblMappings
            // 
            this.tblMappings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblMappings.AutoSize = true;
            this.tblMappings.ColumnCount = 3;
            this.tblMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tblMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMappings.Location = new System.Drawing.Point(0, 3);
            this.tblMappings.Name = "tblMappings";
            this.tblMappings.RowCount = 1;
            this.tblMappings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMappings.Size = new System.Drawing.Size(381, 25);
            this.tblMappings.TabIndex = 6;
            // 
            // pnlMappings
            // 
            this.pnlMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMappings.AutoScroll = true;
            this.pnlMappings.Controls.Add(this.tblMappings);
            this.pnlMappings.Location = new System.Drawing.Point(3, 23);
            this.pnlMappings.Name = "pnlMappings";
            this.pnlMappings.Size = new System.Drawing.Size(384, 229);
            this.pnlMappings.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMappings, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(390, 255);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblHeaderNRItem, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblHeaderQBItem, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblHeaderMapsTo, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(390, 20);
            this.tableLayoutPanel2.TabIndex = 8;
            // 
            // ccQBBaseMappingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(30, 0);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ccQBBaseMappingControl";
            this.Size = new System.Drawing.Size(390, 255);
            this.pnlMappings.ResumeLayout(false);
            this.pnlMappings.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion


        #region Component Designer Defined Variables


        private System.Windows.Forms.Label lblHeaderNRItem;
        private System.Windows.Forms.Label lblHeaderMapsTo;
        private System.Windows.Forms.Label lblHeaderQBItem;
        private System.Windows.Forms.TableLayoutPanel tblMappings;
        private System.Windows.Forms.Panel pnlMappings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;


        #endregion
    }
}
