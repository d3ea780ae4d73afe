using System;
using System.Data;
using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A grid row bound to a record: each column named like one of the record's properties gets
    /// that property's value, the system columns get the row's key, line number and the record
    /// that takes the row's edits. The row joins its table only when addToTable is called.
    /// </summary>
    internal abstract class acDataRow : IDataRow
    {
        private readonly DataRow _oDataRow;

        protected acDataRow(DataRow oDataRow, int iLineNumber)
        {
            _oDataRow = oDataRow;
            setLineNumber(iLineNumber);
        }

        public DataRow DataRow
        {
            get { return _oDataRow; }
        }

        public void populateDataRow(acNRBase oDocument)
        {
            // The grids find a row's record by the document's ID (the line item's may differ), so
            // the row a document fills is keyed by it.
            if (oDocument is acDocument)
            {
                populateKeyField(oDocument.ID);
            }
            foreach (DataColumn oColumn in _oDataRow.Table.Columns)
            {
                switch (oColumn.ColumnName)
                {
                    case SystemColumnNames.NR_ROW_ID:
                    case SystemColumnNames.NR_ROW_ID_STRING:
                    case SystemColumnNames.NR_ROW_COUNTER:
                    case SystemColumnNames.NR_ER_SORT_COLUMN:
                    case SystemColumnNames.NR_CB_SELECT:
                        break;
                    case SystemColumnNames.NR_CALL_BACK:
                        if (oDocument is IFocusCallBack)
                            _oDataRow[oColumn] = oDocument;
                        break;
                    default:
                        // A property the record can only be given (a receipt line item passes its
                        // date on to the receipt) is filled from the record that keeps it.
                        if (IsWriteOnly(oDocument, oColumn.ColumnName))
                            break;
                        object oValue = oDocument.getValue(oColumn.ColumnName);
                        if (oValue != null)
                            setColumnValue(oColumn, getListItemName(oColumn, oValue));
                        break;
                }
            }
            populateSpecialColumns(oDocument);
        }

        private static bool IsWriteOnly(acNRBase oDocument, string sPropertyName)
        {
            foreach (System.Reflection.PropertyInfo oProperty in oDocument.GetType().GetProperties())
            {
                if (oProperty.Name == sPropertyName && oProperty.GetIndexParameters().Length == 0)
                    return !oProperty.CanRead;
            }
            return false;
        }

        /// <summary>
        /// A list field's text cell shows the name of its item, as acNRBase.CallBack takes a name
        /// typed or picked there back to its id through the list named like the field; an id the
        /// list does not hold is shown as it is.
        /// </summary>
        private static object getListItemName(DataColumn oColumn, object oValue)
        {
            if (oColumn.DataType != typeof(string))
                return oValue;
            ccList oList = ccObjectManager.getListManager().getList(oColumn.ColumnName);
            ccListItem oItem = oList == null ? null : oList.getValueById(new ccID(oValue.ToString()));
            return oItem == null ? oValue : oItem.ItemValue;
        }

        /// <summary>
        /// Columns whose value is not a property of the record.
        /// </summary>
        protected virtual void populateSpecialColumns(acNRBase oDocument)
        {
        }

        protected void setColumnValue(string sColumnName, object oValue)
        {
            if (_oDataRow.Table.Columns.Contains(sColumnName))
            {
                setColumnValue(_oDataRow.Table.Columns[sColumnName], oValue);
            }
        }

        /// <summary>
        /// A value of another type is converted to the column's; one that can not be is stored as
        /// DBNull.
        /// </summary>
        private void setColumnValue(DataColumn oColumn, object oValue)
        {
            if (oValue == DBNull.Value || oColumn.DataType.IsInstanceOfType(oValue))
            {
                _oDataRow[oColumn] = oValue;
                return;
            }
            try
            {
                if (oColumn.DataType == typeof(ccID))
                    _oDataRow[oColumn] = new ccID(oValue.ToString());
                else if (oColumn.DataType == typeof(string))
                    _oDataRow[oColumn] = oValue.ToString();
                else
                    _oDataRow[oColumn] = Convert.ChangeType(oValue, oColumn.DataType);
            }
            catch (Exception)
            {
                _oDataRow[oColumn] = DBNull.Value;
            }
        }

        public void populateKeyField(ccID oID)
        {
            setColumnValue(SystemColumnNames.NR_ROW_ID, oID);
            setColumnValue(SystemColumnNames.NR_ROW_ID_STRING, oID == null ? null : oID.ToString());
        }

        public void addToTable()
        {
            if (_oDataRow.RowState == DataRowState.Detached)
            {
                _oDataRow.Table.Rows.Add(_oDataRow);
            }
        }

        public void removeFromTable()
        {
            if (_oDataRow.RowState != DataRowState.Detached && _oDataRow.RowState != DataRowState.Deleted)
            {
                _oDataRow.Table.Rows.Remove(_oDataRow);
            }
        }

        public void setLineNumber(int iLineNumber)
        {
            setColumnValue(SystemColumnNames.NR_ROW_COUNTER, iLineNumber);
        }
    }
}
