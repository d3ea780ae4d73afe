/*
 * Keeps two grids in step with a screen: one holder for folders and one for their documents, both
 * built by setupGrid for the form type and exposed through the acManageGrids overrides. Each data
 * view reports its row count to a settable delegate, but only when the count differs from the last
 * one seen. Selection changes turn the selected-row count into AppState values for the form type's
 * ControlEnablingManager. Both views start with FilterOutAllRows applied, and clearAll empties the
 * tables and clears the filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using com.elmeren.containers;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.gui.menus;
using com.elmeren.state;
using com.elmeren.utilities;
using DevExpress.XtraGrid;

namespace com.elmeren.gui.utilities
{
    /// <summary>
    /// The grids of the receipts and documents screens (and of the recycle bin): folders on top,
    /// the documents of the folders below. Row counts are reported to the screen, and the
    /// selection in each grid sets the state the screen's commands are enabled by.
    /// </summary>
    internal class ccManageDualGrids : acManageGrids
    {
        private readonly enumObjectTypes _eFormType;
        private readonly GridDataHolder _oContainers;
        private readonly GridDataHolder _oDocuments;
        private numberOfRowsChangedDelegate _numberOfRowsChangedTop;
        private numberOfRowsChangedDelegate _numberOfRowsChangedBottom;
        /// <summary>
        /// Last counts reported; both start at 0, so a view that stays empty never reports.
        /// </summary>
        private int _iContainerCount;
        private int _iDocumentCount;

        public ccManageDualGrids(enumObjectTypes eContainerType, enumObjectTypes eDocumentType, enumObjectTypes eFormType)
        {
            _eFormType = eFormType;
            _oContainers = setupGrid(eContainerType, eFormType);
            _oDocuments = setupGrid(eDocumentType, eFormType);

            _oContainers.DataView.ListChanged += ContainerDataView_ListChanged;
            _oDocuments.DataView.ListChanged += DocumentDataView_ListChanged;

            // The recycle bin keeps its own command states.
            if (eFormType != enumObjectTypes.RecycleBin)
            {
                _oContainers.GridView.SelectionChanged += ContainerGridView_SelectionChanged;
                _oDocuments.GridView.SelectionChanged += DocumentGridView_SelectionChanged;
            }

            // Both views stay filtered this way until clearAll clears all filters.
            _oContainers.DataView.FilterOutAllRows();
            _oDocuments.DataView.FilterOutAllRows();
        }

        #region Grids

        public override ccGridView ContainerGridView
        {
            get { return _oContainers.GridView; }
        }

        public override ccDataTable ContainerDataTable
        {
            get { return _oContainers.DataTable; }
        }

        public override ccDataView ContainerDataView
        {
            get { return _oContainers.DataView; }
        }

        public GridControl ContainerGridControl
        {
            get { return _oContainers.GridView.Grid; }
        }

        public override ccGridView DocumentGridView
        {
            get { return _oDocuments.GridView; }
        }

        public override ccDataTable DocumentDataTable
        {
            get { return _oDocuments.DataTable; }
        }

        public override ccDataView DocumentDataView
        {
            get { return _oDocuments.DataView; }
        }

        public GridControl DocumentGridControl
        {
            get { return _oDocuments.GridView.Grid; }
        }

        public ccGridDescriptorManager DocumentDescriptorManager
        {
            get { return _oDocuments.GridView.GridDescriptorManager; }
        }

        #endregion

        #region Row counts

        /// <summary>
        /// Setters only; while a delegate is null, counts are still tracked but not reported.
        /// </summary>
        public override numberOfRowsChangedDelegate numberOfRowsChangedDelegateTop
        {
            set { _numberOfRowsChangedTop = value; }
        }

        public numberOfRowsChangedDelegate numberOfRowsChangedDelegateBottom
        {
            set { _numberOfRowsChangedBottom = value; }
        }

        private void ContainerDataView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a change in count is reported: 5 rows refiltered to 5 stays silent, while
            // refiltered to 3 sends 3.
            if (ContainerDataView.Count != _iContainerCount)
            {
                _iContainerCount = ContainerDataView.Count;
                if (_numberOfRowsChangedTop != null)
                    _numberOfRowsChangedTop(_iContainerCount);
            }
        }

        private void DocumentDataView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (DocumentDataView.Count != _iDocumentCount)
            {
                _iDocumentCount = DocumentDataView.Count;
                if (_numberOfRowsChangedBottom != null)
                    _numberOfRowsChangedBottom(_iDocumentCount);
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// Forwards one state and the selected-row count to the form type's manager; both selection
        /// handlers go through here.
        /// </summary>
        private void UpdateState(AppState eState, int iRowCount)
        {
            // With no manager for the form type, the new state is dropped.
            ControlEnablingManager oManager = ccObjectManager.GetControlEnablingManager(_eFormType);
            if (oManager != null)
                oManager.UpdateToNewState(eState, iRowCount);
        }

        private void ContainerGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int iSelected = ContainerGridView.SelectedRowCount;
            // None, one and several selected rows give three distinct states, and the count goes
            // along with each.
            if (iSelected == 0)
                UpdateState(AppState.No_Doc_Selected_Grid1, iSelected);
            else if (iSelected == 1)
                UpdateState(AppState.Doc_Selected_Grid1, iSelected);
            else
                UpdateState(AppState.Multiple_Doc_Selected_Grid1, iSelected);
        }

        private void DocumentGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int iSelected = DocumentGridView.SelectedRowCount;
            if (iSelected == 0)
            {
                UpdateState(AppState.No_Doc_Selected_Grid2, iSelected);
                // With nothing selected, the image state is left as it was.
                return;
            }
            // A nonempty selection sends two updates: first the selection state, then the image
            // state.
            UpdateState(iSelected == 1 ? AppState.Doc_Selected_Grid2 : AppState.Multiple_Doc_Selected_Grid2, iSelected);
            List<acDocument> oSelected = DocumentGridView.GetSelectedDocuments();
            // Only a single selected document can count as having an image. Two or more always
            // give No_Image_Available, as does one that doesn't implement IDocumentWithImage.
            IDocumentWithImage oWithImage = oSelected.Count == 1 ? oSelected[0] as IDocumentWithImage : null;
            UpdateState(oWithImage != null && oWithImage.HasImage ? AppState.Image_Available : AppState.No_Image_Available, iSelected);
        }

        #endregion

        /// <summary>
        /// The shown documents of the selected folders, folder by folder in the top grid's order,
        /// each folder's documents in the bottom grid's order.
        /// </summary>
        public List<acDocument> GetSortedDocumentsForSelectedContainers(ccContainerCache oContainerCache)
        {
            List<acDocument> oDocuments = new List<acDocument>();
            foreach (ccID oContainerID in ContainerGridView.GetSelectedDocumentIDs())
            {
                acContainer oContainer = oContainerCache.getContainer(oContainerID);
                // IDs the cache can't resolve are skipped.
                if (oContainer == null)
                    continue;
                List<acDocument> oFolderDocuments = new List<acDocument>();
                foreach (acDocument oDocument in oContainer.getAllDocuments())
                {
                    // Hidden and deleted documents are left out.
                    if (oDocument.IsVisible && !oDocument.Deleted)
                        oFolderDocuments.Add(oDocument);
                }
                // Sorted per folder so folders stay grouped; List.Sort isn't stable, so documents
                // with equal positions may swap.
                oFolderDocuments.Sort(delegate(acDocument oX, acDocument oY) { return SortPosition(oX).CompareTo(SortPosition(oY)); });
                oDocuments.AddRange(oFolderDocuments);
            }
            return oDocuments;
        }

        private static double SortPosition(acDocument oDocument)
        {
            DataRow oRow = oDocument.getLineItem() == null || oDocument.getLineItem().TableDataRow == null
                ? null
                : oDocument.getLineItem().TableDataRow.DataRow;
            // A document with no line item row, no sort column or a null value sorts last:
            // positions 3, none, 1 come out as 1, 3, none.
            if (oRow == null || !oRow.Table.Columns.Contains(SystemColumnNames.NR_ER_SORT_COLUMN) ||
                oRow[SystemColumnNames.NR_ER_SORT_COLUMN] == DBNull.Value)
            {
                return double.MaxValue;
            }
            return Convert.ToDouble(oRow[SystemColumnNames.NR_ER_SORT_COLUMN]);
        }

        #region acManageGrids

        /// <summary>
        /// Empties both tables and shows all of what is added next.
        /// </summary>
        public override void clearAll()
        {
            ContainerDataTable.Clear();
            ContainerDataTable.AcceptChanges();
            // Filters are cleared after the tables are emptied, which undoes the constructor's
            // FilterOutAllRows so that rows added afterwards are shown.
            ContainerDataView.clearAllFilters();
            ContainerGridView.resetOldRowId();

            DocumentDataTable.Clear();
            DocumentDataTable.AcceptChanges();
            DocumentDataView.clearAllFilters();
            DocumentGridView.resetOldRowId();

        }

        /// <summary>
        /// The folder's row leaves the top grid.
        /// </summary>
        public override void removeFromCurrentTopIDList(ccID oID)
        {
            ContainerDataView.removeFromFilter(oID.ToString());
        }

        #endregion
    }
}
