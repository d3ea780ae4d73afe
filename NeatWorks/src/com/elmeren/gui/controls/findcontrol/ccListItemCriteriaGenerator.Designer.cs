using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.database.sql;
using com.elmeren.utilities;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.findcontrol
{
    class ccListItemCriteriaGenerator : ccGenericCriteriaGenerator
    {
        private const string sCLASS_NAME = "ccListItemCriteriaGenerator";
#region Enumerated Types

        private enum enumCriteriaTypes
        {
            Selected = 0,
            NotSelected = 1,
            Contains = 2
        }
#endregion
#region Fields

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox tbxTextValue;
        private DevExpress.XtraEditors.ComboBoxEdit cbeCriteriaType;
        private DevExpress.XtraEditors.PopupContainerControl pccListItems;
        private ccCheckedListBox oListItemsCheckedListBox;
        private DevExpress.XtraEditors.PopupContainerEdit pceListItems;
        private System.Windows.Forms.Label lblText1;
        private ccCheckedListBox clbListItems;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private Hashtable htSQLConditions = new Hashtable();
        private Hashtable htVisibleDescriptions = new Hashtable();
        private enum_ccListItemCriteriaGenerator_Styles eStyle = enum_ccListItemCriteriaGenerator_Styles.NONE;
        private string sListNameOverride            = "";
        private ArrayList aoSelectedItemIDs         = new ArrayList();

        public event System.EventHandler ValuesChanged;
        private bool _notifyEnabled = true;
#endregion
#region Constructor & Destructor

        public ccListItemCriteriaGenerator()
        {
            InitializeComponent();
        }
#endregion

#region Public Member Functions

        public void Initialize()
        {
            cbeCriteriaType.Properties.Items.Clear();
            cbeCriteriaType.Properties.Items.Add("Selected");
            cbeCriteriaType.Properties.Items.Add("Not selected");
            cbeCriteriaType.Properties.Items.Add("Containing");

            htSQLConditions.Clear();

            htSQLConditions.Add(0 /*enumCriteriaTypes.Selected*/,		" (@col IN (@value)) ");
            htSQLConditions.Add(1 /*enumCriteriaTypes.NotSelected*/,	" (@col NOT IN (@value)) ");
            htSQLConditions.Add(2 /*enumCriteriaTypes.Contains*/,	" (@col IN (@value)) ");

            htVisibleDescriptions.Clear();
            htVisibleDescriptions.Add(0 /*enumCriteriaTypes.Selected*/,	"Among the %1 selected value(s)");
            htVisibleDescriptions.Add(1 /*enumCriteriaTypes.NotSelected*/,"Not among the %1 selected value(s)");
            htVisibleDescriptions.Add(2 /*enumCriteriaTypes.Contains*/,	"With a value containing the text '%1'");

            ResetControls();
        }

        public void Reinitialize()
        {
            GridDescriptor = GridDescriptor;
        }

        public enum_ccListItemCriteriaGenerator_Styles Style
        {
            get{return eStyle;}
            set
            {
                eStyle = value;

                if(Style.Equals(enum_ccListItemCriteriaGenerator_Styles.Standard))
                {
                    clbListItems.Visible = false;

                    lblText1.Visible = true;
                    cbeCriteriaType.Visible = true;
                    cbeCriteriaType.SelectedIndex = 0;
                    pceListItems.Visible = true;
                    pceListItems.Text = "Select Values...";
                    pceListItems.Location = this.tbxTextValue.Location;
                    pceListItems.Size = this.tbxTextValue.Size;
                    tbxTextValue.Visible = true;
                    tbxTextValue.Text = "";


                    chkSelectAll.Left = this.pceListItems.Left;
                    chkSelectAll.Top = this.pceListItems.Bottom + 3;
                    chkSelectAll.BackColor = System.Drawing.Color.WhiteSmoke;

                    this.Height = chkSelectAll.Top + chkSelectAll.Height+9;
                }

                else if(Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedComboBox))
                {
                    lblText1.Visible = false;
                    this.cbeCriteriaType.Visible = false; ;

                    clbListItems.Visible = false;
                    tbxTextValue.Visible = false;

                    chkSelectAll.Location = new Point(44, 30);


                    pceListItems.Visible = true;
                    pceListItems.Text = "Select Values...";
                    pceListItems.Location = cbeCriteriaType.Location;
                    pceListItems.Size = this.cbeCriteriaType.Size;

                    this.Height = chkSelectAll.Top + chkSelectAll.Height+9;
                }
                else if(Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
                {
                    lblText1.Visible = false;
                    this.cbeCriteriaType.Visible = false;
                    this.pceListItems.Visible = false;
                    tbxTextValue.Visible = false;

                    chkSelectAll.Location = new Point(20, 6);

                    clbListItems.Visible = true;
                    this.Height =  clbListItems.Top+clbListItems.Height+3;
                }

                if(Style == enum_ccListItemCriteriaGenerator_Styles.StandardHorizontalLayOut)
                {
                    clbListItems.Visible = false;

                    lblText1.Visible = true;
                    cbeCriteriaType.Visible = true;
                    cbeCriteriaType.SelectedIndex = 0;
                    cbeCriteriaType.Width = 110;
                    pceListItems.Visible = true;
                    pceListItems.Text = "Select Values...";
                    this.pceListItems.Location = this.tbxTextValue.Location;
                    this.pceListItems.Size = tbxTextValue.Size;
                    tbxTextValue.Visible = true;
                    tbxTextValue.Text = "";

                    this.cbeCriteriaType.Top = 0;
                    this.cbeCriteriaType.Left = 0;

                    this.lblText1.Left = this.cbeCriteriaType.Right + 6;
                    this.lblText1.Top = 3;

                    this.pceListItems.Left = this.lblText1.Right + 6;
                    this.pceListItems.Top = 0;

                    this.tbxTextValue.Left = this.lblText1.Right + 6;
                    this.tbxTextValue.Top = 0;

                    this.chkSelectAll.Left = this.pceListItems.Right + 6;
                    this.chkSelectAll.Top = 3;

                    this.Height = pceListItems.Height+3;
                    this.Width = chkSelectAll.Right + 3;

                }

            }
        }
        public override ArrayList ListOverride
        {
            set
            {
                oListItemsCheckedListBox.ListOverride = value;
                clbListItems.ListOverride = value;
                NotifyValuesChanged();
            }
        }
        public string ListNameOverride
        {
            set
            {
                sListNameOverride = value;
            }
        }
        public ArrayList SelectedItemIDs
        {
            set
            {
                if(value != null)
                {
                    aoSelectedItemIDs = value;
                }

                else
                {
                    aoSelectedItemIDs = new ArrayList();
                }

            }
            get
            {
                ccCheckedListBox oCheckedListBox = oListItemsCheckedListBox;
                if(Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
                {
                    oCheckedListBox = clbListItems;
                }


                if(cbeCriteriaType.SelectedIndex == (int) enumCriteriaTypes.Contains)
                {
                    return oCheckedListBox.getIDsForMatchingText(tbxTextValue.Text.Trim());								
                }
                else
                {
                    return oCheckedListBox.getCheckedIDs();	
                }
            }
        }
        public override void ResetControls()
        {
            if(OldCriteria == null)
            {

                cbeCriteriaType.SelectedIndex = 0;
                tbxTextValue.Text = "";
                chkSelectAll.Checked = false;

                SetupCheckedListBox(aoSelectedItemIDs);
                ChangeCheckedListBoxEditValue();

                if(this.oListItemsCheckedListBox.Items.Count == 0 && this.clbListItems.Items.Count == 0)
                {
                    chkSelectAll.Enabled = false;
                }

                else
                {
                    chkSelectAll.Enabled = true;
                }

            }

            else
            {

                ArrayList aoPreCheckedItems = new ArrayList();
                if(OldCriteria.VisibleSearchCriteria.Contains(@"containing"))
                {

                    cbeCriteriaType.SelectedIndex = (int) enumCriteriaTypes.Contains;
                    int nQuoteIndex = OldCriteria.VisibleSearchCriteria.IndexOf(@"'") + 1;
                    int nLastQuoteIndex = OldCriteria.VisibleSearchCriteria.LastIndexOf(@"'");

                    tbxTextValue.Text = OldCriteria.VisibleSearchCriteria.Substring(nQuoteIndex, nLastQuoteIndex - nQuoteIndex);
                }

                else
                {

                    if(OldCriteria.VisibleSearchCriteria.Contains(@"Not among the"))
                    {
                        cbeCriteriaType.SelectedIndex = (int) enumCriteriaTypes.NotSelected;
                    }

                    else if(OldCriteria.VisibleSearchCriteria.Contains(@"Among the"))
                    {
                        cbeCriteriaType.SelectedIndex = (int) enumCriteriaTypes.Selected;
                    }

                    tbxTextValue.Text = "";
                    aoPreCheckedItems = OldCriteria.ValueList;
                }

                SetupCheckedListBox(aoPreCheckedItems);
                ChangeCheckedListBoxEditValue();
            }
        }

        public override ccSearchConditionCriteria GenerateCriteria()
        {
            return GenerateCriteria(true);
        }

        public ccSearchConditionCriteria GenerateCriteria(bool allowUserMessages)
        {
            bool bHasErrors = false;
            string displayName = GridDescriptor.DisplayName;
            if (!sListNameOverride.Equals(""))
            {
                displayName = sListNameOverride;
            }
            string article = " a ";
            if (!displayName.ToUpper().Equals("USER"))
            {
                if (displayName.ToUpper().StartsWith("A") ||
                    displayName.ToUpper().StartsWith("E") ||
                    displayName.ToUpper().StartsWith("I") ||
                    displayName.ToUpper().StartsWith("O") ||
                    displayName.ToUpper().StartsWith("U"))
                {
                    article = " an ";
                }
            }
            ccCheckedListBox oCheckedListBox = oListItemsCheckedListBox;
            if (Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
            {
                oCheckedListBox = clbListItems;
            }
            switch (cbeCriteriaType.SelectedIndex)
            {
                case 0:
                    if (oCheckedListBox.CheckedItems.Count == 0)
                    {
                        bHasErrors = true;
                        if (allowUserMessages)
                        {
                            acUserMessages.showUserMessage(this.FindForm(), enumMessageNames.UsageError_SelectSomething, article + displayName);
                        }
                    }
                    break;
                case 2:
                    string sText = tbxTextValue.Text.Trim();
                    if (sText.Length == 0)
                    {
                        bHasErrors = true;
                        if (allowUserMessages)
                        {
                            acUserMessages.showUserMessage(this.FindForm(), enumMessageNames.UsageError_EnterText);
                        }
                        tbxTextValue.Focus();
                    }
                    else if (oCheckedListBox.getIDsForMatchingText(sText).Count == 0)
                    {
                        bHasErrors = true;
                        if (allowUserMessages)
                        {
                            acUserMessages.showUserMessage(this.FindForm(), enumMessageNames.UsageError_EnterOtherLookupText, GridDescriptor.DisplayName);
                        }
                        tbxTextValue.Focus();
                    }
                    break;
            }
            if (!bHasErrors)
            {
                ccSearchConditionCriteria oCriteria = new ccSearchConditionCriteria();

                switch (cbeCriteriaType.SelectedIndex)
                {
                    case (int)enumCriteriaTypes.Selected:
                    case (int)enumCriteriaTypes.NotSelected:
                        ArrayList lsIDs = oCheckedListBox.getCheckedIDs();
                        oCriteria.ValueList = lsIDs;
                        oCriteria.VisibleSearchCriteria = ((string)htVisibleDescriptions[cbeCriteriaType.SelectedIndex]).Replace("%1", oCriteria.getValueCount().ToString());
                        break;

                    case (int)enumCriteriaTypes.Contains:
                        string sText = tbxTextValue.Text.Trim();
                        oCriteria.ValueList = oCheckedListBox.getIDsForMatchingText(sText);
                        oCriteria.VisibleSearchCriteria = ((string)htVisibleDescriptions[cbeCriteriaType.SelectedIndex]).Replace("%1", sText);
                        break;
                }

                oCriteria.Descriptor = GridDescriptor;
                oCriteria.DBOperations = enumDBOperations.DBPStandardFindQuery;
                oCriteria.Comparator = (string)htSQLConditions[cbeCriteriaType.SelectedIndex];

                OldCriteria = oCriteria;
                return oCriteria;
            }

            return null;
        }

        public void SetCheckedStateForAll(bool bCheckedState)
        {
            _notifyEnabled = false;
            oListItemsCheckedListBox.SetCheckedStateForAll(bCheckedState);
            clbListItems.SetCheckedStateForAll(bCheckedState);
            _notifyEnabled = true;
            NotifyValuesChanged();
        }
#endregion

#region Protected Member Functions

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endregion
#region Private Member Functions

        private void ToggleControlComponents(enumCriteriaTypes eCriteriaType)
        {
            if(Style.Equals(enum_ccListItemCriteriaGenerator_Styles.Standard) || Style.Equals(enum_ccListItemCriteriaGenerator_Styles.StandardHorizontalLayOut))
            {
                switch(eCriteriaType)
                {
                    case enumCriteriaTypes.Selected:
                    case enumCriteriaTypes.NotSelected:
                        chkSelectAll.Visible = true;
                        tbxTextValue.Visible = false;
                        pceListItems.Visible = true;
                        lblText1.Text = "In the list:";

                        break;
                    case enumCriteriaTypes.Contains:
                        chkSelectAll.Visible = false;
                        pceListItems.Visible = false;
                        tbxTextValue.Visible = true;
                        lblText1.Text = "the text:";

                        break;
                }
            }
        }

        private void SetupCheckedListBox(ArrayList aoPreCheckedItems)
        {
            if(GridDescriptor != null)
            {
                if(!Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
                {
                    oListItemsCheckedListBox.setList(this.GridDescriptor, aoPreCheckedItems);
                }
                if (Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
                {
                    clbListItems.setList(this.GridDescriptor, aoPreCheckedItems);
                }
            }
        }

        private void ChangeCheckedListBoxEditValue()
        {
            if (GridDescriptor != null)
            {
                ccCheckedListBox oCheckedListBox = oListItemsCheckedListBox;
                if (Style.Equals(enum_ccListItemCriteriaGenerator_Styles.SimpleCheckedListBox))
                {
                    oCheckedListBox = clbListItems;
                }

                if (oCheckedListBox.Items.Count == 0)
                {
                    pceListItems.EditValue = "No " + GridDescriptor.DisplayName + "(s) to select";
                    SetSelectAllCheckState(false);
                    return;
                }

                if (oCheckedListBox.CheckedItems.Count == oCheckedListBox.Items.Count)
                {
                    pceListItems.EditValue = "All Selected " + GridDescriptor.DisplayName + "(s)";
                    SetSelectAllCheckState(true);
                    return;
                }

                else if (oCheckedListBox.CheckedItems.Count > 0)
                {
                    pceListItems.EditValue = oCheckedListBox.CheckedIndices.Count + " selected " + GridDescriptor.DisplayName + "(s)";
                    SetSelectAllCheckState(false);
                    return;
                }

                pceListItems.EditValue = "Select values...";
                SetSelectAllCheckState(false);
                return;
            }

            pceListItems.EditValue = "No values found";

        }

        private void SetSelectAllCheckState(bool bChecked)
        {
            chkSelectAll.CheckedChanged -= new System.EventHandler(this.chkSelectAll_CheckedChanged);
            chkSelectAll.Checked = bChecked;
            chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
        }

#endregion
#region Private Event Handlers

        private void cbeCriteriaType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ToggleControlComponents((enumCriteriaTypes)cbeCriteriaType.SelectedIndex);
            DirtyEvents.forceDirtyBitSetEvent(this);
        }

        private void oListItemsCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            this.ChangeCheckedListBoxEditValue();
            DirtyEvents.forceDirtyBitSetEvent(this);
        }

        private void pceListItems_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.ChangeCheckedListBoxEditValue();
        }

        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SetCheckedStateForAll(chkSelectAll.Checked);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "chkSelectAll_CheckedChanged(object, EventArgs)", ex);
            }
        }

        private void clbListItems_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            try
            {
                if (clbListItems.CheckedItems.Count == clbListItems.Items.Count)
                {
                    SetSelectAllCheckState(true);
                }
                DirtyEvents.forceDirtyBitSetEvent(this);
                NotifyValuesChanged();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "clbListItems_ItemCheck(object, ItemCheckEventArgs)", ex);
            }
        }

        private void NotifyValuesChanged()
        {
            if (ValuesChanged != null && _notifyEnabled)
            {
                ValuesChanged(this, new EventArgs());
            }
        }

        private void this_Resize(object sender, EventArgs e)
        {
            if (Style == enum_ccListItemCriteriaGenerator_Styles.StandardHorizontalLayOut)
            {
                return;
            }
            this.clbListItems.Height = this.Height - clbListItems.Top - 3;
            this.clbListItems.Width = this.Width- 45;
            this.cbeCriteriaType.Width = this.Width - 25 -  cbeCriteriaType.Left;
            this.pceListItems.Width = this.Width - 25 - pceListItems.Left;
        }

        private void pceListItems_Click(object sender, EventArgs e)
        {
            try
            {
                SetupCheckedListBox(oListItemsCheckedListBox.getCheckedIDs());
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "pceListItems_Click(object, ButtonPressedEventArgs)", ex, "There was an error refreshing the list values in the checked list box on the opening of the popup container.", false, false);
            }
        }

