/*
 * Wraps a DevExpress GridView around its own GridControl: it builds the columns and the
 * column-visibility menus from a ccGridDescriptorManager, restores the header sort from a string
 * saved in the user session, and binds the grid to a ccDataView. The grid's own sorting, filtering
 * and grouping are switched off. Header clicks are handled in gridControl1_MouseUp instead, which
 * keeps a ccSortedHashTable of sort columns, draws the header arrows and asks the data view to
 * re-sort. Cell focus and value changes become ccHasFocus objects, passed first to the row's own
 * nr_call_back object and then to the delegate lists that other controls fill through the
 * set...Handler methods. Focus reports are deferred through ccTimer into cellChangedTimer_Elapsed,
 * which compares the focused row id and field name with the last ones reported, so a cell is
 * reported only when one of them changes. A table of checked row ids mirrors the nr_cb_select
 * column and is handed to _onGridCBClick listeners after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;
using com.elmeren.containers;
using MiraTro.Components.Utilities;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    internal class ccGridView : GridView {
        private const int NO_ROW_SELECTED = -999999;                                 // If no rows are selected this will be set as the FocusedRowHandle by the grid control.

        /// <summary>
        /// Static, so it is shared by every grid. Once it is set through ApplicationClosing,
        /// cellChangedTimer_Elapsed returns before doing anything, so no grid sends focus callbacks
        /// while the application shuts down.
        /// </summary>
        private static bool _bApplicationClosing;

        /// <summary>
        /// The form this grid sits on. It picks which grids get the comment-pencil drawing and
        /// which clipboard removeDocuments updates. _eObjectTypes, below, picks the session sort
        /// string, the paired grid for column visibility and the comment-panel check.
        /// </summary>
        private readonly enumObjectTypes _eFormType;
        private readonly enumObjectTypes _eObjectTypes;
        private readonly GridControl _gridControl;
        private readonly ccContainerCache _oContainerCache;
        private readonly ContextMenu _contextMenu1 = new ContextMenu();
        private readonly System.Collections.Generic.List<System.Windows.Forms.ToolStripMenuItem> _columnVisibilityMenuItems = new List<ToolStripMenuItem>();
        /// <summary>
        /// Ids of rows whose nr_cb_select box is on, stored with the same ccID as both key and
        /// value. NRCheckBoxCellChangedHandler, checkRow, clearAndSelectAll and the delete paths
        /// keep it in step with the rows, and every CB click event receives the whole table.
        /// </summary>
        private readonly Hashtable _oCheckedIDTable = new Hashtable();
        private readonly ccGridDescriptorManager _oDescriptorManager;
        /// <summary>
        /// Repository items of the combo-box and list-popup columns, collected while
        /// setupGridOptions wires their events.
        /// </summary>
        private readonly ArrayList _oComboBoxList = new ArrayList();
        /// <summary>
        /// Each of these ArrayLists holds delegates that get called in the order they were added. A
        /// delegate added twice is called twice. At call time each entry is cast with "as", so an
        /// entry of another type is skipped rather than throwing.
        /// </summary>
        private readonly ArrayList _oControlContentsChangedHandlerList = new ArrayList();
        private readonly ArrayList _oFocusGainedEventHandlerList = new ArrayList();
        private readonly ArrayList _oLeaveHandlerList = new ArrayList();
        private readonly ArrayList _oLineNumberHandlerList = new ArrayList();
        private readonly ArrayList _oMenuItemList = new ArrayList();
        /// <summary>
        /// Maps a column field name to its combo or list-popup repository item, for
        /// reinitializeLists. Hashtable.Add throws if the same field name is registered twice.
        /// </summary>
        private readonly Hashtable _oRicbTable = new Hashtable();
        private readonly ArrayList _oSelectionChangedHandlerList = new ArrayList();
        private readonly ArrayList _oValidatingHandlerList = new ArrayList();
        private readonly ArrayList _oValueChangeHandlerList = new ArrayList();
        /// <summary>
        /// Both handlers point at cellChangedTimer_Elapsed. The focused-column and focused-row
        /// events each pass one of them to a new ccTimer, so the report runs later rather than
        /// inside the grid's own event.
        /// </summary>
        private readonly ElapsedEventHandler _oElapsedEventHandler1;
        private readonly ElapsedEventHandler _oElapsedEventHandler2;

        private readonly string _sInternalSortColumnName;
        /// <summary>
        /// Set from outside through setControlPressed. gridControl1_MouseUp reads it to choose
        /// between replacing the sort and adding a column to a multi-column sort.
        /// </summary>
        private bool _bControlPressed;
        /// <summary>
        /// checkColumnMoveEvent copies the header order into the descriptors only when all three of
        /// these flags are true. Afterwards it resets all three.
        /// </summary>
        private bool _bMouseDownInColumn;
        private bool _bMouseMoveInColumn;
        private bool _bMouseUpInColumn;
        private bool _bSortInitialized;
        /// <summary>
        /// Together with _hamsterOnMouseWheel, it stops the mouse wheel from changing a closed
        /// combo box's value. See the ricb_ handlers near the end.
        /// </summary>
        private bool _comboBoxPopupOpen;
        private bool _hamsterOnMouseWheel;
        /// <summary>
        /// X position of the last mouse-down on the grid control. A header click counts as a sort
        /// request only if the mouse-up happens at this same X.
        /// </summary>
        private int _iCurrentColumnMousePosition;
        /// <summary>
        /// Handle of the row last reported by cellChangedTimer_Elapsed. Its DataRow gets
        /// AcceptChanges before the next report and again when the grid loses focus.
        /// </summary>
        private int _iOldRowHandle = NO_ROW_SELECTED;
        private ccContextMenu _oBaseContextMenu;
        /// <summary>
        /// The row id and field name last reported as focused. cellChangedTimer_Elapsed reports
        /// only when one of them differs. Setting them to null or an empty string, as the reset and
        /// refocus methods do, forces the next report.
        /// </summary>
        private ccID _oOldRowId;
        private GridHitInfo _hitInfox2;

        /// <summary>
        /// The current header sort. It is read by key when a header is clicked and by position when
        /// arrows are drawn, and it is passed to DataView.sortGrid. SortGrid replaces the whole
        /// object with the caller's table.
        /// </summary>
        private ccSortedHashTable _oSortedColumns = new ccSortedHashTable();
        /// <summary>
        /// The SelectedRow style saved by DisableGridOperations, so EnableGridOperations can put it
        /// back.
        /// </summary>
        private ViewStyle _oSelectedRowStyle;
        private ViewStyleEx _oStyleBlinkOnFocusedRow;
        private ViewStyleEx _oStyleDefaultHideSelectionRow;
        private string _sOldFieldName = "";

        private readonly Color FocusedRowColor = Color.FromArgb(33, 141, 172);
        private readonly Color SelectedNonFocusedRowColor = Color.FromArgb(255, 239, 213);
        private readonly Color FocusedCellColor = Color.FromArgb(199, 226, 234);
        private readonly Color DefaultRowColor = Color.WhiteSmoke;
        /// <summary>
        /// Column setup runs between BeginUpdate and EndUpdate and must finish before the sort
        /// string is parsed, because parsing looks columns up by field name. The internal sort
        /// column is set only after the data source is attached and EndUpdate has run. Missing
        /// DateCreated or internal-sort columns cause a NullReferenceException here.
        /// </summary>
        public ccGridView(enumObjectTypes eObjectTypes, ccGridDescriptorManager oDescriptorManager, enumObjectTypes eFormType, ccContainerCache containerCache, ImageList gridImages, ccDataView dataView) {
            _eObjectTypes = eObjectTypes;
            _eFormType = eFormType;
            _oDescriptorManager = oDescriptorManager;
            _oContainerCache = containerCache;

            // The view creates and owns its GridControl and makes itself the main view. Callers
            // reach the control through Grid and never supply one.
            _gridControl = new GridControl();
            _gridControl.MainView = this;

            BeginUpdate();
            Columns.Clear();
            if (Images == null) {
                Images = gridImages;
            }

            // create the columns
            int iIndex = 0;
            // Each column is added to this list and to Columns, then read back from the list by
            // the same index. FieldMapper then fills it from the descriptor at position iIDX in
            // visible-index order, so column order follows the saved visible order.
            var possibleContextMenuItems = new ArrayList();
            for (int iIDX = 0; iIDX < _oDescriptorManager.Count; iIDX++) {
                var oColumn = new ccGridColumn();
                possibleContextMenuItems.Add(oColumn);
                Columns.Add(oColumn);
                var gridColumn = (ccGridColumn)possibleContextMenuItems[iIDX];
                FieldMapper.GetGridColumn(_eFormType, oDescriptorManager.GetDescriptorSortedByVisibleIndex(iIDX), gridColumn, _gridControl);
                // These two columns get a fixed header image, 2 for Image and 9 for nr_cb_select.
                // setSortArrow and clearHeaderSortArrows put the same numbers back when a sort on
                // them is removed.
                if (gridColumn.FieldName.Equals("Image")) {
                    gridColumn.ImageAlignment = StringAlignment.Center;
                    gridColumn.ImageIndex = 2;
                }
                else if (gridColumn.FieldName.Equals("nr_cb_select")) {
                    gridColumn.ImageAlignment = StringAlignment.Near;
                    gridColumn.ImageIndex = 9;
                }
                else if (gridColumn.ColumnEdit is RepositoryItemCheckEdit) {
                    var ricb = (RepositoryItemCheckEdit)gridColumn.ColumnEdit;
                    ricb.CheckedChanged += ce_CheckedChanged;
                }
                else if (gridColumn.ColumnEdit is RepositoryItemTextEdit && !(gridColumn.ColumnEdit is ccPersistentComboBox)) {
                    var rite = (RepositoryItemTextEdit)gridColumn.ColumnEdit;
                    if (_eObjectTypes.Equals(enumObjectTypes.CMGridDescriptorManager)) {
                        rite.EditValueChanged += te_EditValueChanged;
                    }
                }

                // Here the descriptor comes from the manager's indexer, not from the visible-index
                // ordering used for the column above, and it alone decides the menu entry.
                ccGridDescriptor descriptor = oDescriptorManager[iIDX];

                // If it is not a system column then create the new menu item, append it to the master popup menu 
                // and store a reference to it in the ccGridDescriptor object for later use...
                if (!descriptor.IsSystem && FieldMapper.CanBeShownInMenu(descriptor)) {
                    var oMenuItem = new MenuItem();
                    oMenuItem.Text = descriptor.DisplayName;
                    oMenuItem.Index = iIndex;
                    oMenuItem.Click += RightMenuItem_Click;
                    oDescriptorManager.SetMenuItemAssociation(iIndex, descriptor);

                    var oBarButtonItem = new ToolStripMenuItem();
                    oBarButtonItem.Text = descriptor.DisplayName;
                    oBarButtonItem.Tag = iIndex;
                    oBarButtonItem.Name = "oBarButtonItem" + _oDescriptorManager.Count;
                    // Both menu entries start with a check mark matching the descriptor's saved
                    // visibility.
                    oMenuItem.Checked = descriptor.IsVisible;
                    oBarButtonItem.Checked = descriptor.IsVisible;
                    oBarButtonItem.Click += oBarCheckItem_CheckedChanged;

                    _columnVisibilityMenuItems.Add(oBarButtonItem);
                    _oMenuItemList.Add(oMenuItem);

                    iIndex++;
                }
            }

            // hack to get around strict Xtra limitations
            _contextMenu1.MenuItems.AddRange(getMenuItemArray(_oMenuItemList));

            string columnOrders = "";
            _oSortedColumns.Clear();

            // Each object type reads its own saved sort string from the user session. Any other
            // type keeps the empty string and gets the DateCreated default below.
            if (eObjectTypes == enumObjectTypes.ExpenseReport) {
                columnOrders = ccObjectManager.getUserSession().ExpenseReportSortOrder;
            }
            else if (eObjectTypes == enumObjectTypes.ElRec) {
                columnOrders = ccObjectManager.getUserSession().ReceiptsSortOrder;
            }
            else if (eObjectTypes == enumObjectTypes.CMGridDescriptorManager) {
                columnOrders = ccObjectManager.getUserSession().ContactSortOrder;
            }
            else if (eObjectTypes == enumObjectTypes.CMActionItemsDescriptorManager) {
                columnOrders = ccObjectManager.getUserSession().ActionItemsSortOrder;
                if (columnOrders.Length == 0) {
                    // Action items with no saved order sort on ActionDate descending. The 5 fills
                    // the number slot of the triple described below.
                    columnOrders = "ActionDate|5|D|";
                }
            }
            else if (eObjectTypes == enumObjectTypes.DigitalDocContainer) {
                columnOrders = ccObjectManager.getUserSession().DigitalDocContainerSortOrder;
            }
            else if (eObjectTypes == enumObjectTypes.DigitalDoc) {
                columnOrders = ccObjectManager.getUserSession().DigitalDocsSortOrder;
            }

            // parse all the comma-seperated columns
            if (columnOrders.Length == 0) {
                setSortedColumnsDefault();
            }
            else {
                // The string is a run of field|number|direction triples, each ending in "|".
                // "ActionDate|5|D|" splits into ActionDate, 5, D and an empty string. The loop
                // moves its index past the field and the number itself, reads D, and its own
                // increment then lands on the empty entry, which the length check skips.
                string[] columns = columnOrders.Split("|".ToCharArray());
                int limit = columns.Length;

                // let's parse the descriptor and add the sorted columns from it.
                for (int iIDX = 0; iIDX < limit; iIDX++) {
                    if (columns[iIDX].Length > 0) {
                        string sField = columns[iIDX++];
                        // A field that no longer matches a column discards everything parsed so
                        // far and falls back to the DateCreated default.
                        if (Columns[sField] == null) {
                            setSortedColumnsDefault();
                            break;
                        }
                        // The saved number becomes the second constructor argument of
                        // ccSortedGridColumn, the slot that setSortedColumnsDefault fills with a
                        // data type id. A non-numeric value makes Convert.ToInt32 throw. A triple
                        // cut short makes the array read throw.
                        int iSortOrder = Convert.ToInt32(columns[iIDX++]);
                        string dir = columns[iIDX];
                        var sort = ColumnSortOrder.Ascending;
                        // Only "D" means descending. Any other direction text sorts ascending.
                        if (dir.Equals("D")) {
                            sort = ColumnSortOrder.Descending;
                        }

                        // If a field appears twice in the string, only its first triple is used.
                        if (!_oSortedColumns.ContainsKey(sField)) {
                            _oSortedColumns.Add(sField, new ccSortedGridColumn(sField, iSortOrder, sort));
                            setSortArrow(sField, sort);
                        }
                    }
                }
            }

            setupGridOptions();

            _gridControl.DataSource = dataView;
            EndUpdate();

            // Set after EndUpdate and after the data source is attached, so this ascending sort on
            // the internal column is the grid's own sort order. All user sorting goes through
            // DataView.sortGrid instead.
            _sInternalSortColumnName = ccObjectManager.getInternalSortColumnName(_eObjectTypes);
            Columns[_sInternalSortColumnName].SortOrder = ColumnSortOrder.Ascending;

            // The comment pencil is drawn only for these three form types.
            if (eFormType == enumObjectTypes.ExpenseReport || eFormType == enumObjectTypes.CMGridDescriptorManager || eFormType == enumObjectTypes.DigitalDocContainer) {
                CustomDrawCell += ccGridView_CustomDrawCell;
            }

            _oElapsedEventHandler1 = cellChangedTimer_Elapsed;
            _oElapsedEventHandler2 = cellChangedTimer_Elapsed;
        }


        /// <summary>
        /// Items with the same indices as the context menu. Another control can offer them, and
        /// their clicks come back through oBarCheckItem_CheckedChanged.
        /// </summary>
        public List<ToolStripMenuItem> ColumnVisibilityMenuItems {
            get { return _columnVisibilityMenuItems; }
        }

        public static bool ApplicationClosing {
            set { _bApplicationClosing = value; }
        }
        public ccGridDescriptorManager GridDescriptorManager {
            get {
                return _oDescriptorManager;
            }
        }

        /// <summary>
        /// Compares against the sentinel only. Other negative handles still count as a focused row
        /// here, while FocusedRow returns null for any negative handle.
        /// </summary>
        public bool HasFocusedRow {
            get {
                return FocusedRowHandle != NO_ROW_SELECTED;
            }
        }

        public event GridCBClickDelegate _onGridCBClick;

        /// <summary>
        /// Replaces any sort with DateCreated descending. The grid must have a DateCreated column,
        /// otherwise this throws.
        /// </summary>
        private void setSortedColumnsDefault() {
            _oSortedColumns.Clear();
            _oSortedColumns.Add(Columns["DateCreated"].FieldName, new ccSortedGridColumn(Columns["DateCreated"].FieldName, getGridColumnDataType(Columns["DateCreated"].FieldName), ColumnSortOrder.Descending));
        }


        /// <summary>
        /// The built-in sort, filter, group and column menus are turned off because sorting is done
        /// by gridControl1_MouseUp and the column menu is _contextMenu1. This also hooks every grid
        /// and editor event the class relies on and replaces the named view styles.
        /// </summary>
        private void setupGridOptions() {
            OptionsNavigation.EnterMoveNextColumn = false;
            OptionsView.ColumnAutoWidth = false;
            _gridControl.Paint += gc1_Paint;
            HorzScrollVisibility = ScrollVisibility.Auto;
            VertScrollVisibility = ScrollVisibility.Auto;
            ScrollStyle = ScrollStyleFlags.LiveHorzScroll;
            OptionsBehavior.AutoSelectAllInEditor = true;
            OptionsCustomization.AllowGroup = false;
            OptionsSelection.MultiSelect = true;
            OptionsCustomization.AllowSort = false;
            OptionsCustomization.AllowFilter = false;
            OptionsView.ShowFilterPanel = false;
            OptionsView.ShowGroupPanel = false;
            OptionsMenu.EnableColumnMenu = false;
            OptionsMenu.EnableGroupPanelMenu = false;
            OptionsMenu.EnableFooterMenu = false;
            FocusedRowChanged += gridView1_FocusedRowChanged;
            FocusedColumnChanged += gridView1_FocusedColumnChanged;
            MouseDown += gridView1_MouseDown;
            _contextMenu1.RightToLeft = RightToLeft.No;
            LostFocus += ccGridView_LostFocus;
            GotFocus += ccGridView_GotFocus;
            CellValueChanged += cellValueChanged;


            foreach (GridColumn column in Columns) {
                RepositoryItem rColumnEdit = column.ColumnEdit;
                // Persistent combos are registered in both combo collections and get the full set
                // of handlers. The list's object type is set only when the list manager has a list
                // named after the field.
                if (rColumnEdit is ccPersistentComboBox) {
                    ccList list = ccObjectManager.getListManager().getList(column.FieldName);
                    var ricb = (ccPersistentComboBox)rColumnEdit;

                    _oRicbTable.Add(column.FieldName, ricb);

                    if (list != null) {
                        ricb.SetListObjectType(list.ObjectType);
                    }
                    _oComboBoxList.Add(ricb);
                    ricb.SelectedValueChanged += ItemChangeEventHandler;
                    ricb.Leave += ricb_Leave;
                    ricb.EditValueChanging += ricb_EditValueChanging;
                    ricb.EditValueChanged += ricb_EditValueChanged;
                    ricb.MouseWheel += ricb_MouseWheel;
                    ricb.QueryPopUp += ricb_QueryPopUp;
                    ricb.CloseUp += ricb_CloseUp;
                    ricb.Enter += ricb_Enter;
                    ricb.KeyDown += ricb_KeyDown;
                }
                // Only the nr_cb_select check column reports to ric_Click, which feeds the
                // checked-id table.
                if (rColumnEdit is RepositoryItemCheckEdit && column.FieldName.CompareTo("nr_cb_select") == 0) {
                    var ric = rColumnEdit as RepositoryItemCheckEdit;
                    ric.CheckStateChanged += ric_Click;
                }

                // List-popup columns get only the value-change and leave handlers, not the
                // mouse-wheel guard.
                if (rColumnEdit is ccRepositoryListPopupControl) {
                    var rlpcEdit = (ccRepositoryListPopupControl)rColumnEdit;
                    _oRicbTable.Add(column.FieldName, rlpcEdit);
                    _oComboBoxList.Add(rlpcEdit);
                    rlpcEdit.EditValueChanged += ItemChangeEventHandler;
                    rlpcEdit.Leave += ricb_Leave;
                }
            }


            _gridControl.MouseDown += gridControl1_MouseDown;
            _gridControl.MouseUp += gridControl1_MouseUp;
            // needed so that if user clicks on a grid for first time, it gains focus first rather than immediately make another grid column visible
            _gridControl.Click += gc1_Click;
            _gridControl.AllowDrop = true;

            // This suppresses the errors that if a value not in list is in the editor's text
            InvalidValueException += InvalidValueExceptionEvent;

            // AddReplace swaps a style by name. The FocusedRow and HideSelectionRow styles are
            // also kept in fields.
            _gridControl.Styles.AddReplace("HorzLine", new ViewStyle("HorzLine", "GridView", new Font("Microsoft Sans Serif", 8F), "", StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect | StyleOptions.UseDrawEndEllipsis | StyleOptions.UseHorzAlignment | StyleOptions.UseVertAlignment | StyleOptions.UseWordWrap, true, false, false, HorzAlignment.Default, VertAlignment.Center, null, Color.Gainsboro, Color.Gainsboro));

            _oStyleBlinkOnFocusedRow = new ViewStyleEx("FocusedRow", "Grid", new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))), StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect, FocusedRowColor, Color.White, FocusedRowColor, LinearGradientMode.Horizontal);

            _gridControl.Styles.AddReplace("FocusedRow", _oStyleBlinkOnFocusedRow);

            _gridControl.Styles.AddReplace("SelectedRow", new ViewStyleEx("SelectedRow", "Grid", new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))), StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect, FocusedRowColor, Color.White, FocusedRowColor, LinearGradientMode.Horizontal));

            _gridControl.Styles.AddReplace("VertLine", new ViewStyle("VertLine", "GridView", new Font("Microsoft Sans Serif", 8F), "", StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect | StyleOptions.UseDrawEndEllipsis | StyleOptions.UseHorzAlignment | StyleOptions.UseVertAlignment | StyleOptions.UseWordWrap, true, false, false, HorzAlignment.Near, VertAlignment.Center, null, Color.Gainsboro, Color.Gainsboro));

            _gridControl.Styles.AddReplace("Empty", new ViewStyle("Empty", "GridView", new Font("Microsoft Sans Serif", 8F), "", StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect | StyleOptions.UseDrawEndEllipsis | StyleOptions.UseHorzAlignment | StyleOptions.UseVertAlignment | StyleOptions.UseWordWrap, true, false, false, HorzAlignment.Default, VertAlignment.Center, null, Color.WhiteSmoke, Color.Black));

            _gridControl.Styles.AddReplace("Row", new ViewStyleEx("Row", "Grid", new Font("Microsoft Sans Serif", 8F), StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseBackColor | StyleOptions.UseForeColor | StyleOptions.UseDrawFocusRect | StyleOptions.UseDrawEndEllipsis | StyleOptions.UseHorzAlignment | StyleOptions.UseVertAlignment | StyleOptions.UseWordWrap, DefaultRowColor, Color.Black, DefaultRowColor, LinearGradientMode.Horizontal));

            var oColumnHeaderStyle = new ViewStyleEx("ColumnHeader", "Grid");
            oColumnHeaderStyle.HAlignment = HorzAlignment.Center;
            _gridControl.Styles.AddReplace("ColumnHeader", oColumnHeaderStyle);


            _oStyleDefaultHideSelectionRow = new ViewStyleEx("HideSelectionRow", "Grid", new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))), StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect, SelectedNonFocusedRowColor, Color.Black, SelectedNonFocusedRowColor, LinearGradientMode.Vertical);

            _gridControl.Styles.AddReplace("HideSelectionRow", _oStyleDefaultHideSelectionRow);

            _gridControl.Styles.AddReplace("FocusedCell", new ViewStyleEx("FocusedCell", "Grid", new Font("Microsoft Sans Serif", 8F), StyleOptions.StyleEnabled | StyleOptions.UseFont | StyleOptions.UseForeColor | StyleOptions.UseBackColor | StyleOptions.UseImage | StyleOptions.UseDrawFocusRect, FocusedCellColor, Color.Black, FocusedCellColor, LinearGradientMode.Horizontal));

            _gridControl.Styles.AddReplace("FooterPanel", new ViewStyleEx("FooterPanel", "Grid", "", true, false, false, HorzAlignment.Far, VertAlignment.Center, null, Color.WhiteSmoke, SystemColors.ControlText, Color.WhiteSmoke, LinearGradientMode.Horizontal));
            _gridControl.Styles.AddReplace("HeaderPanelBackground", new ViewStyleEx("HeaderPanelBackground", "Grid", "", true, false, false, HorzAlignment.Near, VertAlignment.Center, null, Color.Gainsboro, SystemColors.ControlText, Color.Gainsboro, LinearGradientMode.Horizontal));
            _gridControl.Styles.AddReplace("HeaderPanel", new ViewStyleEx("HeaderPanel", "Grid", "", true, false, false, HorzAlignment.Near, VertAlignment.Center, null, Color.Gainsboro, SystemColors.ControlText, Color.Gainsboro, LinearGradientMode.Horizontal));
            _gridControl.MainView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        /// <summary>
        /// Only visible columns whose options include CanResized are auto-fitted. Hidden columns
        /// have VisibleIndex -1.
        /// </summary>
        private static bool ShouldBestFitColumn(GridColumn column) {
            return (column.VisibleIndex != -1 && (column.Options & ColumnOptions.CanResized) == ColumnOptions.CanResized);
        }

        /// <summary>
        /// Like ShouldBestFitColumn, but also leaves out the column whose caption is "#", so it
        /// keeps its fitted width when spare width is shared out.
        /// </summary>
        private static bool ShouldExpandColumn(GridColumn column) {
            return (column.VisibleIndex != -1 && (column.Options & ColumnOptions.CanResized) == ColumnOptions.CanResized && column.Caption != "#");
        }

        /// <summary>
        /// On each paint, checks whether the number of visible columns stored in the system session
        /// for this grid control has changed. Only on the first paint, or after a change, are the
        /// columns fitted and the spare width spread out. Example: width 800, fitted total 500,
        /// vertical scroll bar 17 and three expandable columns: extra = 800 - 500 - 17 - 20 = 263,
        /// and each column grows by floor(263 / 3) = 87.
        /// </summary>
        private void gc1_Paint(object sender, PaintEventArgs e) {
            int totalColumnWidth = 0;
            int numVisibleColumns = 0;
            int numExpandableColumns = 0;

            foreach (GridColumn column in Columns) {
                if (column.VisibleIndex != -1) {
                    numVisibleColumns++;
                }
            }

            // Happens when user changes column visibility in options or changes orientation of a grid.
            // We need to once again auto expand the columns correctly.
            if (ccObjectManager.getSystemSession().Session[sender] == null ||
                ((int)ccObjectManager.getSystemSession().Session[sender] != numVisibleColumns)) {
                ccObjectManager.getSystemSession().Session.Remove(sender);
            }

            if (ccObjectManager.getSystemSession().Session[sender] == null) {
                foreach (GridColumn column in Columns) {
                    if (column.VisibleIndex != -1) {
                        if (ShouldBestFitColumn(column)) {
                            column.BestFit();
                        }
                        totalColumnWidth += column.Width;

                        // Count how many columns we can expand
                        if (ShouldExpandColumn(column)) {
                            numExpandableColumns++;
                        }
                    }
                }

                // Expand all improvable columns by the same amount of width available...
                if (ViewRect.Width > totalColumnWidth) {
                    double extraWidth = ViewRect.Width - totalColumnWidth - ScrollInfo.VScroll.Width - 20;
                    var newWidth = (int)Math.Floor(extraWidth / numExpandableColumns);
                    foreach (GridColumn column in Columns) {
                        if (ShouldExpandColumn(column)) {
                            column.Width += newWidth;
                        }
                    }
                }
            }
            // The count is stored after every paint, so later paints skip the layout until the
            // number of visible columns changes again.
            ccObjectManager.getSystemSession().Session[sender] = numVisibleColumns;
        }

        // gets used when there are circular id dependancies as is the case with currency lists...
        public void reinitializeLists() {
            IDictionaryEnumerator myEnumerator = _oRicbTable.GetEnumerator();
            while (myEnumerator.MoveNext()) {
                ccList oList = ccObjectManager.getListManager().getList(myEnumerator.Key.ToString());
                if (oList != null) {
                    if (myEnumerator.Value is ccPersistentComboBox) {
                        var oComboBox = (ccPersistentComboBox)myEnumerator.Value;
                        oComboBox.SetListObjectType(oList.ObjectType);

                    }
                    else if (myEnumerator.Value is PopupContainerEdit) {
                        var oComboBox = (PopupContainerEdit)myEnumerator.Value;
                        var oListPopup = (ccGenericListPopupEditor)oComboBox.Properties.PopupControl;
                        oListPopup.ReInitialize(null);
                    }
                }
            }
        }

        // functions that allow various controls to hook into the datamodel...
        public void setFocusGainedHandler(GridChangedDelegate oFocusEventHandler) {
            // The handlers in _oFocusGainedEventHandlerList run at the end of each report from
            // cellChangedTimer_Elapsed, after the row callback.
            _oFocusGainedEventHandlerList.Add(oFocusEventHandler);
        }

        public void clearFocusGainedHandlers() {
            _oFocusGainedEventHandlerList.Clear();
        }

        public void setItemChangeHandler(GridChangedDelegate oValueChangeHandler) {
            // The handlers in _oValueChangeHandlerList run from ItemChangeEventHandler after the
            // row's own callback, when a combo or popup value is chosen.
            _oValueChangeHandlerList.Add(oValueChangeHandler);
        }

        public void setItemLeaveHandler(GridChangedDelegate oLeaveHandler) {
            // The handlers in _oLeaveHandlerList run from ricb_Leave. The row callback is not
            // called on leave.
            _oLeaveHandlerList.Add(oLeaveHandler);
        }

        public void setItemValidatingHandler(GridChangedDelegate oLeaveHandler) {
            // The handlers in _oValidatingHandlerList run last in cellValueChanged. This is the
            // only handler list with a matching remove method.
            _oValidatingHandlerList.Add(oLeaveHandler);
        }

        public void removeItemValidatingHandler(GridChangedDelegate oLeaveHandler) {
            _oValidatingHandlerList.Remove(oLeaveHandler);
        }

        public void setContentsChangedHandler(GridChangedDelegate oControlContentsChangedHandler) {
            // The handlers in _oControlContentsChangedHandlerList run in cellValueChanged, after
            // the row callback and before the validating handlers.
            _oControlContentsChangedHandlerList.Add(oControlContentsChangedHandler);
        }

        public void setLineItemHandler(RowNumberDelegate oRowNumberDelegate) {
            _oLineNumberHandlerList.Add(oRowNumberDelegate);
        }

        public void setSelectionChangedHandler(GridChangedDelegate oSelectionChangedHandler) {
            _oSelectionChangedHandlerList.Add(oSelectionChangedHandler);
        }

        /// <summary>
        /// Calls every registered RowNumberDelegate with this view and null. It runs after rows are
        /// inserted or removed from the filter, so line numbers can be redrawn.
        /// </summary>
        public void createLineNumberCallBack() {
            for (int iIDX = 0; iIDX < _oLineNumberHandlerList.Count; iIDX++) {
                var oLineNumberHandler = _oLineNumberHandlerList[iIDX] as RowNumberDelegate;
                if (oLineNumberHandler != null) {
                    oLineNumberHandler(this, null);
                }
            }
        }

        /// <summary>
        /// Hiding is refused when one visible column remains. Otherwise the change is applied here
        /// and copied to the matching grid on the other screen: a normal grid updates its
        /// recycle-bin twin, and a recycle-bin grid updates the normal grid. Showing or hiding a
        /// receipt column also refreshes the tax manager's user lists if that screen has been
        /// opened.
        /// </summary>
        public void GridColumnVisibilityHandler(int iMenuItemIndex, string sMenuDisplayName, bool bChecked) {
            if (VisibleColumns.Count == 1 && !bChecked) {
                MessageBox.Show("At least one column must be visible.", "Column Visibility", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);    // set it in this view.

            switch (_eObjectTypes) {
                case enumObjectTypes.ExpenseReport:
                    if (_eFormType != enumObjectTypes.RecycleBin) {
                        ccGridManager.getManageDualGrids(enumObjectTypes.RecycleBin).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    else {
                        ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }

                    break;
                case enumObjectTypes.ElRec:
                    if (_eFormType != enumObjectTypes.RecycleBin) {
                        ccGridManager.getManageDualGrids(enumObjectTypes.RecycleBin).DocumentGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                        if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.TaxManagerScreen)) {
                            ((ccTaxManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.TaxManagerScreen)).RefreshUserLists();
                        }
                    }
                    else {
                        ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    break;
                case enumObjectTypes.CMGridDescriptorManager:
                    if (_eFormType != enumObjectTypes.RecycleBin) {
                        ccGridManager.getGridManager(enumObjectTypes.RecycleBin).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    else {
                        ccGridManager.getGridManager(enumObjectTypes.ContactManagerScreen).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    break;
                case enumObjectTypes.DigitalDocContainer:
                    if (_eFormType != enumObjectTypes.RecycleBin) {
                        ccGridManager.getManageDualDDGrids(enumObjectTypes.RecycleBin).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    else {
                        ccGridManager.getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).ContainerGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    break;
                case enumObjectTypes.DigitalDoc:
                    if (_eFormType != enumObjectTypes.RecycleBin) {
                        ccGridManager.getManageDualDDGrids(enumObjectTypes.RecycleBin).DocumentGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    else {
                        ccGridManager.getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).DocumentGridView.setGridColumnVisibility(iMenuItemIndex, sMenuDisplayName, bChecked);
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the descriptor's menu index. Descriptors without a menu entry give an index below
        /// zero and are ignored.
        /// </summary>
        public void SetGridColumnVisibility(ccGridDescriptor oDescriptor, bool bMakeVisible) {
            int iDescriptorIndex = GridDescriptorManager.GetMenuItemIndex(oDescriptor);
            if (iDescriptorIndex > -1) {
                var oMenuItem = (MenuItem)_oMenuItemList[iDescriptorIndex];
                setGridColumnVisibility(iDescriptorIndex, oMenuItem.Text, bMakeVisible);
            }
        }

        /// <summary>
        /// iMenuItemIndex must be the shared menu index set up in the constructor, since it
        /// addresses the context menu, the ToolStrip list and the descriptor association together.
        /// sMenuDisplayName is not read.
        /// </summary>
        public void setGridColumnVisibility(int iMenuItemIndex, string sMenuDisplayName, bool bChecked) {
            _contextMenu1.MenuItems[iMenuItemIndex].Checked = bChecked;
            _columnVisibilityMenuItems[iMenuItemIndex].Checked = bChecked;
            ccGridDescriptor oAssociation = _oDescriptorManager.GetMenuItemAssociation(iMenuItemIndex);

            if (bChecked) {
                if (oAssociation.Grid_Column.VisibleIndex < 0) {
                    // make this column visible by setting it's VisibleIndex to be greater than the
                    // current visible count.
                    oAssociation.Grid_Column.VisibleIndex = _oDescriptorManager.VisibleCount;

                    if (oAssociation.DescriptorId == acNR_SYS_COLUMN_DESCRIPTOR_IDS.iNR_CB_SELECT) {
                        oAssociation.Grid_Column.VisibleIndex = 1;
                    }

                    if (oAssociation.DescriptorId == acNR_SYS_COLUMN_DESCRIPTOR_IDS.iNR_ROW_COUNTER) {
                        oAssociation.Grid_Column.VisibleIndex = 0;
                    }

                    oAssociation.Grid_Column.BestFit();
                }
            }
            else {
                int iCurrentVisIndex = oAssociation.Grid_Column.VisibleIndex;

                // Hiding the focused column moves focus to the column on its left, or to position
                // 1 when it was the first. For a focused column at visible index 3 focus goes to
                // 2. At index 0 it goes to 1.
                if (FocusedColumn.Equals(oAssociation.Grid_Column)) {
                    if (iCurrentVisIndex > 0) {
                        iCurrentVisIndex--;
                    }
                    else {
                        iCurrentVisIndex = 1;
                    }
                    FocusedColumn = VisibleColumns[iCurrentVisIndex];
                    FocusedRowHandle = FocusedRowHandle;
                }

                oAssociation.Grid_Column.VisibleIndex = -1;
            }
        }


        public void setControlPressed(bool bControlPressed) {
            _bControlPressed = bControlPressed;
        }

        /// <summary>
        /// Replaces the whole sort with one column. Asking for Image sorts on AttachedText, and
        /// setSortArrow draws that arrow back on the Image header. The focused row handle is given
        /// to sortGrid, which works out the new focus.
        /// </summary>
        public void singleColumnSort(string sFieldName, bool bSortAscending) {
            if (sFieldName.CompareTo("Image") == 0) {
                sFieldName = "AttachedText";
            }
            ColumnSortOrder sortDirection;
            if (bSortAscending) {
                sortDirection = ColumnSortOrder.Ascending;
            }
            else {
                sortDirection = ColumnSortOrder.Descending;
            }

            clearHeaderSortArrows();

            _oSortedColumns.Clear();
            _oSortedColumns.Add(Columns[sFieldName].FieldName, new ccSortedGridColumn(Columns[sFieldName].FieldName, getGridColumnDataType(Columns[sFieldName].FieldName), sortDirection));
            int selectedRow = FocusedRowHandle;
            int limit = _oSortedColumns.Count;
            for (int qdx = 0; qdx < limit; qdx++) {
                var sortColumn = (ccSortedGridColumn)_oSortedColumns.Get(qdx);
                setSortArrow(sortColumn.getSortColumnName(), sortColumn.getSortColumnDirection());
            }

            DataView.sortGrid(_oSortedColumns, selectedRow);
        }
        public ArrayList duplicateRows(acDocument oDuplicateThis, int iNumberofDuplications, bool bMakeVisible, bool duplicateImage) {
            // The global clone flag is forced on while copying and restored on both returns, so
            // every clone is marked dirty without changing the setting for other callers.
            bool oldMakeDirtyWhenCloned = acNRBase.MakeDirtyWhenCloned;
            acNRBase.MakeDirtyWhenCloned = true;
            var oArrayList = new ArrayList();

            if (iNumberofDuplications < 1 || oDuplicateThis == null) {
                acNRBase.MakeDirtyWhenCloned = oldMakeDirtyWhenCloned;
                return oArrayList;
            }

            for (int iIDX = 0; iIDX < iNumberofDuplications; iIDX++) {
                acDocument oDocument;
                if (duplicateImage) {
                    oDocument = (acDocument)oDuplicateThis.Clone();
                }
                else {
                    oDocument = (acDocument)oDuplicateThis.CloneWithoutImage();
                }

                oArrayList.Add(oDocument);

                // Shown copies go into the view through makeVisible, at row position 0 with the
                // sort reset.
                if (bMakeVisible) {
                    oDocument.populateVisualDisplay();
                    makeVisible(oDocument);
                }
            }

            acNRBase.MakeDirtyWhenCloned = oldMakeDirtyWhenCloned;

            return oArrayList;
        }

        public void makeVisible(acDocument oDocument) {
            // Passes row position 0 and asks for the sort to be reset and the final filter to be
            // applied.
            makeVisible(oDocument, 0, true, true);
        }

        public void makeVisibleTopMost(acDocument oDocument) {
            // Passes row position -1 and asks for no sort reset.
            makeVisible(oDocument, -1, false, true);
        }

        public void makeVisibleTopMost(List<acDocument> newDocuments) {
            foreach (acDocument oDocument in newDocuments) {
                makeVisibleTopMost(oDocument);
            }
        }

        /// <summary>
        /// During a functional test run the data view is taken from the grid control's DataSource
        /// through the DataView property. Otherwise it comes from this view's DataSource. After
        /// inserting, line-number delegates are called.
        /// </summary>
        private void makeVisible(acNRBase oDocument, int iRowPosition, bool bResetSortOrder, bool bGetFinalFilter) {
            ccDataView dataView;
            if (TestUtility.IsFunctionalTestRunning) {
                dataView = DataView;
            }
            else {
                dataView = (ccDataView)DataSource;
            }
            dataView.insertIntoFilter(oDocument.ID.ToString(), iRowPosition, bResetSortOrder, bGetFinalFilter);
            createLineNumberCallBack();
        }


        public GridControl Grid {
            get {
                return _gridControl;
            }
        }


        /// <summary>
        /// Casts the grid control's data source. It is null between detachDataSource and
        /// attachDatasource.
        /// </summary>
        public ccDataView DataView {
            get {
                return (ccDataView)_gridControl.DataSource;
            }
        }

        public void setSortInitialized(bool value) {
            _bSortInitialized = value;
        }

        public bool getSortInitialized() {
            return _bSortInitialized;
        }

        public ccSortedHashTable getSortedColumns() {
            return _oSortedColumns;
        }

        public void clearSortedColumns() {
            _oSortedColumns.Clear();
        }

        public void addSortedColumn(string sSortedColumnName, ccSortedGridColumn oSortedGridColumn) {
            _oSortedColumns.Add(sSortedColumnName, oSortedGridColumn);
        }

        public int getGridColumnDataType(string columnName) {
            return _oDescriptorManager.GetDescriptor(columnName).DataTypeId;
        }

        public short getGridColumnDescriptorId(string columnName) {
            return _oDescriptorManager.GetDescriptor(columnName).DescriptorId;
        }

        public bool isGridColumnVisible(string columnName) {
            return _oDescriptorManager.IsFieldVisible(columnName);
        }


        public void setMenuContext(ccContextMenu oBaseContextMenu) {
            _oBaseContextMenu = oBaseContextMenu;
        }

        public ccContextMenu getMenuContext() {
            return _oBaseContextMenu;
        }


        public enumObjectTypes getObjectType() {
            return _eObjectTypes;
        }


        // detaches the data source from the grid...users should call attachDataSource when done to ensure that 
        // other collections don't throw errors...
        public void detachDataSource() {
            _gridControl.DataSource = null;
        }


        public void attachDatasource(ccDataView oDataView) {
            _gridControl.DataSource = oDataView;
        }


        // used to ensure that when a cell has an in-list, the data is cleaned up properly...no overrides exist to do it at the cell
        // level, needs to be done at column level
        public void refocusColumn() {
            // Moves focus to the first column that is not the focused one and then back, so
            // focused-column-changed events fire for both moves.
            GridColumn oCurrentColumn = FocusedColumn;
            int iNumberOfColumns = Columns.Count;
            for (int iIDX = 0; iIDX < iNumberOfColumns; iIDX++) {
                GridColumn oColumn = Columns[iIDX];
                if (!oColumn.Equals(FocusedColumn)) {
                    FocusedColumn = oColumn;
                    break;
                }
            }

            FocusedColumn = oCurrentColumn;
        }


        /// <summary>
        /// Same round trip through column 0 as refocusCurrentColumnWithoutCellChange. Clearing the
        /// remembered field name afterwards makes the next cellChangedTimer_Elapsed report the cell
        /// even if nothing else moved.
        /// </summary>
        public void refocusCurrentColumn() {
            GridColumn oCurrentColumn = FocusedColumn;
            GridColumn column1 = Columns[0];

            // first we focus to the first column we can, sometimes could be to the row_counter, which
            // will be ignored...
            FocusedColumn = column1;

            // now we set the column we were on before to make sure that the cell changed events fire properly,
            // if the user wasn't on the first column...
            FocusedColumn = oCurrentColumn;
            _sOldFieldName = "";
        }

        public void refocusCurrentColumnWithoutCellChange() {
            GridColumn oCurrentColumn = FocusedColumn;
            GridColumn column1 = Columns[0];

            // first we focus to the first column we can, sometimes could be to the row_counter, which
            // will be ignored...
            FocusedColumn = column1;

            // now we set the column we were on before to make sure that the cell changed events fire properly,
            // if the user wasn't on the first column...
            FocusedColumn = oCurrentColumn;
        }

        /// <summary>
        /// Clearing the old field name first means the report that runs right away treats the
        /// column as changed. It still returns early if no row is focused, the application is
        /// closing or a transaction is open.
        /// </summary>
        public void refocusToColumn(string sColumnName) {
            _sOldFieldName = "";
            FocusedColumn = Columns[sColumnName];
            cellChangedTimer_Elapsed(null, null);
        }

        public void refocusCurrentRow() {
            // A null old row id never equals the focused row's id, so the report that follows
            // treats the row as changed.
            resetOldRowId();
            cellChangedTimer_Elapsed(null, null);
        }

        public void resetOldRowId() {
            _oOldRowId = null;
        }

        public void resetOldFieldName() {
            _sOldFieldName = "";
        }

        public void forceCellChangedEvent() {
            cellChangedTimer_Elapsed(null, null);
        }

        public void forceCellSet() {
            // Combines both resets. The refocus fires the focus events, and the direct call then
            // reports the cell straight away instead of waiting for a timer.
            resetOldFieldName();
            refocusCurrentColumn();
            cellChangedTimer_Elapsed(null, null);
        }

        public void raiseFocusedColumnChanged() {
            // Raises the focused-column-changed event with column 0 as the new column and column 1
            // as the old one, without moving FocusedColumn. The grid needs at least two columns.
            GridColumn oConnectedFocusedColumn = Columns[0];
            GridColumn oConnectedUnfocusedColumn = Columns[1];

            // we're going to simulate a focused column change on row 2.
            RaiseFocusedColumnChanged(oConnectedFocusedColumn, oConnectedUnfocusedColumn);

        }
        public void raiseCellValueChanged() {
            // Builds the event arguments from the focused cell's current value. Nothing is raised
            // when no column is focused or no row is selected.
            if (FocusedColumn != null && FocusedRowHandle != NO_ROW_SELECTED) {
                var args = new CellValueChangedEventArgs(FocusedRowHandle, FocusedColumn, FocusedValue);
                raiseCellValueChanged(args);
            }
        }
        public void raiseCellValueChanged(CellValueChangedEventArgs cvce) {
            RaiseCellValueChanged(cvce);
        }

        // sets the current focused row as given by iCurrentRow.  sets it to be the only selected row...
        public void highlightRow(int iCurrentRow) {
            // Handles below zero are ignored. After focusing, the handle is checked again and
            // falls back to row 0 if the grid moved it out of range. Focusing row 0 also raises a
            // focused-column-changed event. Every other selected row is then unselected, so if
            // rows 2, 5 and 7 were selected and 5 is focused, only 5 stays selected.
            if (iCurrentRow < 0) {
                return;
            }
            FocusedRowHandle = iCurrentRow;

            // just in case the data table is changing underneath us...
            // we need to test that the row handle stays valid.  If it doesn't
            // we just change it to the first row.
            if (FocusedRowHandle < 0 || FocusedRowHandle > RowCount) {
                FocusedRowHandle = 0;
            }

            if (FocusedRowHandle == 0) {
                raiseFocusedColumnChanged();
            }

            int[] iRows = GetSelectedRows();
            if (iRows == null) {
                SelectRow(FocusedRowHandle);
                return;
            }

            if (iRows.Length > 0) {
                int no = iRows.Length;
                for (int iIDXX = 0; iIDXX < no; iIDXX++) {
                    if (iRows[iIDXX] != FocusedRowHandle) {
                        UnselectRow(iRows[iIDXX]);
                    }
                }
            }
            SelectRow(FocusedRowHandle);
        }


        /// <summary>
        /// Refocuses first so a pending edit is reported, then fits every column, hidden ones
        /// included.
        /// </summary>
        public void autoSizeColumnHeaders() {
            refocusCurrentColumn();
            int iColumnCount = Columns.Count;
            for (int iIDX = 0; iIDX < iColumnCount; iIDX++) {
                Columns[iIDX].BestFit();
            }
        }


        public void clearCheckedIDTable() {
            _oCheckedIDTable.Clear();
        }

        /// <summary>
        /// The sender must be a ccHasFocus for the select-box column. Any other descriptor is
        /// ignored. A value of "True" adds the row id once, and "False" removes it. For any other
        /// text the table is left as it is, but the CB click event is still raised with the row id
        /// and the whole table.
        /// </summary>
        public void NRCheckBoxCellChangedHandler(object sender, EventArgs e) {
            var oFocusHandlerMimic = (ccHasFocus)sender;
            if (oFocusHandlerMimic.DescriptorID != acNR_SYS_COLUMN_DESCRIPTOR_IDS.iNR_CB_SELECT) {
                return;
            }
            if (((string)oFocusHandlerMimic.getFieldValue()).CompareTo("True") == 0) {
                // this is where we need to add it to the list...
                if (!_oCheckedIDTable.Contains(oFocusHandlerMimic.getRowId())) {
                    _oCheckedIDTable.Add(oFocusHandlerMimic.getRowId(), oFocusHandlerMimic.getRowId());
                }

            }
            else if (((string)oFocusHandlerMimic.getFieldValue()).CompareTo("False") == 0) {
                _oCheckedIDTable.Remove(oFocusHandlerMimic.getRowId());
            }
            var oArgs = new CBEventArgs(oFocusHandlerMimic.getRowId(), _oCheckedIDTable);
            produceGridCBClickEvent(this, oArgs); // give it's parent a chance to disable/enable display properties
        }

        /// <summary>
        /// GetSelectedRows can return null, which is counted as zero.
        /// </summary>
        public int SelectedRowCount {
            get {
                int[] iRows = GetSelectedRows();
                if (iRows == null) {
                    return 0;
                }
                return iRows.Length;
            }
        }



        /// <summary>
        /// Null when there is no focused row or when nr_row_id does not hold a ccID.
        /// </summary>
        public ccID FocusedRowId {
            get {
                if (FocusedRow != null) {
                    return FocusedRow["nr_row_id"] as ccID;
                }

                return null;
            }
        }

        /// <summary>
        /// The focused handle is used directly as an index into the data view. Any negative handle,
        /// including the no-row sentinel, gives null.
        /// </summary>
        public DataRow FocusedRow {
            get {
                int iRowToDelete = FocusedRowHandle;

                if (iRowToDelete < 0) {
                    return null;
                }

                return DataView[iRowToDelete].Row;
            }
        }

        /// <summary>
        /// Looks each selected id up directly in the container cache and adds whatever comes back,
        /// nulls included. getSelectedDocuments goes through the container and also keeps nulls.
        /// GetSelectedDocuments goes through the container and drops nulls.
        /// </summary>
        public List<acDocument> SelectedDocuments {
            get {
                var documents = new List<acDocument>();
                List<ccID> oIDList = GetSelectedDocumentIDs();
                foreach (ccID id in oIDList) {
                    acDocument oDocument = _oContainerCache.getDocumentByDocID(id);
                    documents.Add(oDocument);
                }
                return documents;
            }
        }

        public ArrayList getSelectedDocuments() {
            var oDocumentList = new ArrayList();

            List<ccID> oIDList = GetSelectedDocumentIDs();
            foreach (ccID id in oIDList) {
                acDocument oDocument = _oContainerCache.getContainerByDocID(id).getDocument(id);
                oDocumentList.Add(oDocument);
            }

            return oDocumentList;
        }

        /// <summary>
        /// Row handles from the selection index straight into the grid's data view. A row whose
        /// nr_row_id casts to null is left out, so the list can be shorter than the selection.
        /// </summary>
        public List<ccID> GetSelectedDocumentIDs() {
            var docIDs = new List<ccID>();

            var selectedRows = GetSelectedRows();
            if (selectedRows == null) {
                return docIDs;
            }

            var tempDataView = (ccDataView)_gridControl.DataSource;

            for (int row = 0; row < selectedRows.Length; row++) {
                int handle = selectedRows[row];
                DataRow selectedRow = tempDataView[handle].Row;
                var id = (ccID)selectedRow["nr_row_id"];
                if (id != null) {
                    docIDs.Add(id);
                }
            }

            return docIDs;
        }
        public List<acDocument> GetSelectedDocuments() {
            var oDocumentList = new List<acDocument>();
            List<ccID> oIDList = GetSelectedDocumentIDs();
            foreach (ccID id in oIDList) {
                acDocument oDocument = _oContainerCache.getContainerByDocID(id).getDocument(id);
                if (oDocument != null) {
                    oDocumentList.Add(oDocument);
                }
            }
            return oDocumentList;
        }

        /// <summary>
        /// The list capacity is set from the row count and each document is fetched through its
        /// container. A row whose container cannot be found throws.
        /// </summary>
        public List<acDocument> VisibleDocuments {
            get {
                var visibleDocs = new List<acDocument>(VisibleRowCount);
                List<ccID> visibleRowIDs = VisibleRowIDs;
                foreach (ccID id in visibleRowIDs) {
                    visibleDocs.Add(_oContainerCache.getContainerByDocID(id).getDocument(id));
                }
                return visibleDocs;
            }
        }

        public ArrayList getAllVisibleRows() {
            var oDocumentList = new ArrayList();

            List<ccID> oVisibleRowIDs = VisibleRowIDs;
            foreach (ccID id in oVisibleRowIDs) {
                acDocument oDocument = _oContainerCache.getContainerByDocID(id).getDocument(id);
                oDocumentList.Add(oDocument);
            }

            return oDocumentList;
        }

        /// <summary>
        /// Counts the rows that pass the data view's filter, not just those scrolled into sight.
        /// </summary>
        public int VisibleRowCount {
            get {
                return DataView.Count;
            }
        }

        /// <summary>
        /// Covers every row in the data view in its current order, read by position.
        /// </summary>
        public List<ccID> VisibleRowIDs {
            get {
                var IDs = new List<ccID>();
                for (int rowHandle = 0; rowHandle < VisibleRowCount; rowHandle++) {
                    DataRow foundRow = DataView[rowHandle].Row;
                    IDs.Add((ccID)foundRow["nr_row_id"]);
                }
                return IDs;
            }
        }

        /// <summary>
        /// For each row in the view, fetches the document's line item and its comment-retrieval
        /// guid. CellRequiresWidthChangeToAccomodateCommentIndicator can rebuild this list for each
        /// cell it checks, because the list is not cached.
        /// </summary>
        private List<ccID> VisibleLineItemIDs {
            get {
                var IDs = new List<ccID>();
                for (int rowHandle = 0; rowHandle < VisibleRowCount; rowHandle++) {
                    DataRow foundRow = DataView[rowHandle].Row;
                    IDs.Add(_oContainerCache.getDocumentByDocID((ccID)foundRow["nr_row_id"]).getLineItem().getGuidForCommentRetrieval(false));
                }
                return IDs;
            }
        }


        // most typically called from ccSystemScreen to force a checkbox uncheck when a row id has been deleted.
        public void removeFromCheckedList(ccID oID) {
            _oCheckedIDTable.Remove(oID);
        }

        public bool AreAllRowsPinned() {
            // False for an empty view. Otherwise every row of the underlying table is checked, not
            // only those passing the filter, and one unchecked row gives false.
            if (((ccDataView)DataSource).Count < 1) {
                return false;
            }
            if (!(DataSource is ccDataView)) {
                return false;
            }

            foreach (DataRow row in ((ccDataView)DataSource).Table.Rows) {
                if (!(bool)row["nr_cb_select"]) {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Sets the box on every row in the view and accepts the change at once, so the row is not
        /// left in a modified state. Every id is added to the checked table. When clearing, the
        /// table is then emptied. Listeners get the focused row's id with the result.
        /// </summary>
        public void clearAndSelectAll(bool bSelectAll) {
            var oTempDataView = (ccDataView)DataSource;

            for (int iIDX = 0; iIDX < oTempDataView.Count; iIDX++) {
                DataRow dataRow = oTempDataView[iIDX].Row;
                dataRow["nr_cb_select"] = bSelectAll;
                dataRow.AcceptChanges();
                var oDataId = dataRow["nr_row_id"] as ccID;
                if (!_oCheckedIDTable.Contains(oDataId)) {
                    _oCheckedIDTable.Add(oDataId, oDataId);
                }
            }

            if (!bSelectAll) {
                _oCheckedIDTable.Clear();
            }

            ccID focusedId = FocusedRowId;
            var oArgs = new CBEventArgs(focusedId, _oCheckedIDTable);
            produceGridCBClickEvent(this, oArgs); // give it's parent a chance to disable/enable display properties
        }


        // checks a whole row, and either toggles it based on it's current status or forces a selection,
        // based on whether bForceSelect is defined. (Called from Menu.cs)
        public void checkRow(int iRowHandle, bool bForceSelect) {
            // The handle is an index into the data view. Forcing a row adds its id once and sets
            // the box. Otherwise the current box value is flipped and the id is added or removed
            // to match. The change is accepted at once.
            var oTempDataView = (ccDataView)DataSource;
            DataRow dataRow = oTempDataView[iRowHandle].Row;
            if (dataRow != null) {
                var oDataId = dataRow["nr_row_id"] as ccID;
                if (bForceSelect) {
                    if (!_oCheckedIDTable.Contains(oDataId)) {
                        _oCheckedIDTable.Add(oDataId, oDataId);
                    }
                    dataRow["nr_cb_select"] = true;
                }
                else {
                    var bNewVal = (bool)dataRow["nr_cb_select"];
                    if (!bNewVal) {
                        _oCheckedIDTable.Add(oDataId, oDataId);
                    }
                    else {
                        _oCheckedIDTable.Remove(oDataId);
                    }

                    dataRow["nr_cb_select"] = !bNewVal;
                }

                dataRow.AcceptChanges();
            }
        }

        public acDocument createDocument(ccID oContainerID) {
            // With no document id the container chooses one.
            return createDocument(oContainerID, null);
        }

        /// <summary>
        /// The container must be in the cache, otherwise a plain Exception is thrown. The new
        /// document is inserted into the view at row position 0 with the sort reset, and the
        /// focused row is then highlighted as the only selection.
        /// </summary>
        public acDocument createDocument(ccID oContainerID, ccID oDocumentID) {
            acContainer oContainer = _oContainerCache.getContainer(oContainerID);
            if (oContainer == null) {
                throw new Exception("Container was null in ccGridView.createDocument");
            }

            acDocument oDocument;

            if (oDocumentID == null) {
                oDocument = oContainer.createDocument();
            }
            else {
                oDocument = oContainer.createDocument(oDocumentID);
            }

            makeVisible(oDocument);
            // sets the current grid to be the selected row, otherwise nothing would be highlighted after an insertRow...
            // because the focused row has changed but not the selected row
            highlightRow(FocusedRowHandle);

            return oDocument;
        }

        public void ValidateFocusedRowIsRowBeingWorkedOn(ccID oContainerID) {
            // It's possible that the containerID that the focused row points to is not the container that
            // we are working on, so we need to check that and repoint if needed.
            if (FocusedRowId.Equals(oContainerID)) {
                return;
            }

            for (int rowHandle = 0; rowHandle < VisibleRowCount; rowHandle++) {
                DataRow foundRow = DataView[rowHandle].Row;
                if (oContainerID.Equals(foundRow["nr_row_id"])) {
                    highlightRow(rowHandle);
                    break;
                }
            }
        }

        public List<ccID> DeleteDocuments() {
            // Uses the current selection, asks for confirmation and does a soft delete.
            return DeleteDocuments(GetSelectedDocumentIDs(), true, false);
        }

        /// <summary>
        /// With bMessage the user confirms first; the question adds an "s" to the object name when
        /// more than one id is given, and any answer but Yes deletes nothing. Null ids and ids
        /// whose container is not in the cache are skipped. Only soft-deleted ids are returned:
        /// hard-deleted ones are still removed from the view and the checked table but left out of
        /// the result.
        /// </summary>
        public List<ccID> DeleteDocuments(List<ccID> oDeleteIDList, bool bMessage, bool bHardDelete) {
            var removedIDs = new List<ccID>();
            List<ccID> deleteIDs = oDeleteIDList;

            if (deleteIDs.Count < 1) {
                return removedIDs;
            }
            int count = deleteIDs.Count;

            if (bMessage) {
                string question = "Are you sure you wish to send the selected " +
                                  ccObjectManager.getGridObjectName(_eObjectTypes);

                if (deleteIDs.Count > 1) {
                    question += "s to the Deleted Items?";
                }
                else {
                    question += " to the Deleted Items?";
                }

                DialogResult oResult = MessageBox.Show(ccObjectManager.getMDI(), question, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (oResult != DialogResult.Yes) {
                    return removedIDs;
                }
            }

            ccInProgressDialog.SetMessageLine2Text("Cutting");

            for (int iIDX = 0; iIDX < count; iIDX++) {
                // The progress dialog shows a running "n of count" counter.
                ccInProgressDialog.SetMessageLine1Text(iIDX + 1 + " of " + count);

                ccID deleteID = deleteIDs[iIDX];
                if (deleteID != null) {
                    acContainer oContainer = _oContainerCache.getContainerByDocID(deleteID);
                    if (oContainer != null) {
                        oContainer.deleteDocument(deleteID, bHardDelete);
                        removeFromCheckedList(deleteID);  // get it out of the checked rows...
                        if (!bHardDelete) {
                            removedIDs.Add(deleteID);
                        }

                        var oTempDataView = (ccDataView)DataSource;
                        // Only the last id in the list passes true as the final removeFromFilter
                        // argument. If that id is null or has no container, no call passes true.
                        if (iIDX == deleteIDs.Count - 1) {
                            oTempDataView.removeFromFilter(deleteID.ToString(), false, true);
                        }
                        else {
                            oTempDataView.removeFromFilter(deleteID.ToString(), false, false);
                        }
                    }
                }
            }

            createLineNumberCallBack();
            // this will refocus the active row to make sure we remain in the proper position,
            // since other rows may have been deleted...
            highlightRow(FocusedRowHandle);
            return removedIDs;
        }

        /// <summary>
        /// Takes rows out of the view and the checked table without calling deleteDocument, then
        /// drops the same ids from this form's clipboard. The clipboard is cleared when nothing is
        /// left in it. Null ids and ids without a container are skipped.
        /// </summary>
        public ArrayList removeDocuments(List<ccID> oDeleteIDList) {
            var oRemoveIDList = new ArrayList();
            List<ccID> deleteIDs = oDeleteIDList;

            if (deleteIDs.Count < 1) {
                return oRemoveIDList;
            }
            int count = deleteIDs.Count;

            for (int iIDX = 0; iIDX < count; iIDX++) {
                ccID deleteID = deleteIDs[iIDX];
                if (deleteID != null) {
                    acContainer oContainer = _oContainerCache.getContainerByDocID(deleteID);
                    if (oContainer != null) {
                        removeFromCheckedList(deleteID);  // get it out of the checked rows...
                        oRemoveIDList.Add(deleteID);

                        var oTempDataView = (ccDataView)DataSource;
                        if (iIDX == deleteIDs.Count - 1) {
                            oTempDataView.removeFromFilter(deleteID.ToString(), false, true);
                        }
                        else {
                            oTempDataView.removeFromFilter(deleteID.ToString(), false, false);
                        }
                    }
                }
            }
            createLineNumberCallBack();
            // this will refocus the active row to make sure we remain in the proper position,
            // since other rows may have been deleted...
            highlightRow(FocusedRowHandle);

            // make sure to also drop from all clipboard universes
            ccObjectManager.getClipBoard(_eFormType).removeDocuments(oRemoveIDList);
            if (ccObjectManager.getClipBoard(_eFormType).getAllDocuments().Count == 0) {
                ccNRClipBoard.clearClipBoardz(_eFormType);
            }

            return oRemoveIDList;
        }

        /// <summary>
        /// Only the first row with a matching id is selected and focused. With bClearCurrentSelect
        /// false the earlier selection stays.
        /// </summary>
        public void selectRowByID(ccID oID, bool bClearCurrentSelect) {
            if (bClearCurrentSelect) {
                ClearSelection();
            }

            for (int iIDX = 0; iIDX < DataView.Count; iIDX++) {
                var oDataId = (ccID)DataView[iIDX]["nr_row_id"];
                if (oDataId.Equals(oID)) {
                    SelectRow(iIDX);
                    FocusedRowHandle = iIDX;
                    break;
                }
            }
        }

        /// <summary>
        /// Sort arrows sit at the right edge of the header, except on the Image and select-box
        /// headers, which keep their own image alignment. A sort on AttachedText is drawn on the
        /// Image header. Image index 0 marks ascending and 1 descending. None puts back the
        /// column's usual image: 2, 9 or none (-1).
        /// </summary>
        private void setSortArrow(string sSortColumnName, ColumnSortOrder oSortColumnDirection) {
            if (!Columns[sSortColumnName].FieldName.Equals("Image") && !Columns[sSortColumnName].FieldName.Equals("nr_cb_select")) {
                Columns[sSortColumnName].ImageAlignment = StringAlignment.Far;
            }
            if (sSortColumnName.Equals("AttachedText")) {
                sSortColumnName = "Image";
            }
            switch (oSortColumnDirection) {
                case ColumnSortOrder.Ascending:
                    Columns[sSortColumnName].ImageIndex = 0;
                    break;

                case ColumnSortOrder.Descending:
                    Columns[sSortColumnName].ImageIndex = 1;
                    break;

                case ColumnSortOrder.None:
                    if (Columns[sSortColumnName].FieldName.Equals("Image")) {
                        Columns[sSortColumnName].ImageIndex = 2;
                    }
                    else if (Columns[sSortColumnName].FieldName.Equals("nr_cb_select")) {
                        Columns[sSortColumnName].ImageIndex = 9;
                    }
                    else {
                        Columns[sSortColumnName].ImageIndex = -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets the header image of each column in the current sort table, using the same rules
        /// as setSortArrow for None. The table itself is not cleared.
        /// </summary>
        private void clearHeaderSortArrows() {
            int limit = _oSortedColumns.Count;
            for (int iIDX = 0; iIDX < limit; iIDX++) {
                var oSortedColumn = (ccSortedGridColumn)_oSortedColumns.Get(iIDX);
                if (Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("AttachedText")) {
                    Columns["Image"].ImageIndex = 2;
                }
                else if (Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("nr_cb_select")) {
                    Columns[oSortedColumn.getSortColumnName()].ImageIndex = 9;
                }
                else {
                    Columns[oSortedColumn.getSortColumnName()].ImageIndex = -1;
                }
            }
        }

        private static MenuItem[] getMenuItemArray(ArrayList oList) {
            object[] oMenuComponentArray = oList.ToArray();
            var oMenuItemArray = new MenuItem[oMenuComponentArray.Length];

            for (int i = 0; i < oMenuComponentArray.Length; i++) {
                oMenuItemArray[i] = (MenuItem)oMenuComponentArray[i];
            }
            return oMenuItemArray;
        }


        /// <summary>
        /// Makes the grid read-only and repaints selected and focused rows with light gray text.
        /// The normal SelectedRow style is saved first. A click on the grid calls
        /// EnableGridOperations, through gc1_Click.
        /// </summary>
        public void DisableGridOperations() {
            OptionsBehavior.Editable = false;

            _oSelectedRowStyle = _gridControl.Styles["SelectedRow"];

            //Added for cutting coloring
            _gridControl.Styles.AddReplace("SelectedRow", new ViewStyleEx("SelectedRow", "Grid", new Font("Microsoft Sans Serif", 8F), StyleOptions.StyleEnabled, FocusedRowColor, Color.LightGray, FocusedRowColor, LinearGradientMode.Horizontal));
            _gridControl.Styles.AddReplace("FocusedRow", new ViewStyleEx("FocusedRow", "Grid", new Font("Microsoft Sans Serif", 8F), StyleOptions.StyleEnabled, FocusedRowColor, Color.LightGray, FocusedRowColor, LinearGradientMode.Horizontal));

            RefreshRows(false);
        }


        /// <summary>
        /// Puts the style saved by DisableGridOperations back for both SelectedRow and FocusedRow,
        /// so it must follow a Disable call.
        /// </summary>
        public void EnableGridOperations() {
            OptionsBehavior.Editable = true;

            _gridControl.Styles.AddReplace("SelectedRow", _oSelectedRowStyle);

            //Added for cutting coloring
            _gridControl.Styles.AddReplace("FocusedRow", _oSelectedRowStyle);
            RefreshRows(false);
        }


        public void InvalidValueExceptionEvent(object sender, InvalidValueExceptionEventArgs e) {
            // Setting Ignore stops the grid from raising its error for a value that is not in an
            // editor's list.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        protected virtual void RightMenuItem_Click(object sender, EventArgs e) {
            // The item's position in the context menu is its shared menu index. The requested
            // state is the opposite of the current check mark, and the handler updates the mark
            // only if the change is allowed.
            var item = (MenuItem)sender;
            GridColumnVisibilityHandler(item.Index, item.Text, !item.Checked);
        }
        private void oBarCheckItem_CheckedChanged(object sender, EventArgs e) {
            var oColumnVisibilityParameter = (ToolStripMenuItem)sender;
            // The Tag holds the shared menu index as an int. It is read back through ToString and
            // int.Parse.
            GridColumnVisibilityHandler(int.Parse(oColumnVisibilityParameter.Tag.ToString()), oColumnVisibilityParameter.Text, !oColumnVisibilityParameter.Checked);
        }

        /// <summary>
        /// Runs when a combo or list popup value changes. If no row is focused or nothing is
        /// selected, it stops. Otherwise the selected item's text goes into a ccHasFocus marked as
        /// an item change. The row's nr_call_back object receives it first, then each value-change
        /// handler. A sender of any other kind sends an empty string.
        /// </summary>
        private void ItemChangeEventHandler(object sender, EventArgs e) {
            if (FocusedRowHandle < 0) {
                return;
            }

            DataRow oSelectedRow = GetDataRow(FocusedRowHandle);
            string sComboBoxValue = "";
            if (sender is ComboBoxEdit) {
                if (((ComboBoxEdit)sender).SelectedItem == null) {
                    return;
                }
                sComboBoxValue = ((ComboBoxEdit)sender).SelectedItem.ToString();
            }

            if (sender is PopupContainerEdit) {
                if (((ccGenericListPopupEditor)((PopupContainerEdit)sender).Properties.PopupControl).SelectedItem == null) {
                    return;
                }
                sComboBoxValue = ((ccGenericListPopupEditor)((PopupContainerEdit)sender).Properties.PopupControl).SelectedItem.ToString();
            }

            var oFocusHandlerMimic = new ccHasFocus(oSelectedRow, FocusedColumn.AbsoluteIndex, _oDescriptorManager.GetDescriptor(FocusedColumn.FieldName).DescriptorId, sComboBoxValue, sender);
            oFocusHandlerMimic.EventType = enumEventType.ItemChangeEvent;

            var callBack = (IFocusCallBack)oSelectedRow["nr_call_back"];
            callBack.CallBack(oFocusHandlerMimic);

            int limit = _oValueChangeHandlerList.Count;
            for (int iIDX = 0; iIDX < limit; iIDX++) {
                var oGridChangedDelegate = _oValueChangeHandlerList[iIDX] as GridChangedDelegate;
                if (oGridChangedDelegate != null) {
                    oGridChangedDelegate(oFocusHandlerMimic, e);
                }
            }
        }

        /// <summary>
        /// Reports the focused cell to the row's callback and to the focus-gained handlers. It is
        /// called by the timers and directly by the refocus and force methods. Any exception is
        /// logged rather than thrown, and the finally block restores the cursor on every path,
        /// including the early returns.
        /// </summary>
        private void cellChangedTimer_Elapsed(object sender, ElapsedEventArgs e) {
            try {
                if (_bApplicationClosing || DBConnection.GetCurrentTransaction() != null) {
                    //we do not want to trigger any callbacks while a database transaction is active, because it will cause 
                    //the update transaction to take much longer than needed.  
                    //Because we are doing everything in transactions now, the timer gets called more often, 
                    //so we need to stop doing this here.
                    return;
                }

                ccCursor.WaitCursor();

                // The row left behind has its pending changes accepted before the new cell is
                // reported.
                if (_iOldRowHandle != NO_ROW_SELECTED) {
                    DataRow oldSelectedRow = GetDataRow(_iOldRowHandle);
                    if (oldSelectedRow != null) {
                        oldSelectedRow.AcceptChanges();
                    }
                }

                int iNumListeners = _oFocusGainedEventHandlerList.Count;
                int iIDXX = FocusedRowHandle;
                if (iIDXX < 0) {
                    return;
                }
                DataRow oSelectedRow = GetDataRow(iIDXX);

                ccID oNewRowId = FocusedRowId;
                bool bFocusedRowChanged = true;
                bool bFocusedColumnChanged = true;
                // Example: same row, different column gives a row flag of false and a column flag
                // of true, so the report still goes out with those flags. If both match, nothing
                // happens and the remembered values stay as they are.
                if (oNewRowId.Equals(_oOldRowId)) {
                    bFocusedRowChanged = false;
                }

                if (FocusedColumn.FieldName.CompareTo(_sOldFieldName) == 0) {
                    bFocusedColumnChanged = false;
                }

                if (!bFocusedRowChanged && !bFocusedColumnChanged) {
                    return;
                }

                object oFieldVal = oSelectedRow[FocusedColumn.FieldName];
                var oHasFocus = new ccHasFocus(oSelectedRow, FocusedColumn.AbsoluteIndex, _oDescriptorManager.GetDescriptor(FocusedColumn.FieldName).DescriptorId, oFieldVal.ToString(), bFocusedRowChanged, bFocusedColumnChanged, GridControl);
                oHasFocus.EventType = enumEventType.CellFocusChange;

                var oCallbackToForm = oSelectedRow["nr_call_back"] as IFocusCallBack;

                // Rows of recycle-bin object types never get the row callback. For the other
                // listed grid types the callback is skipped when a comment panel is open whose Tag
                // is not this grid's name: the container name for expense reports, and "Receipt",
                // "DigitalDocContainer", "DigitalDoc" or "Notes" for the rest. Grids of any other
                // type always call back. The callback object must be an acDocument, or the cast
                // throws into the catch.
                if (oCallbackToForm != null) {
                    bool doCallBack = true;
                    var acNRBase = (acDocument)oCallbackToForm;
                    if (_eObjectTypes == enumObjectTypes.ExpenseReport) {
                        if (acNRBase.ObjectType == enumObjectTypes.RecycleBinExpenseReport) //invalid control...
                        {
                            doCallBack = false;
                        }
                        else if (acComment.CurrentCommentPanel != null) {
                            if (!acComment.CurrentCommentPanel.Tag.ToString().Equals(ccObjectManager.getContainerName())) {
                                doCallBack = false;
                            }
                        }
                    }
                    else if (_eObjectTypes == enumObjectTypes.ElRec) {
                        if (acNRBase.ObjectType == enumObjectTypes.RecycleBinElRec) //invalid control
                        {
                            doCallBack = false;
                        }
                        else if (acNRBase.ObjectType != enumObjectTypes.RecycleBinElRec) {
                            if (acComment.CurrentCommentPanel != null && !acComment.CurrentCommentPanel.Tag.ToString().Equals("Receipt")) {
                                doCallBack = false;
                            }
                        }
                    }
                    else if (_eObjectTypes == enumObjectTypes.DigitalDocContainer) {
                        if (acNRBase.ObjectType == enumObjectTypes.RecycleBinDigitalDocContainer) //invalid control
                        {
                            doCallBack = false;
                        }
                        else {
                            if (acComment.CurrentCommentPanel != null && !acComment.CurrentCommentPanel.Tag.ToString().Equals("DigitalDocContainer")) {
                                doCallBack = false;
                            }
                        }
                    }
                    else if (_eObjectTypes == enumObjectTypes.DigitalDoc) {
                        if (acNRBase.ObjectType == enumObjectTypes.RecycleBinDigitalDoc) {
                            doCallBack = false;
                        }
                        else if (acNRBase.ObjectType != enumObjectTypes.RecycleBinDigitalDoc) {
                            if (acComment.CurrentCommentPanel != null && !acComment.CurrentCommentPanel.Tag.ToString().Equals("DigitalDoc")) {
                                doCallBack = false;
                            }
                        }
                    }
                    else if (_eObjectTypes == enumObjectTypes.CMGridDescriptorManager) {
                        if (acNRBase.ObjectType == enumObjectTypes.RecycleBinContact) {
                            doCallBack = false;
                        }
                        else {
                            if (acComment.CurrentCommentPanel != null && !acComment.CurrentCommentPanel.Tag.ToString().Equals("Notes")) {
                                doCallBack = false;
                            }
                        }
                    }
                    if (doCallBack) {
                        oCallbackToForm.CallBack(oHasFocus);
                    }
                }

                // The focus-gained handlers run whether or not the row callback was skipped.
                for (int iIDX = 0; iIDX < iNumListeners; iIDX++) {
                    var oGridChangedHandler = _oFocusGainedEventHandlerList[iIDX] as GridChangedDelegate;
                    if (oGridChangedHandler != null) {
                        oGridChangedHandler(oHasFocus, null);
                    }
                }

                // Stored only after a complete report, so an early return leaves the old row and
                // field in place and the next call compares against them again.
                _oOldRowId = oNewRowId;
                _sOldFieldName = FocusedColumn.FieldName;
                _iOldRowHandle = FocusedRowHandle;
            }
            catch (Exception ex) {
                ccErrorLogger.logError("ccGridView", "cellChangedTimer_Elapsed", ex);
            }
            finally {
                ccCursor.Default();
            }
        }


        /// <summary>
        /// Reports an edited cell value. The row's callback is called first, then the
        /// contents-changed handlers, then the validating handlers. The descriptor and value come
        /// from the edited column, but the column index comes from the focused column.
        /// </summary>
        private void cellValueChanged(object sender, CellValueChangedEventArgs cvce) {
            int iNumListeners = _oControlContentsChangedHandlerList.Count;
            int iIDX = cvce.RowHandle;
            DataRow oSelectedRow = GetDataRow(iIDX);

            // Clearing an action item's ActionDate is undone with RejectChanges, which reverts
            // every pending change in that row. Nothing is reported.
            if (_eObjectTypes == enumObjectTypes.CMActionItemsDescriptorManager && cvce.Column.FieldName.Equals("ActionDate") && oSelectedRow[cvce.Column.FieldName] == DBNull.Value) {
                //We should not be able to set this to null...
                oSelectedRow.RejectChanges();
                return;
            }

            var oHasFocus = new ccHasFocus(oSelectedRow, FocusedColumn.AbsoluteIndex, _oDescriptorManager.GetDescriptor(cvce.Column.FieldName).DescriptorId, oSelectedRow[cvce.Column.FieldName].ToString(), GridControl);
            var oCallbackToForm = (IFocusCallBack)oSelectedRow["nr_call_back"];

            oHasFocus.EventType = enumEventType.CellValueChange;
            oCallbackToForm.CallBack(oHasFocus);

            for (int jIDX = 0; jIDX < iNumListeners; jIDX++) {
                var oContentsChangedHandler = _oControlContentsChangedHandlerList[jIDX] as GridChangedDelegate;
                if (oContentsChangedHandler != null) {
                    oContentsChangedHandler(oHasFocus, null);
                }
            }

            iNumListeners = _oValidatingHandlerList.Count;
            for (int jIDX = 0; jIDX < iNumListeners; jIDX++) {
                var oValidatingHandler = _oValidatingHandlerList[jIDX] as GridChangedDelegate;
                if (oValidatingHandler != null) {
                    oValidatingHandler(oHasFocus, null);
                }
            }
        }


        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            // Changes made while the grid control is not focused, for example by code, are not
            // reported from here. Otherwise a ccTimer defers the report and is not kept. Expense
            // report and receipt grids also update their summary.
            if (!_gridControl.IsFocused) {
                return;
            }

            var oTimer = new ccTimer(10, true, _oElapsedEventHandler1, _gridControl);
            if (_eObjectTypes == enumObjectTypes.ExpenseReport || _eObjectTypes == enumObjectTypes.ElRec) {
                UpdateSummary();
            }
            LayoutChanged();
        }


        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if (!_gridControl.IsFocused) {
                return;
            }

            var oTimer = new ccTimer(10, true, _oElapsedEventHandler2, _gridControl);
            LayoutChanged();
        }


        /// <summary>
        /// Focuses the grid before anything else. On a right click with at most one row selected,
        /// the selection moves to the clicked row. A click on a header opens the column-visibility
        /// menu. Anywhere else the base context menu opens, if one was set.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e) {
            _gridControl.Focus();
            GridHitInfo oHitInfo = CalcHitInfo(new Point(e.X, e.Y));

            // could use this to deselect row/column...
            if (e.Button == MouseButtons.Right) {
                if (SelectedRowCount <= 1) {
                    UnselectRow(FocusedRowHandle);
                    FocusedRowHandle = oHitInfo.RowHandle;
                    SelectRow(FocusedRowHandle);
                }

                if (oHitInfo.InColumn) {
                    _contextMenu1.Show(_gridControl, new Point(e.X, e.Y));
                }
                else {
                    if (_oBaseContextMenu != null) {
                        _oBaseContextMenu.Show(_gridControl, new Point(e.X, e.Y));
                    }
                }
            }
        }



        /// <summary>
        /// After notifying listeners, refocusCurrentColumn clears the remembered field name, so the
        /// next focus report is sent even for the same cell.
        /// </summary>
        protected virtual void produceGridCBClickEvent(object oObject, CBEventArgs oEvent) {
            if (_onGridCBClick != null) {
                _onGridCBClick(oObject, oEvent);
            }
            refocusCurrentColumn();
        }


        /// <summary>
        /// The value is the CheckEdit's bool turned to text, so it is "True" or "False", the two
        /// strings NRCheckBoxCellChangedHandler tests. When the sender is not a CheckEdit, "False"
        /// is sent.
        /// </summary>
        private void ric_Click(object sender, EventArgs e) {
            var ce = sender as CheckEdit;

            object oCheckBoxData = false;
            if (ce != null) {
                oCheckBoxData = ce.Checked;
            }

            int iIDXX = FocusedRowHandle;

            DataRow oSelectedRow = GetDataRow(iIDXX);

            var oFocusHandlerMimic = new ccHasFocus(oSelectedRow, FocusedColumn.AbsoluteIndex, 11, oCheckBoxData.ToString(), GridControl);
            NRCheckBoxCellChangedHandler(oFocusHandlerMimic, e);
        }


        private void gc1_Click(object sender, EventArgs e) {
            // Clicking a grid that DisableGridOperations made read-only makes it editable again.
            if (!OptionsBehavior.Editable) {
                EnableGridOperations();
            }
        }


        /// <summary>
        /// Runs on a timer after every mouse-up. When all three header flags are set, each column's
        /// visible index is saved as its descriptor's ColumnOrder, with -1 for hidden columns, the
        /// manager's visible fields are rebuilt and the flags are cleared.
        /// </summary>
        public void checkColumnMoveEvent(object sender, ElapsedEventArgs e) {
            if (_bMouseDownInColumn && _bMouseMoveInColumn && _bMouseUpInColumn) {
                // reconfigure the descriptor manager with the new column view...
                for (int iIDX = 0; iIDX < Columns.Count; iIDX++) {
                    GridColumn gridColumn = Columns[iIDX];
                    ccGridDescriptor descriptor = _oDescriptorManager.GetDescriptor(gridColumn.FieldName);
                    descriptor.ColumnOrder = (short)gridColumn.VisibleIndex;
                }
                _oDescriptorManager.ResetVisibleFields();
                _bMouseDownInColumn = false;
                _bMouseMoveInColumn = false;
                _bMouseUpInColumn = false;
            }
        }

        /// <summary>
        /// Remembers where the press happened. The mouse-up uses this hit, not its own, to decide
        /// whether the click was on a header.
        /// </summary>
        private void gridControl1_MouseDown(object sender, MouseEventArgs e) {
            _hitInfox2 = CalcHitInfo(new Point(e.X, e.Y));
            _iCurrentColumnMousePosition = e.X;
            if (_hitInfox2.InColumnPanel) {
                _bMouseDownInColumn = true;
            }
            else {
                _bMouseDownInColumn = false;
            }
        }

        /// <summary>
        /// A header counts as sorting only after a left click that lands on a column header, not on
        /// the empty header area or a column edge, and ends at the same X where it started. That
        /// way dragging a header to move or resize it never re-sorts.
        /// </summary>
        private void gridControl1_MouseUp(object sender, MouseEventArgs e) {
            try {
                if (_hitInfox2 != null && _hitInfox2.InColumnPanel) {
                    _bMouseUpInColumn = true;
                }
                else {
                    _bMouseUpInColumn = false;
                }
                // sorting...
                if (_hitInfox2 != null &&
                    _hitInfox2.HitTest != GridHitTest.ColumnPanel &&
                    _hitInfox2.HitTest != GridHitTest.ColumnEdge &&
                    _hitInfox2.InColumnPanel &&
                    e.X == _iCurrentColumnMousePosition &&
                    e.Button == MouseButtons.Left) {
                    ccCursor.WaitCursor();
                    int selectedRow = FocusedRowHandle;

                    if (_hitInfox2.Column == null) {
                        ccCursor.Default();
                        return;
                    }

                    int iNewRowFocus;

                    string sSortColumnName = _hitInfox2.Column.FieldName;
                    if (sSortColumnName.CompareTo("Image") == 0) {
                        sSortColumnName = "AttachedText";
                    }

                    var sortColumnExists = (ccSortedGridColumn)_oSortedColumns.Get(Columns[sSortColumnName].FieldName);

                    ColumnSortOrder sortDirection = ColumnSortOrder.Ascending;

                    // Without Ctrl, clicking the only sort column reverses it. Any other click
                    // replaces the sort with that column ascending. With Ctrl, a column already in
                    // the sort is reversed with the true argument, which can also return None. A
                    // new column is appended ascending, so Amount then Ctrl-click Date sorts by
                    // Amount, then Date.
                    if (!_bControlPressed) {
                        if (sortColumnExists != null && _oSortedColumns.Count == 1) {
                            sortColumnExists.reverseSortColumnDirection();
                        }
                        else {
                            clearHeaderSortArrows();
                            _oSortedColumns.Clear();
                            _oSortedColumns.Add(Columns[sSortColumnName].FieldName, new ccSortedGridColumn(Columns[sSortColumnName].FieldName, getGridColumnDataType(Columns[sSortColumnName].FieldName), sortDirection));
                        }
                    }
                    else {
                        if (sortColumnExists != null) {
                            sortDirection = sortColumnExists.reverseSortColumnDirection(true);
                            // When the column's direction comes back as None, its arrow is cleared
                            // and it leaves the sort. The method returns without re-sorting the
                            // rows and before the column-move check is scheduled.
                            if (sortDirection == ColumnSortOrder.None) {
                                if (Columns[sortColumnExists.getSortColumnName()].FieldName.Equals("AttachedText")) {
                                    Columns["Image"].ImageIndex = 2;
                                }
                                else if (Columns[sortColumnExists.getSortColumnName()].FieldName.Equals("nr_cb_select")) {
                                    Columns[sortColumnExists.getSortColumnName()].ImageIndex = 9;
                                }
                                else {
                                    Columns[sortColumnExists.getSortColumnName()].ImageIndex = -1;
                                }
                                _oSortedColumns.Remove(sortColumnExists.getSortColumnName());
                                ccCursor.Default();
                                return;
                            }
                        }
                        else {
                            _oSortedColumns.Add(Columns[sSortColumnName].FieldName, new ccSortedGridColumn(Columns[sSortColumnName].FieldName, getGridColumnDataType(Columns[sSortColumnName].FieldName), sortDirection));
                        }
                    }
                    int limit = _oSortedColumns.Count;
                    for (int iIDX = 0; iIDX < limit; iIDX++) {
                        var oSortedColumn = (ccSortedGridColumn)_oSortedColumns.Get(iIDX);
                        setSortArrow(oSortedColumn.getSortColumnName(), oSortedColumn.getSortColumnDirection());
                    }

                    // we need to add the "Modified Date" sort based on the previous user request.  This is needed for synchronization
                    // purposes so that the server knows what's changed since the last synch.  And we use the clone column just in case the
                    // user hits an arrow on this field...
                    var clonedSortedTable = (ccSortedHashTable)getSortedColumns().Clone();
                    bool bDateModifiedFound = false;

                    for (int iClonedSortedTable = 0; iClonedSortedTable < limit; iClonedSortedTable++) {
                        var oColumn = (ccSortedGridColumn)clonedSortedTable.Get(iClonedSortedTable);
                        if (oColumn.getSortColumnName().Equals("DateModified")) {
                            bDateModifiedFound = true;
                            break;
                        }
                    }

                    if (!bDateModifiedFound && _eObjectTypes != enumObjectTypes.CMActionItemsDescriptorManager) {
                        clonedSortedTable.Add(Columns["DateModified"].FieldName, new ccSortedGridColumn(Columns["DateModified"].FieldName, getGridColumnDataType(Columns["DateModified"].FieldName), ColumnSortOrder.Descending));
                    }

                    // sortGrid returns the handle where the previously focused row ended up. That
                    // row is highlighted as the only selection, and refocusCurrentRow then sends a
                    // fresh focus report.
                    iNewRowFocus = DataView.sortGrid(clonedSortedTable, selectedRow);

                    if (RowCount > 0) {
                        UnselectRow(0);
                        highlightRow(iNewRowFocus);
                    }

                    refocusCurrentRow();
                    ccCursor.Default();
                }

                _hitInfox2 = null;
                var oTimer = new ccTimer(10, true, checkColumnMoveEvent, _gridControl);
            }
            catch (Exception ex) {
                ccErrorLogger.logError("ccGridView", "gridControl1_MouseUp", ex);
            }
        }

        /// <summary>
        /// Runs for every drawn cell of the form types picked in the constructor. It looks up the
        /// row's document and the line item's comment guid, draws the pencil in the top-right
        /// corner when this cell has comments, and may draw the text itself in a narrower box.
        /// Otherwise Handled stays false and the grid draws the cell as usual.
        /// </summary>
        private void ccGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs args) {
            if (args.RowHandle < 0) {
                return;
            }
            DataRow oRow = GetDataRow(args.RowHandle);

            if (DevExpressGaveUsANullDataRowForSomeReason(oRow)) {
                args.Handled = false;
                return;
            }

            var lineItemID = (ccID)oRow["nr_row_id"];

            acDocument oDocument = _oContainerCache.getDocumentByDocID(lineItemID);

            acLineItem oLineItem = oDocument.getLineItem();
            ccID guid = oLineItem.getGuidForCommentRetrieval(false);

            ccGridDescriptor oDescriptor = _oDescriptorManager.GetDescriptor(args.Column.FieldName);
            Bitmap PencilIcon = Properties.Resources.OrangePencilSmall;
            bool bPencilIconDrawn = false;

            if (ccObjectManager.GridCellDrawManager.DoesCellHaveComments(guid, oDescriptor.DescriptorId)) {
                // The icon's right edge lines up with the cell's right edge. Its top sits the
                // icon's height minus 3 pixels below the top of the cell.
                args.Graphics.DrawImage(PencilIcon, (args.Bounds.Location.X + args.Bounds.Width) - PencilIcon.Width, args.Bounds.Location.Y + PencilIcon.Height - 3, PencilIcon.Width, PencilIcon.Height);
                bPencilIconDrawn = true;
            }

            // When the text is drawn here, the box loses the icon's width so the text cannot run
            // under the pencil. Handled stops the grid from drawing over it.
            if (CellRequiresWidthChangeToAccomodateCommentIndicator(oDescriptor, bPencilIconDrawn)) {
                Rectangle tempBounds = args.Bounds;
                tempBounds.Width = tempBounds.Width - PencilIcon.Width;
                args.Style.DrawString(args.Graphics, args.DisplayText, tempBounds);
                args.Handled = true;

                return;
            }

            args.Handled = false;
            return;
        }

        private static bool DevExpressGaveUsANullDataRowForSomeReason(DataRow row) {
            return row == null;
        }

        /// <summary>
        /// When this cell has comments, the column-wide check is skipped. Otherwise
        /// DoCommentsExistInThisColumn is given the comment guids of every row in the view, rebuilt
        /// on each call. Only descriptors with control type ids 1 to 5 are narrowed.
        /// </summary>
        private bool CellRequiresWidthChangeToAccomodateCommentIndicator(ccGridDescriptor descriptor, bool cellHasComments) {
            //If we find a comment ANYWHERE in this column, then all cells in this column need to be set smaller so the one with the comment doesn't overlap. 
            return (cellHasComments || ccObjectManager.GridCellDrawManager.DoCommentsExistInThisColumn(descriptor.DescriptorId, VisibleLineItemIDs)) &&
                    (descriptor.ControlTypeId == 1 ||
                     descriptor.ControlTypeId == 2 ||
                     descriptor.ControlTypeId == 3 ||
                     descriptor.ControlTypeId == 5 ||
                     descriptor.ControlTypeId == 4);
        }


        /// <summary>
        /// Same value lookup as ItemChangeEventHandler, but it goes only to the leave handlers. The
        /// row callback is not called and no event type is set.
        /// </summary>
        private void ricb_Leave(object sender, EventArgs e) {
            if (FocusedRowHandle < 0) {
                return;
            }

            DataRow oSelectedRow = GetDataRow(FocusedRowHandle);
            string sComboBoxValue = "";

            if (sender is ComboBoxEdit) {
                if (((ComboBoxEdit)sender).SelectedItem == null) {
                    return;
                }
                sComboBoxValue = ((ComboBoxEdit)sender).SelectedItem.ToString();
            }

            if (sender is PopupContainerEdit) {
                if (((ccGenericListPopupEditor)((PopupContainerEdit)sender).Properties.PopupControl).SelectedItem == null) {
                    return;
                }
                sComboBoxValue = ((ccGenericListPopupEditor)((PopupContainerEdit)sender).Properties.PopupControl).SelectedItem.ToString();
            }

            var oFocusHandlerMimic = new ccHasFocus(oSelectedRow, FocusedColumn.AbsoluteIndex, _oDescriptorManager.GetDescriptor(FocusedColumn.FieldName).DescriptorId, sComboBoxValue, sender);

            int limit = _oLeaveHandlerList.Count;
            for (int iIDX = 0; iIDX < limit; iIDX++) {
                var setCallback = _oLeaveHandlerList[iIDX] as GridChangedDelegate;
                if (setCallback != null) {
                    setCallback(oFocusHandlerMimic, e);
                }
            }
        }

        /// <summary>
        /// A value change is cancelled once while the wheel flag is up, and the flags are then
        /// cleared. This stops wheel scrolling over a closed combo from stepping through its items.
        /// </summary>
        private void ricb_EditValueChanging(object sender, ChangingEventArgs e) {
            if (_hamsterOnMouseWheel) {
                e.Cancel = true;
                _hamsterOnMouseWheel = false;
                _comboBoxPopupOpen = false;
            }
        }

        /// <summary>
        /// After any accepted change the flag goes back up, so the next change is cancelled unless
        /// a key press or a popup close-up comes first.
        /// </summary>
        private void ricb_EditValueChanged(object sender, EventArgs e) {
            _comboBoxPopupOpen = false;
            _hamsterOnMouseWheel = true;
        }

        /// <summary>
        /// Wheel turns raise the flag only while the popup is closed. Scrolling inside an open list
        /// is left alone.
        /// </summary>
        private void ricb_MouseWheel(object sender, MouseEventArgs e) {
            if (!_comboBoxPopupOpen) {
                _hamsterOnMouseWheel = true;
            }
        }
        private void ricb_QueryPopUp(object sender, CancelEventArgs e) {
            // Opening the popup marks it open but does not lower the wheel flag.
            _comboBoxPopupOpen = true;
        }
        private void ricb_CloseUp(object sender, CloseUpEventArgs e) {
            _comboBoxPopupOpen = false;
            _hamsterOnMouseWheel = false;
        }
        /// <summary>
        /// Entering the editor raises the flag, so a wheel turn right after entering cannot change
        /// the value.
        /// </summary>
        private void ricb_Enter(object sender, EventArgs e) {
            _comboBoxPopupOpen = false;
            _hamsterOnMouseWheel = true;
        }

        /// <summary>
        /// A key press lowers both flags, so keyboard changes always go through.
        /// </summary>
        private void ricb_KeyDown(object sender, KeyEventArgs e) {
            _comboBoxPopupOpen = false;
            _hamsterOnMouseWheel = false;
        }

        /// <summary>
        /// Acts only when focus has left the grid control itself. Moving into an in-place editor
        /// inside the grid keeps it focused, so this code does not run then. The row last reported
        /// is accepted, and the handle and field name are cleared so the next focus is reported.
        /// </summary>
        private void ccGridView_LostFocus(object sender, EventArgs e) {
            if (!_gridControl.IsFocused) {
                // reset the column so that cell changed events get fired...
                refocusCurrentColumn();

                // This is a bit hokey, but is needed to ensure that all new rows are added off the same template.
                if (_iOldRowHandle != NO_ROW_SELECTED) {
                    DataRow oSelectedRow = GetDataRow(_iOldRowHandle);
                    if (oSelectedRow != null) {
                        oSelectedRow.AcceptChanges();
                    }
                    _iOldRowHandle = NO_ROW_SELECTED;
                }

                _sOldFieldName = "";
            }
        }

        /// <summary>
        /// A checked-state change refocuses the column and clears the remembered field name, so the
        /// next focus report goes out.
        /// </summary>
        private void ce_CheckedChanged(object sender, EventArgs e) {
            refocusCurrentColumn();
        }

        /// <summary>
        /// Each edit is written into the focused cell at once and the row is accepted, rather than
        /// waiting for the editor to close.
        /// </summary>
        private void te_EditValueChanged(object sender, EventArgs e) {
            SetRowCellValue(FocusedRowHandle, FocusedColumn, ((TextEdit)sender).EditValue);
            GetDataRow(FocusedRowHandle).AcceptChanges();
        }

        private void ccGridView_GotFocus(object sender, EventArgs e) {
            // Only receipt grids do this. The column is refocused when the grid gets focus after
            // the field name was cleared, unless the focused column is the row counter.
            if (_gridControl.IsFocused && _sOldFieldName != null && _sOldFieldName.Length == 0 &&
                !FocusedColumn.FieldName.Equals("row_counter") && _eObjectTypes == enumObjectTypes.ElRec) {
                refocusCurrentColumn();
            }
        }

        /// <summary>
        /// Applies a sort handed in from outside. The arrows of the current sort are cleared and
        /// the current table object is emptied. The new table's arrows are then drawn by name as
        /// given, with no AttachedText-to-Image mapping, and None simply removes the arrow. After
        /// sorting, oSortedHashTable itself, not a copy, becomes the stored sort. No DateModified
        /// column is added here.
        /// </summary>
        public void SortGrid(ccSortedHashTable oSortedHashTable) {
            int selectedRow = FocusedRowHandle;
            int iNewRowFocus;

            ccSortedHashTable tempSortedHashTable = getSortedColumns();
            int limit = tempSortedHashTable.Count;
            for (int i = 0; i < limit; i++) {
                var oSortedColumn = (ccSortedGridColumn)tempSortedHashTable.Get(i);
                if (Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("AttachedText")) {
                    Columns["Image"].ImageIndex = 2;
                }
                else if (Columns[oSortedColumn.getSortColumnName()].FieldName.Equals("nr_cb_select")) {
                    Columns[oSortedColumn.getSortColumnName()].ImageIndex = 9;
                }
                else {
                    Columns[oSortedColumn.getSortColumnName()].ImageIndex = -1;
                }
            }
            tempSortedHashTable.Clear();

            limit = oSortedHashTable.Count;
            for (int iIndex = 0; iIndex < limit; iIndex++) {
                var oSortedColumn = (ccSortedGridColumn)oSortedHashTable.Get(iIndex);
                Columns[oSortedColumn.getSortColumnName()].ImageAlignment = StringAlignment.Far;
                switch (oSortedColumn.getSortColumnDirection()) {
                    case ColumnSortOrder.None:
                        Columns[oSortedColumn.getSortColumnName()].ImageIndex = -1;
                        break;

                    case ColumnSortOrder.Ascending:
                        Columns[oSortedColumn.getSortColumnName()].ImageIndex = 0;
                        break;

                    case ColumnSortOrder.Descending:
                        Columns[oSortedColumn.getSortColumnName()].ImageIndex = 1;
                        break;
                }
            }
            // The returned handle is where the previously focused row ended up after the sort. It
            // is highlighted below as the only selection.
            iNewRowFocus = DataView.sortGrid(oSortedHashTable, selectedRow);

            // save it off for future sorts...
            _oSortedColumns = oSortedHashTable;

            if (RowCount > 0) {
                UnselectRow(0);
                highlightRow(iNewRowFocus);
            }
        }
    }
}
