/*
 * Lets the user build search criteria either for containers (expense reports or document folders)
 * or for the items inside them (receipts or documents), run the search, and then show a results
 * summary in place of the criteria panel. Setting ContainerObjectType picks the item type and
 * calls ResetFields, which loads the searchable fields into cbeFields and, through
 * ToggleCriteriaGeneratorControl, shows a typed criteria generator that is created on first use.
 * Add and Search store the generated criteria in one of three multi-value tables chosen by
 * CriteriaInUse. Search turns that table into SQL with ccSQLFactory and passes it to the matching
 * manager screen. Changes to layout and visibility are reported to the owner through StateChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using MiraTro.Components.Logging;
using MiraTro.Components.Controls;
using com.elmeren.gui.forms;
using com.elmeren.database.factories;
using com.elmeren.state;
using com.elmeren.database.sql;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.gui.forms.tips;

namespace com.elmeren.gui.controls.findcontrol
{
    internal partial class ccFindControl : UserControl
    {
        #region Class-specific Variables/Properties
        /// <summary>
        /// Passed as the class-name argument in every ccErrorLogger.logError call below.
        /// </summary>
        private const string sCLASSNAME = "ccFindControl";
        /// <summary>
        /// Header text shown on the criteria panel; Initialize and btnReviseSearch_Click put it
        /// back after the results view has set "Search Results".
        /// </summary>
        private const string ADVANCED_SEARCH = "Advanced Search";

        /// <summary>
        /// Sent through StateChanged. This class raises Minimized, Maximized, CloseAndShowAll,
        /// SingleCriteriaSelected and MultipleCriteriaSelected; Close, ShowAll and Activated are
        /// not raised in this class.
        /// </summary>
        public enum State { Minimized, Maximized, Close, ShowAll, CloseAndShowAll, Activated, SingleCriteriaSelected, MultipleCriteriaSelected };
        public delegate void StateChangedDelegate(ccFindControl.State state);
        /// <summary>
        /// Matches cbeCriteriaQuantity by position: index 0 ("a single") is Single and index 1
        /// ("multiple") is Multiple.
        /// </summary>
        public enum enumQuantity { Single, Multiple };
        
        /// <summary>
        /// Selects the table CriteriaInUse returns, and decides whether btnSearch_Click replaces
        /// the criteria or adds to them.
        /// </summary>
        private enumQuantity _eQuantity = enumQuantity.Single;
        /// <summary>
        /// Runs in step with cbeFields.Properties.Items, so combo index i is the descriptor at
        /// _lstFields[i]. ResetFields keeps the two aligned, and ToggleCriteriaGeneratorControl
        /// relies on that.
        /// </summary>
        private List<ccGridDescriptor> _lstFields;
        /// <summary>
        /// Replaced on every ResetFields call with the manager for the object type being searched.
        /// </summary>
        private ccGridDescriptorManager _oDescriptorManager;
        /// <summary>
        /// Records whether the criteria panel or the results panel is the current view.
        /// ControlHeight uses it to pick a formula, and RestoreControl uses it to decide which
        /// panel to show again.
        /// </summary>
        private ccFindControl.mode _controlMode;
        private bool _minimized;
        /// <summary>
        /// When true, Search removes the UserId criterion from the table in use after it runs and
        /// then clears the flag.
        /// </summary>
        private bool _bAutoAddedUserCriteria;
        
        public enum mode { SelectCriteria, ShowResults };

        /// <summary>
        /// Height the owner needs to fit the current view. It is computed from where the lowest
        /// visible element sits. Example in results mode: header 26, panel top 41, panel height 62
        /// gives 26 + 41 + 62 + 3 = 132.
        /// </summary>
        public int ControlHeight
        {
            get
            {
                // Results mode measures to the criteria summary. Single mode measures to the
                // bottom of the generator panel. Multiple mode measures to the bottom of the
                // Search button, which sits below the criteria list.
                if (_controlMode == mode.ShowResults)
                    return stripedHeader.Height + searchCriteriaDisplayPanel.Top + searchCriteriaDisplayPanel.Height + 3;
                else if (cbeCriteriaQuantity.SelectedIndex == 0)
                    return stripedHeader.Height + pnlActiveCriteria.Bottom + 5;
                else
                    return stripedHeader.Height + btnSearch.Top + btnSearch.Height + 15;
            }
        }

        public int HeaderHeight
        {
            get { return this.stripedHeader.Height; }
        }

        /// <summary>
        /// Setting this also sets AutoScroll on both inner panels, so MinimizeControl and
        /// RestoreControl switch scrolling for all three at once.
        /// </summary>
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                this.pnlSearchCriteria.AutoScroll = value;
                this.pnlSearchResults.AutoScroll = value;
                base.AutoScroll = value;
            }
        } 
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ccFindControl()
        {
            // The designer controls must exist before Initialize, because Initialize clears and
            // positions them.
            InitializeComponent();
            this.Initialize();
        }

        #region Events and Methods
        /// <summary>
        /// When a DevExpress combo has focus, the wheel event is not passed to the base class. This
        /// stops the whole control from scrolling while the wheel moves through the combo's items.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!(this.ActiveControl is ComboBoxEdit))
                base.OnMouseWheel(e);
        }

        #region variables
        /// <summary>
        /// Starts with an empty handler, so the direct calls to _stateChangedDelegate work even
        /// when nothing has subscribed.
        /// </summary>
        private event StateChangedDelegate _stateChangedDelegate = delegate { };
        /// <summary>
        /// Owners subscribe here to resize or hide their layout when the control changes state.
        /// </summary>
        public event StateChangedDelegate StateChanged
        {
            add { _stateChangedDelegate += value; }
            remove { _stateChangedDelegate -= value; }
        }

        // Multiple-criteria containers
        private readonly ccMultiValueHashTable _oMultipleContainerCriteria = new ccMultiValueHashTable();

        // Multiple-criteria documents
        private readonly ccMultiValueHashTable _oMultipleDocumentCriteria = new ccMultiValueHashTable();

        // Single-criteria
        private readonly ccMultiValueHashTable _oSingleCriteria = new ccMultiValueHashTable();

        // Type of 'Container' (i.e., Expense Report or Document Folder)
        private enumObjectTypes _eContainerObjectType = enumObjectTypes.NOTHING;

        // Type of 'Item' type of object being examined/searched for - defaults to the container object type
        private enumObjectTypes _eSelectedObjectType = enumObjectTypes.NOTHING;

        // Links to their associated criteria
        private Hashtable _htLinkLabelAssociations = new Hashtable();
        #endregion

        #region public properties
        /// <summary>
        /// The type of Container Object being displayed - (i.e., Expense Report or Document Folder)
        /// </summary>
        public enumObjectTypes ContainerObjectType
        {
            get { return _eContainerObjectType; }
            // Does nothing when the value does not change. Otherwise the item type is set to ElRec
            // for ExpenseReport or DigitalDoc for DigitalDocContainer, and the
            // "Receipts"/"Documents" label is updated to match. Any other value keeps the previous
            // item type. The field list and criteria display are then rebuilt for that type.
            set
            {
                if (!value.Equals(_eContainerObjectType))
                {
                    _eContainerObjectType = value;

                    // Update search options
                    if (_eContainerObjectType.Equals(enumObjectTypes.ExpenseReport))
                    {
                        chkDocuments.Text = "Receipts";
                        _eSelectedObjectType = enumObjectTypes.ElRec;
                    }
                    else if (_eContainerObjectType.Equals(enumObjectTypes.DigitalDocContainer))
                    {
                        chkDocuments.Text = "Documents";
                        _eSelectedObjectType = enumObjectTypes.DigitalDoc;
                    }

                    ResetFields();
                    RefreshCriteriaList();
                }
            }
        }

        /// <summary>
        /// List Item-specific Criteria Generator
        /// </summary>
        private ccListItemCriteriaGenerator ListItemCriteriaGenerator
        {
            // Created on first access at the active generator's location, hidden, and added to
            // pnlActiveCriteria; later calls return the same instance. The size is set again on
            // every access, with a height scaled by ccDPIUtil from 80.
            get
            {
                if (oListItemCriteriaGenerator == null)
                {
                    oListItemCriteriaGenerator = new ccListItemCriteriaGenerator();
                    this.oListItemCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.oListItemCriteriaGenerator.GridDescriptor = null;
                    this.oListItemCriteriaGenerator.Location = this.oActiveCriteriaGenerator.Location;
                    this.oListItemCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    this.oListItemCriteriaGenerator.Name = "oListItemCriteriaGenerator";
                    this.oListItemCriteriaGenerator.OldCriteria = null;
                    this.oListItemCriteriaGenerator.Style = enum_ccListItemCriteriaGenerator_Styles.Standard;
                    this.oListItemCriteriaGenerator.TabIndex = 70;
                    this.oListItemCriteriaGenerator.Visible = false;
                    this.oListItemCriteriaGenerator.Initialize();

                    this.pnlActiveCriteria.Controls.Add(this.oListItemCriteriaGenerator);
                }
                oListItemCriteriaGenerator.Size = new System.Drawing.Size(288, ccDPIUtil.getRelativeFontintValue(80));
                return oListItemCriteriaGenerator;
            }
        }

        /// <summary>
        /// Date-specific Criteria Generator
        /// </summary>
        private ccDateCriteriaGenerator DateCriteriaGenerator
        {
            // Created once, in the same way as the list generator. Its fixed size of 288 x 107 is
            // the tallest of the generators here.
            get
            {
                if (oDateCriteriaGenerator == null)
                {
                    oDateCriteriaGenerator = new ccDateCriteriaGenerator();
                    this.oDateCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.oDateCriteriaGenerator.GridDescriptor = null;
                    this.oDateCriteriaGenerator.Location = this.oActiveCriteriaGenerator.Location;
                    this.oDateCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    this.oDateCriteriaGenerator.Name = "oDateCriteriaGenerator";
                    this.oDateCriteriaGenerator.OldCriteria = null;
                    this.oDateCriteriaGenerator.Style = ccDateCriteriaGenerator.enumStyles.All;
                    this.oDateCriteriaGenerator.TabIndex = 69;
                    this.oDateCriteriaGenerator.Visible = false;

                    this.pnlActiveCriteria.Controls.Add(this.oDateCriteriaGenerator);
                }
                oDateCriteriaGenerator.Size = new System.Drawing.Size(288, 107);
                return oDateCriteriaGenerator;
            }
        }

        /// <summary>
        /// Text-specific Criteria Generator
        /// </summary>
        private ccTextCriteriaGenerator TextCriteriaGenerator
        {
            // Created once in the same way. It uses a single-row height of 30.
            get
            {
                if (oTextCriteriaGenerator == null)
                {
                    oTextCriteriaGenerator = new ccTextCriteriaGenerator();
                    this.oTextCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.oTextCriteriaGenerator.GridDescriptor = null;
                    this.oTextCriteriaGenerator.Location = this.oActiveCriteriaGenerator.Location;
                    this.oTextCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    this.oTextCriteriaGenerator.Name = "oTextCriteriaGenerator";
                    this.oTextCriteriaGenerator.OldCriteria = null;
                    this.oTextCriteriaGenerator.TabIndex = 71;
                    this.oTextCriteriaGenerator.Visible = false;
                    this.oTextCriteriaGenerator.Initialize();

                    this.pnlActiveCriteria.Controls.Add(this.oTextCriteriaGenerator);
                }
                oTextCriteriaGenerator.Size = new System.Drawing.Size(288, 30);
                return oTextCriteriaGenerator;
            }
        }

        /// <summary>
        /// Numeric-specific Criteria Generator
        /// </summary>
        private ccNumericCriteriaGenerator NumericCriteriaGenerator
        {
            // Created once in the same way. It shares the 288 x 30 size of the text generator.
            get
            {
                if (oNumericCriteriaGenerator == null)
                {
                    oNumericCriteriaGenerator = new ccNumericCriteriaGenerator();
                    this.oNumericCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.oNumericCriteriaGenerator.GridDescriptor = null;
                    this.oNumericCriteriaGenerator.Location = this.oActiveCriteriaGenerator.Location;
                    this.oNumericCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    this.oNumericCriteriaGenerator.Name = "oNumericCriteriaGenerator";
                    this.oNumericCriteriaGenerator.OldCriteria = null;
                    this.oNumericCriteriaGenerator.TabIndex = 71;
                    this.oNumericCriteriaGenerator.Visible = false;
                    this.oNumericCriteriaGenerator.Initialize();

                    this.pnlActiveCriteria.Controls.Add(this.oNumericCriteriaGenerator);
                }
                oNumericCriteriaGenerator.Size = new System.Drawing.Size(288, 30);
                return oNumericCriteriaGenerator;
            }
        }

        /// <summary>
        /// Boolean-specific Criteria Generator
        /// </summary>
        private ccBooleanCriteriaGenerator BooleanCriteriaGenerator
        {
            // Created once in the same way. At 23 pixels it is the shortest generator.
            get
            {
                if (oBooleanCriteriaGenerator == null)
                {
                    oBooleanCriteriaGenerator = new ccBooleanCriteriaGenerator();
                    this.oBooleanCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.oBooleanCriteriaGenerator.GridDescriptor = null;
                    this.oBooleanCriteriaGenerator.Location = this.oActiveCriteriaGenerator.Location;
                    this.oBooleanCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    this.oBooleanCriteriaGenerator.Name = "oBooleanCriteriaGenerator";
                    this.oBooleanCriteriaGenerator.OldCriteria = null;
                    this.oBooleanCriteriaGenerator.TabIndex = 70;
                    this.oBooleanCriteriaGenerator.Visible = false;
                    this.oBooleanCriteriaGenerator.Initialize();

                    this.pnlActiveCriteria.Controls.Add(this.oBooleanCriteriaGenerator);
                }
                oBooleanCriteriaGenerator.Size = new System.Drawing.Size(288, 23);
                return oBooleanCriteriaGenerator;
            }
        }

        /// <summary>
        /// Determines which Hashtable (single or multi) of criteria is in use
        /// </summary>
        private ccMultiValueHashTable CriteriaInUse
        {
            // Single mode always uses _oSingleCriteria, whatever the object type. Multiple mode
            // keeps separate lists by kind. For example, with Folders selected (ExpenseReport)
            // criteria go to the container table, and after switching to Receipts (ElRec) the
            // document table is shown. Each list is kept until it is cleared.
            get
            {
                if (_eQuantity.Equals(enumQuantity.Single))
                    return _oSingleCriteria;

                if (_eSelectedObjectType.Equals(enumObjectTypes.ExpenseReport) || _eSelectedObjectType.Equals(enumObjectTypes.DigitalDocContainer))
                    return _oMultipleContainerCriteria;

                return _oMultipleDocumentCriteria;
            }
        }

        /// <summary>
        /// Gets/Sets the number of criteria being inputted - i.e., one at a time vs. multiple at a time
        /// </summary>
        public enumQuantity Quantity
        {
            get { return _eQuantity; }
            // Syncs the label, the combo index and the visibility of Add and the criteria list
            // with the new value. cbeCriteriaQuantity_SelectedIndexChanged also calls this setter,
            // which writes the same index back, so the combo and the field stay consistent.
            set
            {
                _eQuantity = value;
                if (_eQuantity.Equals(enumQuantity.Single))
                {
                    this.lblStep2Text.Text = "Select a field and define criteria:";
                    this.cbeCriteriaQuantity.SelectedIndex = 0;
                    this.btnAdd.Visible = false;
                    this.oCriteriaDisplay.Visible = false;
                    // Single mode has no criteria list, so the Search and Cancel buttons move up
                    // to the row used by Revise Search.
                    this.btnSearch.Top = this.btnReviseSearch.Top;
                    this.btnCancelSearch.Top = this.btnSearch.Top;
                }
                else if (_eQuantity.Equals(enumQuantity.Multiple))
                {
                    this.lblStep2Text.Text = "Select a field, define and Add criteria:";
                    this.cbeCriteriaQuantity.SelectedIndex = 1;
                    this.btnAdd.Visible = true;
                    this.pbStep3.Visible = true;
                    this.lblStep3Text.Visible = true;
                    // Redraws the list from the multiple-criteria table before it is made visible,
                    // so it does not show entries from the single table.
                    this.RefreshCriteriaList();
                    this.oCriteriaDisplay.Visible = true;
                    
                    // Puts btnSearch just below the criteria list, with a gap scaled by ccDPIUtil
                    // from 8. Cancel is then aligned to the same top.
                    ccDPIUtil.adjustTop(btnSearch, oCriteriaDisplay, ccDPIUtil.getRelativeFontintValue(8));
                    this.btnCancelSearch.Top = this.btnSearch.Top;
                }
            }
        }

        #endregion

        #region Initializing

        /// <summary>
        /// Initializes the criteria
        /// </summary>
        public void Initialize()
        {
            // Returns the control to a blank single-criteria state: all three tables are emptied,
            // the item option is selected and the criteria panel is shown. The field list is
            // rebuilt only once an item type is known. At construction the type is still NOTHING,
            // so that step is skipped. Errors are logged and not rethrown.
            try
            {
                this._minimized = false;
                this._oSingleCriteria.Clear();
                this._oMultipleDocumentCriteria.Clear();
                this._oMultipleContainerCriteria.Clear();
                // Checking the item option may raise chkReceiptsFolders_CheckedChanged, which
                // resets the fields if a container type was selected.
                this.chkDocuments.Checked = true;
                this.btnAdd.Enabled = false;

                // Index 0 means single mode. When the index changes,
                // cbeCriteriaQuantity_SelectedIndexChanged applies it.
                cbeCriteriaQuantity.SelectedIndex = 0;

                if (!_eSelectedObjectType.Equals(enumObjectTypes.NOTHING))
                    ResetFields();

                this.oCriteriaDisplay.Initialize();
                this.RefreshCriteriaList();
                // In single mode this removes the step-3 controls from the table. Both panels are
                // then docked to fill, with the criteria panel on top.
                SetControlPositionsAndLayoutSize();
                pnlSearchCriteria.Dock = DockStyle.Fill;
                pnlSearchCriteria.BringToFront();
                pnlSearchResults.Dock = DockStyle.Fill;
                stripedHeader.Text = ADVANCED_SEARCH;

                this.pnlSearchCriteria.HorizontalScroll.Visible = false;

                // Set last, so ControlHeight reports the criteria layout once setup has finished.
                _controlMode = mode.SelectCriteria;
            }
            catch (Exception e)
            {
                ccErrorLogger.logError(sCLASSNAME, "Initialize()", e, "There was an error initializing the find control.", false, false);
            }
        }

        /// <summary>
        /// Updates the list of criteria
        /// </summary>
        private void RefreshCriteriaList()
        {
            // DisplayCriteriaList returns a map from each displayed link to an object[] key
            // {descriptor, index}. oCriteriaDisplay_ManageCriteria reads that map, so it is
            // replaced on each redraw to match the current list. Failures are logged.
            try
            {
                _htLinkLabelAssociations = oCriteriaDisplay.DisplayCriteriaList(this.CriteriaInUse);
            }
            catch (Exception e)
            {
                ccErrorLogger.logError(sCLASSNAME, "RefreshCriteriaList()", e, "There was an error refreshing the active criteria display.", false, true);
            }
        }

        /// <summary>
        /// Resets the fields combobox based on the selected option
        /// </summary>
        private void ResetFields()
        {
            // Reloads the searchable fields for the current item type and sorts them by visible
            // name.
            _oDescriptorManager = ccObjectManager.getGridDescriptorManager(_eSelectedObjectType);
            _lstFields = new List<ccGridDescriptor>();

            this.cbeFields.Properties.Items.Clear();

            _lstFields = _oDescriptorManager.GetSearchableGridDescriptors();
            _lstFields.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_VISIBLENAME, true));

            // Fields of type Lines are dropped from _lstFields instead of being added to the
            // combo. The i-- after RemoveAt re-checks the element that moved into slot i. Example:
            // [A, Lines, B] removes Lines at i=1, steps back to 0, then checks B at 1, leaving [A,
            // B] next to combo items [A, B].
            for (int i = 0; i < _lstFields.Count; i++)
            {
                if (_lstFields[i].DataTypeId != (int)ccDatabaseUtility.enumFieldDataTypes.Lines)
                {
                    cbeFields.Properties.Items.Add(_lstFields[i].DisplayName);
                }
                else
                {
                    _lstFields.RemoveAt(i);
                    i--;
                }
            }

            // The handler is detached while index 0 is set, so the generator is switched only
            // once, by the direct call. An empty field list makes _lstFields[0] throw inside
            // ToggleCriteriaGeneratorControl.
            this.cbeFields.SelectedIndexChanged -= new EventHandler(this.cbeFields_SelectedIndexChanged);
            cbeFields.SelectedIndex = 0;
            ToggleCriteriaGeneratorControl(this.cbeFields.SelectedIndex);
            this.cbeFields.SelectedIndexChanged += new EventHandler(this.cbeFields_SelectedIndexChanged);
        }

        #endregion

        #region Performing Search

        /// <summary>
        /// Get output
        /// </summary>
        private void Search(ccMultiValueHashTable htCriteria)
        {
            // An empty table only shows a message. Otherwise the SQL is built, the manager screen
            // loads the results, and the label is updated. The finally block always restores the
            // default cursor, including on the early return and when an exception passes up to
            // btnSearch_Click.
            try
            {
                if (htCriteria.Count == 0)
                {
                    MessageBox.Show(this, "There is no criteria in use.  Please add criteria before continuing.", "No Criteria In Use");
                    return;
                }
                ccCursor.WaitCursor();
                string sSQL = SetSQL(htCriteria);
                int iResultCount = 0;
                string sItemType = "";

                // iResultCount goes in as 0 and comes back as the count. sItemType is filled
                // through ref.
                iResultCount = ProcessSearchAndGetResultCount(sSQL, iResultCount, ref sItemType);

                SetResultsLabel(iResultCount, sItemType);

                if (_bAutoAddedUserCriteria)
                {
                    // The auto-added UserId criterion is removed from the table in use only after
                    // the search, so it affects this query but is not kept.
                    CriteriaInUse.Remove(ccObjectManager.getGridDescriptorManager(_eSelectedObjectType).GetDescriptor("UserId"));
                    _bAutoAddedUserCriteria = false;
                }
            }
            finally
            {
                ccCursor.ForceDefault();
            }
        }

        /// <summary>
        /// Sends the SQL to the manager screen for the container type, and that screen returns how
        /// many records it found. The label is plural when the count is not 1: 0 gives "Receipts"
        /// and 1 gives "Receipt". Any other container type returns the count unchanged and leaves
        /// sItemType empty.
        /// </summary>
        private int ProcessSearchAndGetResultCount(string sSQL, int iResultCount, ref string sItemType)
        {
            if (this._eContainerObjectType.Equals(enumObjectTypes.ExpenseReport))
            {
                ccExpenseReportManagerScreen manager = (ccExpenseReportManagerScreen) ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen);
                QueriedExpenseReportFactory factory = new QueriedExpenseReportFactory(sSQL, _eSelectedObjectType);
                iResultCount = manager.LoadFoundRecordsIntoGrids(factory, _eSelectedObjectType);
                sItemType = GetResultItemType(iResultCount != 1);
            }
            else if (this._eContainerObjectType.Equals(enumObjectTypes.DigitalDocContainer))
            {
                QueriedDocumentFolderFactory factory = new QueriedDocumentFolderFactory(sSQL, _eSelectedObjectType);
                iResultCount = ((ccDigitalDocManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen)).processFindControlSearch(factory, _eSelectedObjectType);
                sItemType = GetResultItemType(iResultCount != 1);
            }
            return iResultCount;
        }

        /// <summary>
        /// Picks the columns to select for the item type. Item tables pass true and container
        /// tables pass false. A type not listed gives an empty column list. The statement is built
        /// from a clone of the criteria table, not the table itself.
        /// </summary>
        private string SetSQL(ccMultiValueHashTable htCriteria)
        {
            ArrayList lstFieldsToPull = new ArrayList();
            switch (this._eSelectedObjectType)
            {
                case enumObjectTypes.ExpenseReport:
                    lstFieldsToPull = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.FinancialContainer, false);
                    break;
                case enumObjectTypes.ElRec:
                    lstFieldsToPull = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.FinancialDoc, true);
                    break;
                case enumObjectTypes.DigitalDocContainer:
                    lstFieldsToPull = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDocContainer, false);
                    break;
                case enumObjectTypes.DigitalDoc:
                    lstFieldsToPull = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDoc, true);
                    break;
            }

            return ccSQLFactory.getSQLSelectStatement(lstFieldsToPull, htCriteria.Clone() as ccMultiValueHashTable, new ArrayList(), true, true);
        }

        /// <summary>
        /// Both container types are shown to the user as "Folder(s)", whether they are expense
        /// reports or document folders. An unknown type gives an empty string.
        /// </summary>
        private string GetResultItemType(bool setTypeNamePlural)
        {
            string sReturn = "";
            switch (this._eSelectedObjectType)
            {
                case enumObjectTypes.ExpenseReport:
                case enumObjectTypes.DigitalDocContainer:
                    sReturn = setTypeNamePlural ? "Folders" : "Folder";
                    break;
                case enumObjectTypes.ElRec:
                    sReturn = setTypeNamePlural ? "Receipts" : "Receipt";
                    break;
                case enumObjectTypes.DigitalDoc:
                    sReturn = setTypeNamePlural ? "Documents" : "Document";
                    break;
            }
            return sReturn;
        }

        /// <summary>
        /// Sets the number of results found
        /// </summary>
        private void SetResultsLabel(int iDocumentCount, string sDocumentType)
        {
            // Example: 5 and "Receipts" produce "5 Receipts found using the following criteria:".
            this.lblResults.Text = iDocumentCount + " " + sDocumentType + " found using the following criteria:";
        }

        #endregion

        #region Criteria Generation
        /// <summary>
        /// Renders the proper criteria generation control based upon the selected combobox index
        /// </summary>
        private void ToggleCriteriaGeneratorControl(int iSelectedIndex)
        {
            // Remove any old criteria generator:
            if (this.oActiveCriteriaGenerator != null)
            {
                // The outgoing generator drops any criterion it was editing, is hidden and stops
                // enabling Add when edited. Generators are never removed, only hidden, so each
                // type's instance keeps the values it was given.
                if (this.oActiveCriteriaGenerator.OldCriteria != null)
                    this.oActiveCriteriaGenerator.OldCriteria = null;
                this.oActiveCriteriaGenerator.Visible = false;
                this.oActiveCriteriaGenerator.DirtyEvents.onDirtyBitSet -= new acDirtyEvents.DirtyBitSet(oActiveCriteriaGenerator_DirtyBitSet);
            }

            // Create new generator:
            ccGridDescriptor oDescriptor = _lstFields[iSelectedIndex];
            if (oDescriptor != null)
            {
                // UserId is handled as a list even if its descriptor is not marked as a list.
                // Other fields are matched by data type. A type not in the switch keeps the
                // previous generator, which is then shown again with the new descriptor.
                if (oDescriptor.IsList || oDescriptor.FieldName.Equals("UserId"))
                {
                    this.oActiveCriteriaGenerator = this.ListItemCriteriaGenerator;
                }
                else
                {
                    switch (oDescriptor.DataTypeId)
                    {
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Boolean:
                            this.oActiveCriteriaGenerator = this.BooleanCriteriaGenerator;
                            break;
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Date:
                            this.oActiveCriteriaGenerator = this.DateCriteriaGenerator;
                            break;
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Text:
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Link:
                            this.oActiveCriteriaGenerator = this.TextCriteriaGenerator;
                            break;
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Currency:
                        case (int)ccDatabaseUtility.enumFieldDataTypes.Number:
                            this.oActiveCriteriaGenerator = this.NumericCriteriaGenerator;
                            break;
                    }
                }
            }

            if (this.oActiveCriteriaGenerator != null)
            {
                // Reads cbeFields.SelectedIndex rather than the argument. Both callers pass that
                // same index.
                oActiveCriteriaGenerator.GridDescriptor = this._lstFields[cbeFields.SelectedIndex];
                this.oActiveCriteriaGenerator.Visible = true;
                this.btnAdd.Enabled = true;
                // Redraws the panel so the hidden and the newly visible generator update together.
                this.pnlActiveCriteria.Refresh();
            }
        }

        /// <summary>
        /// Adds to the Hashtable of criteria in use
        /// </summary>
        private bool AddCriteriaToInUse()
        {
            // If GenerateCriteria returns null, nothing is added and false stops the search.
            // Otherwise the criterion is stored under its descriptor, so one field can hold
            // several criteria. Add is then disabled until the generator reports an edit.
            ccSearchConditionCriteria oCriteriaToAdd = this.oActiveCriteriaGenerator.GenerateCriteria();
            if (oCriteriaToAdd != null)
            {
                this.CriteriaInUse.Add(oCriteriaToAdd.Descriptor, oCriteriaToAdd);
                RefreshCriteriaList();

                this.oActiveCriteriaGenerator.DirtyEvents.ClearDirtyBit();
                this.btnAdd.Enabled = false;
                // This hookup lets oActiveCriteriaGenerator_DirtyBitSet re-enable Add after the
                // next edit of this generator.
                this.oActiveCriteriaGenerator.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(oActiveCriteriaGenerator_DirtyBitSet);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears all criteria in use...
        /// </summary>
        private void ClearAllCriteriaInUse()
        {
            // Clears only the table CriteriaInUse points to. The list display is redrawn only in
            // multiple mode, because single mode hides it.
            if (this.CriteriaInUse.Count > 0)
            {
                this.CriteriaInUse.Clear();
                if (_eQuantity.Equals(enumQuantity.Multiple))
                    this.RefreshCriteriaList();
            }
            this.btnAdd.Enabled = true;
        }
        #endregion

        #region Control-specific events
        /// <summary>
        /// Any edit in the active generator enables Add again after a criterion was added.
        /// </summary>
        private void oActiveCriteriaGenerator_DirtyBitSet(object sender, com.elmeren.utilities.events.DirtyEventArgs e)
        {
            this.btnAdd.Enabled = true;
        }

        /// <summary>
        /// Both options send their changes here. The state only changes when the checked option
        /// disagrees with the current item type, so the fields are reset only when the type
        /// actually changes. With ExpenseReport, checking Folders sets the type to ExpenseReport
        /// and checking Receipts sets it back to ElRec.
        /// </summary>
        private void chkReceiptsFolders_CheckedChanged(object sender, EventArgs e)
        {
            bool bChanged = false;
            if (chkDocuments.Checked && _eSelectedObjectType.Equals(this._eContainerObjectType))
            {
                if (_eContainerObjectType.Equals(enumObjectTypes.ExpenseReport))
                    _eSelectedObjectType = enumObjectTypes.ElRec;
                else if (_eContainerObjectType.Equals(enumObjectTypes.DigitalDocContainer))
                    _eSelectedObjectType = enumObjectTypes.DigitalDoc;
                bChanged = true;
            }
            else if (chkContainers.Checked && !_eSelectedObjectType.Equals(this._eContainerObjectType))
            {
                _eSelectedObjectType = this._eContainerObjectType;
                bChanged = true;
            }

            if (bChanged == true)
            {
                ResetFields();
                RefreshCriteriaList();
            }
        }

        /// <summary>
        /// Handles toggling the criteria control
        /// </summary>
        private void cbeFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the combo in ResetFields can leave the index at -1, which has no matching
            // descriptor, so that case is skipped.
            if (cbeFields.SelectedIndex != -1)
                ToggleCriteriaGeneratorControl(cbeFields.SelectedIndex);
        }

        /// <summary>
        /// Single mode replaces the whole table with the current generator's criterion. Multiple
        /// mode adds the current criterion only when the list is empty; otherwise it searches with
        /// the list as it is. If no criterion could be generated, nothing is searched. Errors are
        /// logged.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                bool bProceedWithSearch = true;
                if (this._eQuantity.Equals(enumQuantity.Single))
                {
                    ClearAllCriteriaInUse();
                    bProceedWithSearch = AddCriteriaToInUse();
                }
                else if (this._eQuantity.Equals(enumQuantity.Multiple) && this.CriteriaInUse.Count == 0)
                    bProceedWithSearch = this.AddCriteriaToInUse();

                if (bProceedWithSearch == true)
                {
                    this.Search(this.CriteriaInUse);
                    // The summary panel is given the same table that was searched. In single mode,
                    // that table is cleared again by the next search.
                    this.searchCriteriaDisplayPanel.Criteria = this.CriteriaInUse;
                    ShowSearchResults();
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "btnSearch_Click(object, EventArgs)", ex, "There was an error performing the advanced search.", true, false);
            }
        }

        /// <summary>
        /// Swaps the criteria panel for the results panel and enters results mode. It raises
        /// Maximized so the owner resizes to the new ControlHeight.
        /// </summary>
        private void ShowSearchResults()
        {
            pnlSearchResults.Visible = true;
            pnlSearchCriteria.Visible = false;
            pnlSearchResults.BringToFront();
            this.stripedHeader.Text = "Search Results";
            this._controlMode = mode.ShowResults;
            this._stateChangedDelegate(State.Maximized);
        }

        /// <summary>
        /// Used by both Cancel buttons: clears the current criteria and asks the owner to close the
        /// control and show all records.
        /// </summary>
        private void btnCancelSearch_Click(object sender, EventArgs e)
        {
            this.ClearAllCriteriaInUse();
            this._stateChangedDelegate(State.CloseAndShowAll);
        }

        /// <summary>
        /// ClearAll empties the table. Edit and Clear look up the clicked link to get {descriptor,
        /// index} and remove that criterion. Edit first loads it into the generator, so the user
        /// changes it and adds it again with Add.
        /// </summary>
        private void oCriteriaDisplay_ManageCriteria(object sender, ManageCriteriaArgs e)
        {
            try
            {
                if (e.Action == ManageCriteriaArgs.enumActions.ClearAll)
                {
                    ClearAllCriteriaInUse();
                    return;
                }

                object[] oCriteriaKey = (object[]) _htLinkLabelAssociations[e.Link];

                if (e.Action == ManageCriteriaArgs.enumActions.Edit)
                {
                    ccSearchConditionCriteria oCriteriaToEdit = (ccSearchConditionCriteria)((ArrayList)CriteriaInUse[oCriteriaKey[0]])[(int)oCriteriaKey[1]];
                    ccGridDescriptor oDescriptor = oCriteriaToEdit.Descriptor;
                    for (int i = 0; i < cbeFields.Properties.Items.Count; i++)
                    {
                        string sValue = cbeFields.Properties.Items[i].ToString();
                        if (sValue.Equals(oDescriptor.DisplayName))
                        {
                            // Changing the selected field switches generators, and that switch
                            // sets OldCriteria to null. OldCriteria is therefore assigned only
                            // after this line.
                            cbeFields.SelectedIndex = i;
                            oActiveCriteriaGenerator.OldCriteria = oCriteriaToEdit;
                            btnAdd.Enabled = true;
                            break;
                        }
                    }

                    // The "EDITING_CRITERIA" tip is shown over the parent form through
                    // showTheDialogIfNeeded.
                    ccFormTipForm oFind = new ccFormTipForm("EDITING_CRITERIA");
                    oFind.showTheDialogIfNeeded(this.ParentForm);
                }
                else if (e.Action == ManageCriteriaArgs.enumActions.Clear)
                {
                    ccSearchConditionCriteria oCriteriaToDelete = (ccSearchConditionCriteria)((ArrayList)CriteriaInUse[oCriteriaKey[0]])[(int)oCriteriaKey[1]];
                    ccGridDescriptor oDescriptor = oCriteriaToDelete.Descriptor;
                    // Add is re-enabled only when the deleted criterion belongs to the field now
                    // shown and the generator is not editing a different criterion.
                    if (cbeFields.SelectedItem.ToString().Equals(oDescriptor.DisplayName))
                        if (this.oActiveCriteriaGenerator.OldCriteria == null || this.oActiveCriteriaGenerator.OldCriteria.Equals(oCriteriaToDelete))
                            btnAdd.Enabled = true;
                }

                // Reached for both Edit and Clear, so an edited criterion stays out of the list
                // until it is added again.
                CriteriaInUse.Remove(oCriteriaKey[0], (int)oCriteriaKey[1]);
                RefreshCriteriaList();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "oCriteriaDisplay_ManageCriteria(object, ManageCriteriaArgs)", ex, "There was an error initiating the update/delete of an existing criteria.", true, false);
            }
        }

        /// <summary>
        /// Index 1 also enables Add, because the multiple list accepts more entries right away. The
        /// layout is then rearranged for the new mode.
        /// </summary>
        private void cbeCriteriaQuantity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbeCriteriaQuantity.SelectedIndex == 0)
            {
                Quantity = enumQuantity.Single;
            }
            else if (cbeCriteriaQuantity.SelectedIndex == 1)
            {
                Quantity = enumQuantity.Multiple;
                btnAdd.Enabled = true;
            }
            SetControlPositionsAndLayoutSize();
        }

        /// <summary>
        /// Single mode removes the step-3 controls and moves Search and Cancel to row 0 with a
        /// larger top margin. Multiple mode moves them back to row 4 and puts the step-3 controls
        /// back into the same cells as the designer layout. An index of -1 changes nothing. The
        /// raised state lets the owner resize.
        /// </summary>
        private void SetControlPositionsAndLayoutSize()
        {
            if (cbeCriteriaQuantity.SelectedIndex == 0)
            {
                this.pnlSearchCriteria.Controls.Remove(this.oCriteriaDisplay);
                this.pnlSearchCriteria.Controls.Remove(this.pbStep3);
                this.pnlSearchCriteria.Controls.Remove(this.lblStep3Text);
                this.pnlSearchCriteria.SetRow(this.btnSearch, 0);
                this.btnSearch.Margin = new Padding(18, 10, 3, 3);
                this.pnlSearchCriteria.SetRow(this.btnCancelSearch, 0);
                this.btnCancelSearch.Margin = new Padding(18, 10, 3, 3);
                this.pnlSearchCriteria.Height = 100;
                this._stateChangedDelegate(State.SingleCriteriaSelected);
            }
            else if (cbeCriteriaQuantity.SelectedIndex == 1)
            {
                this.pnlSearchCriteria.SetRow(btnSearch, 4);
                this.btnSearch.Margin = new Padding(18, 3, 3, 3);
                this.pnlSearchCriteria.SetRow(btnCancelSearch, 4);
                this.btnCancelSearch.Margin = new Padding(18, 3, 3, 3);
                this.pnlSearchCriteria.Controls.Add(this.pbStep3, 6, 0);
                this.pnlSearchCriteria.Controls.Add(this.lblStep3Text, 8, 0);
                this.pnlSearchCriteria.SetColumnSpan(this.lblStep3Text, 2);
                this.pnlSearchCriteria.Controls.Add(this.oCriteriaDisplay, 8, 1);
                this.pnlSearchCriteria.SetColumnSpan(this.oCriteriaDisplay, 2);
                this.pnlSearchCriteria.SetRowSpan(this.oCriteriaDisplay, 3);
                this.pnlSearchCriteria.Height = 100;
                this._stateChangedDelegate(State.MultipleCriteriaSelected);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The result is ignored. A failed generation simply adds nothing.
            this.AddCriteriaToInUse();
        }

        /// <summary>
        /// Works only while the UserId field is active. It takes the sorted user list, leaves out
        /// the system user, and gives the rest to the generator as its item list. The i-- after
        /// RemoveAt re-checks the user that moved into that slot.
        /// </summary>
        public void RefreshUserLists()
        {
            if (this.oActiveCriteriaGenerator.GridDescriptor.FieldName.Equals("UserId"))
            {
                ArrayList lstUsers = (ccObjectManager.getListManager().getList("UserId")).GetSortedItemList(true, null);
                for (int i = 0; i < lstUsers.Count; i++)
                    if (((ccListItem)lstUsers[i]).ID.Equals(ccObjectManager.getSystemUserID()))
                    {
                        lstUsers.RemoveAt(i);
                        i--;
                    }
                this.oActiveCriteriaGenerator.ListOverride = lstUsers;
            }
        }

        /// <summary>
        /// Goes back to the criteria panel with the criteria and generator values unchanged, unlike
        /// ResetViewToCriteriaPanel. It raises Maximized so the owner sizes for the criteria view.
        /// </summary>
        private void btnReviseSearch_Click(object sender, EventArgs e)
        {
            pnlSearchCriteria.Visible = true;
            pnlSearchResults.Visible = false;
            this.btnReviseSearch.Visible = true;
            this.pnlSearchCriteria.BringToFront();
            stripedHeader.Text = ADVANCED_SEARCH;
            this._controlMode = mode.SelectCriteria;
            this._stateChangedDelegate(State.Maximized);
        }

        /// <summary>
        /// Shows the criteria panel and then runs Initialize, which clears every criteria table and
        /// sets selection mode.
        /// </summary>
        public void ResetViewToCriteriaPanel()
        {
            pnlSearchCriteria.Visible = true;
            pnlSearchResults.Visible = false;
            this.btnReviseSearch.Visible = true;
            Initialize();
        }


        /// <summary>
        /// Shows results from a keyword search without changing this control's criteria. Revise
        /// Search is hidden, so that view offers only Cancel Search. The 695 passed as width
        /// matches the minimum width of searchCriteriaDisplayPanel.
        /// </summary>
        public void DisplayKeywordSearchResults(int iDocumentCount, string sDocumentType, string criteriaText, bool bIndexingMessage)
        {
            this.btnReviseSearch.Visible = false;
            this.SetResultsLabel(iDocumentCount, sDocumentType);
            this.searchCriteriaDisplayPanel.setCriteriaForKeywordSearch(criteriaText, bIndexingMessage, 695);
            ShowSearchResults();
        }

        #endregion

        #region MINIMIZE/MAXIMIZE CONTROL

        /// <summary>
        /// The header button switches between minimized and restored, based on _minimized.
        /// </summary>
        private void lblMaximizeMinimize_Click(object sender, EventArgs e)
        {
            if (_minimized)
            {
                RestoreControl();
            }
            else
            {
                MinimizeControl();
            }
        }

        /// <summary>
        /// The setter calls Minimize or Restore even when the value is unchanged, so StateChanged
        /// is raised each time.
        /// </summary>
        public bool Minimized
        {
            get { return this._minimized; }
            set
            {
                if (value) MinimizeControl();
                else RestoreControl();
            }
        }

        /// <summary>
        /// Shows only the panel for the current mode, so a minimized results view comes back as
        /// results. The icon changes to the collapse image.
        /// </summary>
        private void RestoreControl()
        {
            this._minimized = false;
            this.orangeImageButton1.Image = Properties.Resources.CollapseIconTransparent;
            this._stateChangedDelegate(State.Maximized);
            if (this._controlMode == mode.SelectCriteria)
            {
                this.pnlSearchCriteria.Visible = true;
            }
            else
            {
                pnlSearchResults.Visible = true;
            }
            this.AutoScroll = true;
        }

        /// <summary>
        /// Hides both panels and turns off scrolling for all three areas. The header and its button
        /// are added straight to this control, so they stay visible and can restore it.
        /// </summary>
        private void MinimizeControl()
        {
            this._minimized = true;
            this.orangeImageButton1.Image = Properties.Resources.ExpandIconTransparent;
            this.AutoScroll = false;
            this.pnlSearchCriteria.Visible = false;
            this.pnlSearchResults.Visible = false;
            this._stateChangedDelegate(State.Minimized);
        }
        #endregion
        #endregion
    }
}
