using System;
using System.Data;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// The rows of one grid: a column per grid descriptor, plus the system columns every grid row
    /// carries (its ID, the object that takes its edits, its line number and sort position) when
    /// no descriptor names them.
    /// </summary>
    internal class ccDataTable : DataTable
    {
        public ccDataTable(ccGridDescriptorManager oDescriptorManager)
        {
            for (int i = 0; i < oDescriptorManager.Count; i++)
            {
                ccGridDescriptor oDescriptor = oDescriptorManager[i];
                if (!Columns.Contains(oDescriptor.FieldName))
                {
                    Columns.Add(FieldMapper.GetDataTableColumn(oDescriptor));
                }
            }
            AddSystemColumn(SystemColumnNames.NR_ROW_ID, typeof(ccID));
            AddSystemColumn(SystemColumnNames.NR_ROW_ID_STRING, typeof(string));
            AddSystemColumn(SystemColumnNames.NR_CALL_BACK, typeof(object));
            AddSystemColumn(SystemColumnNames.NR_ROW_COUNTER, typeof(int));
            AddSystemColumn(SystemColumnNames.NR_ER_SORT_COLUMN, typeof(double));
            AddSystemColumn(SystemColumnNames.NR_CB_SELECT, typeof(bool));
        }

        private void AddSystemColumn(string sName, Type oType)
        {
            if (!Columns.Contains(sName))
            {
                Columns.Add(sName, oType);
            }
        }
    }
}