#endregion



        private void InitializeComponent()
        {
            this.cbeCriteriaType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pccListItems = new DevExpress.XtraEditors.PopupContainerControl();
            this.oListItemsCheckedListBox = new com.elmeren.gui.controls.ccCheckedListBox();
            this.pceListItems = new DevExpress.XtraEditors.PopupContainerEdit();
            this.tbxTextValue = new System.Windows.Forms.TextBox();
            this.lblText1 = new System.Windows.Forms.Label();
            this.clbListItems = new com.elmeren.gui.controls.ccCheckedListBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).BeginInit();
            this.pccListItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oListItemsCheckedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceListItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbListItems)).BeginInit();
            this.SuspendLayout();
            // 
            // cbeCriteriaType
            // 
            this.cbeCriteriaType.Location = new System.Drawing.Point(16, 4);
            this.cbeCriteriaType.Margin = new System.Windows.Forms.Padding(2);
            this.cbeCriteriaType.Name = "cbeCriteriaType";
            this.cbeCriteriaType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.cbeCriteriaType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cbeCriteriaType.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeCriteriaType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbeCriteriaType.Size = new System.Drawing.Size(196, 20);
            this.cbeCriteriaType.TabIndex = 0;
            this.cbeCriteriaType.SelectedIndexChanged += new System.EventHandler(this.cbeCriteriaType_SelectedIndexChanged);
            // 
            // pccListItems
            // 
            this.pccListItems.Controls.Add(this.oListItemsCheckedListBox);
            this.pccListItems.Location = new System.Drawing.Point(8, 99);
            this.pccListItems.Margin = new System.Windows.Forms.Padding(2);
            this.pccListItems.Name = "pccListItems";
            this.pccListItems.Size = new System.Drawing.Size(272, 62);
            this.pccListItems.TabIndex = 27;
            // 
            // oListItemsCheckedListBox
            // 
            this.oListItemsCheckedListBox.CheckOnClick = true;
            this.oListItemsCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oListItemsCheckedListBox.Location = new System.Drawing.Point(0, 0);
            this.oListItemsCheckedListBox.Margin = new System.Windows.Forms.Padding(2);
            this.oListItemsCheckedListBox.Name = "oListItemsCheckedListBox";
            this.oListItemsCheckedListBox.Size = new System.Drawing.Size(272, 62);
            this.oListItemsCheckedListBox.TabIndex = 3;
            this.oListItemsCheckedListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.oListItemsCheckedListBox_ItemCheck);
            // 
            // pceListItems
            // 
            this.pceListItems.EditValue = "Select Values...";
            this.pceListItems.Location = new System.Drawing.Point(68, 27);
            this.pceListItems.Margin = new System.Windows.Forms.Padding(2);
            this.pceListItems.Name = "pceListItems";
            this.pceListItems.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.pceListItems.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.pceListItems.Properties.PopupControl = this.pccListItems;
            this.pceListItems.Properties.PopupSizeable = false;
            this.pceListItems.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.pceListItems.Size = new System.Drawing.Size(144, 20);
            this.pceListItems.TabIndex = 28;
            this.pceListItems.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.pceListItems_Closed);
            this.pceListItems.Click += new System.EventHandler(this.pceListItems_Click);
            // 
            // tbxTextValue
            // 
            this.tbxTextValue.BackColor = System.Drawing.Color.White;
            this.tbxTextValue.Location = new System.Drawing.Point(68, 28);
            this.tbxTextValue.Margin = new System.Windows.Forms.Padding(2);
            this.tbxTextValue.Name = "tbxTextValue";
            this.tbxTextValue.Size = new System.Drawing.Size(145, 20);
            this.tbxTextValue.TabIndex = 29;
            this.tbxTextValue.Visible = false;
            // 
            // lblText1
            // 
            this.lblText1.AutoSize = true;
            this.lblText1.BackColor = System.Drawing.Color.Transparent;
            this.lblText1.ForeColor = System.Drawing.Color.Black;
            this.lblText1.Location = new System.Drawing.Point(14, 30);
            this.lblText1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(52, 13);
            this.lblText1.TabIndex = 30;
            this.lblText1.Text = "In the list:";
            this.lblText1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clbListItems
            // 
            this.clbListItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbListItems.CheckOnClick = true;
            this.clbListItems.Location = new System.Drawing.Point(16, 22);
            this.clbListItems.Margin = new System.Windows.Forms.Padding(2);
            this.clbListItems.Name = "clbListItems";
            this.clbListItems.Size = new System.Drawing.Size(196, 176);
            this.clbListItems.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", ((DevExpress.Utils.StyleOptions)((((((((((((DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseVertAlignment) 
            | DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
            | DevExpress.Utils.StyleOptions.UseFont) 
            | DevExpress.Utils.StyleOptions.UseForeColor) 
            | DevExpress.Utils.StyleOptions.UseBackColor) 
            | DevExpress.Utils.StyleOptions.UseImage) 
            | DevExpress.Utils.StyleOptions.UseBorderColor) 
            | DevExpress.Utils.StyleOptions.UseBorderStyle) 
            | DevExpress.Utils.StyleOptions.UseStringFormat) 
            | DevExpress.Utils.StyleOptions.UseWordWrap) 
            | DevExpress.Utils.StyleOptions.UseTextOptions))), true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.clbListItems.TabIndex = 31;
            this.clbListItems.Visible = false;
            this.clbListItems.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbListItems_ItemCheck);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.ForeColor = System.Drawing.Color.Blue;
            this.chkSelectAll.Location = new System.Drawing.Point(16, 4);
            this.chkSelectAll.Margin = new System.Windows.Forms.Padding(2);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 17);
            this.chkSelectAll.TabIndex = 34;
            this.chkSelectAll.Text = "(Select All)";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // ccListItemCriteriaGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.clbListItems);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.pceListItems);
            this.Controls.Add(this.lblText1);
            this.Controls.Add(this.tbxTextValue);
            this.Controls.Add(this.pccListItems);
            this.Controls.Add(this.cbeCriteriaType);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ccListItemCriteriaGenerator";
            this.Size = new System.Drawing.Size(232, 200);
            this.Resize += new System.EventHandler(this.this_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).EndInit();
            this.pccListItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oListItemsCheckedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceListItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbListItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
