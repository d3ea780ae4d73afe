/*
 * Drives two linked grids, one for contacts and one for action items, plus a third view over the
 * contact table that feeds an info panel. Both grids are built through setupGrid, and all three
 * views start with every row filtered out. When focus moves to a different contact row, the info
 * panel view is filtered to that contact and the action-item view to that contact's visible
 * documents. Selection changes in either grid push an AppState and row count to the
 * ControlEnablingManager registered under CMGridDescriptorManager. Changes in the contact view's
 * row count are reported through a delegate that the owner sets.
 */
using System;
using System.ComponentModel;
using com.elmeren.containers;
using com.elmeren.documents.lineitem;
using com.elmeren.datamodel;
using com.elmeren.gui.events;
using com.elmeren.gui.menus;
using com.elmeren.state;
using com.elmeren.utilities;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace com.elmeren.gui.utilities {
    class ccManageContactManagerGrid : acManageGrids {
        private const enumObjectTypes _objectType = enumObjectTypes.CMGridDescriptorManager;
        private readonly ccDataTable _actionItemDataTable;
        private readonly ccDataView _actionItemDataView;
        private readonly ccGridView _actionItemGridView;
        private readonly ccDataTable _contactDataTable;
        private readonly ccDataView _contactDataView;
        private readonly ccGridView _contactGridView;
        private readonly ccDataView _infoPanelDataView;
        private readonly DevExpress.XtraGrid.SelectionChangedEventHandler _selectionChangedEventHandler;
        private int _dataViewCount;
        private numberOfRowsChangedDelegate _numberOfRowsChangedDelegate;

        public ccManageContactManagerGrid(enumObjectTypes eFormType) {
            GridDataHolder gdh = setupGrid(enumObjectTypes.CMGridDescriptorManager, eFormType);
            _contactDataTable = gdh.DataTable;
            _contactDataView = gdh.DataView;
            _contactGridView = gdh.GridView;

            // A second view over the same contact table, so the info panel can show one contact
            // without changing what the contact grid shows.
            _infoPanelDataView = new ccDataView(_contactDataTable);

            //event handler setup and uniqueness
            _contactGridView.setFocusGainedHandler(CellPositionChangeddHandler);
            // Row-count reporting depends on this subscription; see BCMDataView_ListChanged.
            _contactDataView.ListChanged += BCMDataView_ListChanged;

            //##############Action Items##############
            GridDataHolder gdh2 = setupGrid(enumObjectTypes.CMActionItemsDescriptorManager, eFormType);
            _actionItemDataTable = gdh2.DataTable;
            _actionItemDataView = gdh2.DataView;
            _actionItemGridView = gdh2.GridView;

            // Recycle-bin instances get no selection handlers, so selecting rows there never
            // reaches the ControlEnablingManager.
            if (eFormType != enumObjectTypes.RecycleBin) {
                _contactGridView.SelectionChanged += oGridView_SelectionChanged;
                _selectionChangedEventHandler = new DevExpress.XtraGrid.SelectionChangedEventHandler(oGridView_SelectionChanged);
                _selectionChangedEventHandler = new DevExpress.XtraGrid.SelectionChangedEventHandler(ActionItemGridView_SelectionChanged);
                // The contact grid's handler was attached directly above; this line attaches the
                // action-item handler held in the field.
                _actionItemGridView.SelectionChanged += _selectionChangedEventHandler;
            }
            // Runs last so that all three views built above start empty.
            setupInitialFilters();
        }

        public DevExpress.XtraGrid.GridControl ContactGrid {
            get { return _contactGridView.Grid; }
        }

        public DevExpress.XtraGrid.GridControl ActionItemGrid {
            get { return _actionItemGridView.Grid; }
        }

        #region Contacts

        public override ccGridView ContainerGridView {
            get { return _contactGridView; }
        }

        public override ccDataTable ContainerDataTable {
            get { return _contactDataTable; }
        }

        public override ccDataView ContainerDataView {
            get { return _contactDataView; }
        }

        /// <summary>
        /// Write-only and may remain null, which BCMDataView_ListChanged checks before calling it.
        /// </summary>
        public override numberOfRowsChangedDelegate numberOfRowsChangedDelegateTop {
            set { _numberOfRowsChangedDelegate = value; }
        }
        #endregion

        #region ActionItems

        #region Grid 2

        public override ccGridView DocumentGridView {
            get { return _actionItemGridView; }
        }

        public override ccDataTable DocumentDataTable {
            get { return _actionItemDataTable; }
        }

        public override ccDataView DocumentDataView {
            get { return _actionItemDataView; }
        }

        #endregion 

        public ccDataView InfoPanelDataView {
            get { return _infoPanelDataView; }
        }

        #endregion

        /// <summary>
        /// Reports only real count changes. With _dataViewCount at 5, an edit that keeps 5 rows
        /// sends nothing, while a filter that leaves 4 rows sends 4. The count starts at 0, so the
        /// first non-empty result is reported.
        /// </summary>
        private void BCMDataView_ListChanged(object sender, ListChangedEventArgs e) {
            if (ContainerDataView.Count != _dataViewCount) {
                _dataViewCount = ContainerDataView.Count;
                if (_numberOfRowsChangedDelegate != null) {
                    _numberOfRowsChangedDelegate(_dataViewCount);
                }
            }
        }

        /// <summary>
        /// Every instance uses the manager registered under CMGridDescriptorManager, and the call
        /// does nothing if none is registered.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(AppState state, int rowCount) {
            ControlEnablingManager cem = ccObjectManager.GetControlEnablingManager(enumObjectTypes.CMGridDescriptorManager);
            if (cem != null) {
                cem.UpdateToNewState(state, rowCount);
            }
        }

        private void ActionItemGridView_SelectionChanged(object sender, DevExpress.XtraGrid.SelectionChangedEventArgs e) {
            int selectedRows = _actionItemGridView.SelectedRowCount;
            // With nothing selected, the state changes only when the grid is empty. A deselection
            // in a grid that still has rows leaves the previous state in place.
            if (selectedRows == 0) {
                if (_actionItemGridView.RowCount == 0) {
                    EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid2, selectedRows);
                }
            }
            else if (selectedRows == 1) {
                EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid2, selectedRows);
            }
            else {
                EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid2, selectedRows);
            }
        }

        private void CellPositionChangeddHandler(object sender, EventArgs e) {
            ccHasFocus focus = sender as ccHasFocus;
            // Ignores focus moves within the same row, so the filters are rebuilt only when a
            // different contact gets focus.
            if (focus == null) return; //should not happen
            if (!focus.RowChanged) return;
            ccID cId = focus.getRowId();
            setTheInfoPanelDataView(cId);
            setActionItemDataView(cId);
        }

        private void oGridView_SelectionChanged(object sender, DevExpress.XtraGrid.SelectionChangedEventArgs e) {
            var selectedRows = _contactGridView.SelectedRowCount;
            if (selectedRows == 0) {
                EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid1, selectedRows);
            }
            else if (_contactGridView.SelectedRowCount == 1) {
                EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid1, selectedRows);
                // Assumes the single selected row's line item is a ccContactLineItem, and the cast
                // throws otherwise. Image_Available is sent as a second update after
                // Doc_Selected_Grid1.
                var focus = (ccContactLineItem)_contactGridView.GetSelectedDocuments()[0].getLineItem();
                if (focus.HasImage) {
                    EnableOrDisableControlsBasedOnNewState(AppState.Image_Available, selectedRows);
                }
            }
            else if (_contactGridView.SelectedRowCount > 1) {
                EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid1, selectedRows);
            }
        }

        private void setupInitialFilters() {
            //get rid of all rows
            _contactDataView.FilterOutAllRows();
            _infoPanelDataView.FilterOutAllRows();
            _actionItemDataView.FilterOutAllRows();
        }

        private void setTheInfoPanelDataView(ccID contactId) {
            _infoPanelDataView.clearAllFilters();
            // Filters on the string form of the contact id.
            _infoPanelDataView.insertIntoFilter(contactId.ToString(), false);
        }

        private void setActionItemDataView(ccID contactId) {
            _actionItemDataView.clearAllFilters();
            // Reads the contact's container from the contact cache to get the IDs of its visible
            // documents.
            acContainer eTSList = ccObjectManager.getContainerCache(enumObjectTypes.Contact).getContainer(contactId);

            _actionItemDataView.insertIntoFilter(eTSList.VisibleDocumentIDs, 0, false, true);

            //make sure the same row is being selected highlighted when changing the filter
            var selectedRows = _contactGridView.SelectedRowCount;
            // When contacts are selected, the focused action-item row is added to the selection if
            // it is not already in it. For example, with rows 2 and 5 selected and row 3 focused,
            // row 3 is selected too, but with row 5 focused nothing changes.
            if (selectedRows > 0) {
                var eSelectAction = true;
                int[] iCurSelectedRowList = _actionItemGridView.GetSelectedRows();

                if (iCurSelectedRowList != null && iCurSelectedRowList.Length > 0) {
                    foreach (int iRow in iCurSelectedRowList) {
                        if (iRow == _actionItemGridView.FocusedRowHandle) {
                            eSelectAction = false;
                            break;
                        }
                    }
                }

                if (eSelectAction) {
                    _actionItemGridView.SelectRow(_actionItemGridView.FocusedRowHandle);
                }
            }
        }

        #region acManageGrids

        /// <summary>
        /// Empties both tables and commits the removal, then clears every filter on the three views
        /// and resets the contact grid's stored row id. The all-rows-hidden filters from
        /// setupInitialFilters are not reapplied.
        /// </summary>
        public override void clearAll() {
            ContainerDataTable.Clear();
            ContainerDataTable.AcceptChanges();
            ContainerDataView.clearAllFilters();
            ContainerGridView.resetOldRowId();

            InfoPanelDataView.clearAllFilters();

            DocumentDataTable.Clear();
            DocumentDataTable.AcceptChanges();
            DocumentDataView.clearAllFilters();
        }

        public override void removeFromCurrentTopIDList(ccID oID) {
            //do nothing. CM can only open one contact at a time.
        }

        #endregion
    }

}
