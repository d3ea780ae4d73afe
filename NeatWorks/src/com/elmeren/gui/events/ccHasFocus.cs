using System.Collections.Generic;
using System.Data;
using com.elmeren.utilities;

namespace com.elmeren.gui.events
{
    /// <summary>
    /// What a grid (or an inspector) hands to the records and comments when a cell gets or loses
    /// focus or changes: the row, the field's descriptor and its value. The column index, whether
    /// the column changed and the sending control are given by the grid but read by no one.
    /// </summary>
    internal class ccHasFocus
    {
        private readonly DataRow oRow;
        private short shDescriptorID;
        private readonly object oFieldValue;
        private readonly bool bRowChanged;
        private readonly IDictionary<short, string> oFieldData;
        private enumObjectTypes eObjectTypes;
        private enumEventType eEventType;

        public ccHasFocus(DataRow oRow, int iAbsoluteColumnIndex, short shDescriptorID, string sFieldValue, object oSource)
            : this(oRow, iAbsoluteColumnIndex, shDescriptorID, sFieldValue, true, true, oSource)
        {
        }

        public ccHasFocus(DataRow oRow, int iAbsoluteColumnIndex, short shDescriptorID, string sFieldValue, bool bRowChanged, bool bColumnChanged, object oSource)
        {
            this.oRow = oRow;
            this.shDescriptorID = shDescriptorID;
            this.oFieldValue = sFieldValue;
            this.bRowChanged = bRowChanged;
        }

        /// <summary>
        /// For a comment of an item shown outside a grid: no row, only the other fields' values
        /// keyed by descriptor.
        /// </summary>
        public ccHasFocus(enumObjectTypes eObjectTypes, IDictionary<short, string> oFieldData)
        {
            this.eObjectTypes = eObjectTypes;
            this.oFieldData = oFieldData;
            this.bRowChanged = true;
        }

        public short DescriptorID
        {
            get { return shDescriptorID; }
            set { shDescriptorID = value; }
        }

        public enumObjectTypes ObjectTypes
        {
            get { return eObjectTypes; }
            set { eObjectTypes = value; }
        }

        public enumEventType EventType
        {
            get { return eEventType; }
            set { eEventType = value; }
        }

        public bool RowChanged
        {
            get { return bRowChanged; }
        }

        public object getFieldValue()
        {
            return oFieldValue;
        }

        public DataRow getRow()
        {
            return oRow;
        }

        /// <summary>
        /// The ID of the row's record, or null without a row.
        /// </summary>
        public ccID getRowId()
        {
            if (oRow == null)
            {
                return null;
            }
            return oRow["nr_row_id"] as ccID;
        }

        public IDictionary<short, string> GetFieldData()
        {
            return oFieldData;
        }
    }
}
