using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.elmeren.utilities;
using DevExpress.Data;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// The rows a grid shows: the rows of its table whose IDs were inserted into the filter, in the
    /// order of the internal sort column. sortGrid numbers the rows by the user's sort; a row
    /// inserted later goes to the top, to a given position, or is placed by the last sort. Filter
    /// changes can be collected and applied at once (setFinalFilter).
    /// </summary>
    internal class ccDataView : DataView
    {
        private readonly List<string> _filterIDs = new List<string>();
        private string _sInternalSortColumnName = SystemColumnNames.NR_ER_SORT_COLUMN;
        private string _sLastSort = "";

        public ccDataView(DataTable table)
            : base(table)
        {
            ApplyInternalSort();
        }

        #region Filter

        /// <summary>
        /// Shows every row of the table and forgets the inserted IDs.
        /// </summary>
        public void clearAllFilters()
        {
            _filterIDs.Clear();
            RowFilter = "";
        }

        /// <summary>
        /// Shows no row until IDs are inserted.
        /// </summary>
        public void FilterOutAllRows()
        {
            _filterIDs.Clear();
            setFinalFilter();
        }

        /// <summary>
        /// Shows every row of the table, keeping the inserted IDs for the next filter.
        /// </summary>
        public void ShowAllLines()
        {
            RowFilter = "";
        }

        public void insertIntoFilter(string sID)
        {
            insertIntoFilter(sID, -1, false, true);
        }

        /// <summary>
        /// Adds the row to the shown rows and applies the filter, leaving the row where it is; with
        /// bResetSortOrder the rows are placed by the last sort.
        /// </summary>
        public void insertIntoFilter(string sID, bool bResetSortOrder)
        {
            if (!_filterIDs.Contains(sID))
            {
                _filterIDs.Add(sID);
            }
            if (bResetSortOrder)
            {
                NumberRows(_sLastSort);
            }
            setFinalFilter();
        }

        /// <summary>
        /// Adds the row to the shown rows. With bResetSortOrder the rows are placed by the last
        /// sort; otherwise position -1 puts it on top and another position at that place.
        /// </summary>
        public void insertIntoFilter(string sID, int iRowPosition, bool bResetSortOrder, bool bGetFinalFilter)
        {
            if (!_filterIDs.Contains(sID))
            {
                _filterIDs.Add(sID);
            }
            if (bResetSortOrder)
            {
                NumberRows(_sLastSort);
            }
            else
            {
                PlaceRow(sID, iRowPosition);
            }
            if (bGetFinalFilter)
            {
                setFinalFilter();
            }
        }

        public void insertIntoFilter(List<ccID> oIDs, int iRowPosition, bool bResetSortOrder, bool bGetFinalFilter)
        {
            foreach (ccID oID in oIDs)
            {
                insertIntoFilter(oID.ToString(), iRowPosition, false, false);
            }
            if (bResetSortOrder)
            {
                NumberRows(_sLastSort);
            }
            if (bGetFinalFilter)
            {
                setFinalFilter();
            }
        }

        public void removeFromFilter(string sID)
        {
            removeFromFilter(sID, false, true);
        }

        public void removeFromFilter(string sID, bool bResetSortOrder, bool bGetFinalFilter)
        {
            _filterIDs.Remove(sID);
            if (bResetSortOrder)
            {
                NumberRows(_sLastSort);
            }
            if (bGetFinalFilter)
            {
                setFinalFilter();
            }
        }

        /// <summary>
        /// Applies the inserted IDs as the view's filter.
        /// </summary>
        public void setFinalFilter()
        {
            if (!Table.Columns.Contains(SystemColumnNames.NR_ROW_ID_STRING))
            {
                return;
            }
            if (_filterIDs.Count == 0)
            {
                RowFilter = SystemColumnNames.NR_ROW_ID_STRING + " IS NULL AND " + SystemColumnNames.NR_ROW_ID_STRING + " IS NOT NULL";
                return;
            }
            StringBuilder sbFilter = new StringBuilder(SystemColumnNames.NR_ROW_ID_STRING + " IN (");
            for (int i = 0; i < _filterIDs.Count; i++)
            {
                if (i > 0)
                {
                    sbFilter.Append(',');
                }
                sbFilter.Append('\'').Append(_filterIDs[i].Replace("'", "''")).Append('\'');
            }
            sbFilter.Append(')');
            RowFilter = sbFilter.ToString();
        }

        #endregion

        #region Sort

        public void setInternalSortColumnName(string sColumnName)
        {
            _sInternalSortColumnName = sColumnName;
            ApplyInternalSort();
        }

        public int sortGrid(ccSortedHashTable oSortedColumns)
        {
            return sortGrid(oSortedColumns, -1);
        }

        /// <summary>
        /// Numbers the rows by the sorted columns, gives each row shown its line number (the "#"
        /// column) through its record, and returns where the row shown at iSelectedRow is after
        /// the sort (-1 when there was none).
        /// </summary>
        public int sortGrid(ccSortedHashTable oSortedColumns, int iSelectedRow)
        {
            object oSelectedID = (iSelectedRow >= 0 && iSelectedRow < Count) ? this[iSelectedRow][SystemColumnNames.NR_ROW_ID_STRING] : null;

            StringBuilder sbSort = new StringBuilder();
            for (int i = 0; i < oSortedColumns.Count; i++)
            {
                ccSortedGridColumn oColumn = oSortedColumns.Get(i) as ccSortedGridColumn;
                if (oColumn == null || !Table.Columns.Contains(oColumn.getSortColumnName()) ||
                    !typeof(IComparable).IsAssignableFrom(Table.Columns[oColumn.getSortColumnName()].DataType))
                {
                    continue;
                }
                if (sbSort.Length > 0)
                {
                    sbSort.Append(", ");
                }
                sbSort.Append('[').Append(oColumn.getSortColumnName()).Append(']');
                sbSort.Append(oColumn.getSortColumnDirection() == ColumnSortOrder.Descending ? " DESC" : " ASC");
            }
            _sLastSort = sbSort.ToString();
            NumberRows(_sLastSort);
            for (int i = 0; i < Count; i++)
            {
                IFocusCallBack oRecord = this[i][SystemColumnNames.NR_CALL_BACK] as IFocusCallBack;
                if (oRecord != null)
                {
                    oRecord.SetLineNumber(i + 1);
                }
            }

            if (oSelectedID == null)
            {
                return -1;
            }
            for (int i = 0; i < Count; i++)
            {
                if (oSelectedID.Equals(this[i][SystemColumnNames.NR_ROW_ID_STRING]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the row order of the given sort into the internal sort column.
        /// </summary>
        private void NumberRows(string sSort)
        {
            if (!Table.Columns.Contains(_sInternalSortColumnName))
            {
                return;
            }
            DataView oSorted = new DataView(Table, "", sSort, DataViewRowState.CurrentRows);
            for (int i = 0; i < oSorted.Count; i++)
            {
                oSorted[i].Row[_sInternalSortColumnName] = i;
            }
        }

        /// <summary>
        /// Puts the row with this ID on top (-1) or at the position, moving the others down.
        /// </summary>
        private void PlaceRow(string sID, int iRowPosition)
        {
            if (!Table.Columns.Contains(_sInternalSortColumnName) || !Table.Columns.Contains(SystemColumnNames.NR_ROW_ID_STRING))
            {
                return;
            }
            DataRow oPlaced = null;
            double dMinimum = 0;
            foreach (DataRow oRow in Table.Rows)
            {
                if (oRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (sID.Equals(oRow[SystemColumnNames.NR_ROW_ID_STRING]))
                {
                    oPlaced = oRow;
                }
                else if (oRow[_sInternalSortColumnName] != DBNull.Value)
                {
                    double dPosition = Convert.ToDouble(oRow[_sInternalSortColumnName]);
                    dMinimum = Math.Min(dMinimum, dPosition);
                    if (iRowPosition >= 0 && dPosition >= iRowPosition)
                    {
                        oRow[_sInternalSortColumnName] = Convert.ChangeType(dPosition + 1, Table.Columns[_sInternalSortColumnName].DataType);
                    }
                }
            }
            if (oPlaced != null)
            {
                double dPlace = iRowPosition >= 0 ? iRowPosition : dMinimum - 1;
                oPlaced[_sInternalSortColumnName] = Convert.ChangeType(dPlace, Table.Columns[_sInternalSortColumnName].DataType);
            }
        }

        private void ApplyInternalSort()
        {
            Sort = Table.Columns.Contains(_sInternalSortColumnName) ? "[" + _sInternalSortColumnName + "] ASC" : "";
        }

        #endregion
    }
}
