using System;
using System.Collections.Generic;
using System.Text;
using com.elmeren.utilities;

namespace com.elmeren.gui.utilities
{
    /// <summary>
    /// Which grid cells hold a comment: for each row (a line item, or the split it belongs to) the
    /// descriptor IDs of its commented columns. The grid draws a pencil in those cells; a row's
    /// list is stored with the row as "id|id|".
    /// </summary>
    internal class ccGridCellDrawManager
    {
        private readonly Dictionary<ccID, List<int>> _oRowComments = new Dictionary<ccID, List<int>>();

        public void AddCell(ccID oRowID, int iDescriptorID)
        {
            if (oRowID == null)
                return;
            List<int> oColumns;
            if (!_oRowComments.TryGetValue(oRowID, out oColumns))
            {
                oColumns = new List<int>();
                _oRowComments[oRowID] = oColumns;
            }
            if (!oColumns.Contains(iDescriptorID))
                oColumns.Add(iDescriptorID);
        }

        /// <summary>
        /// Adds the columns of a stored list, for example "3|12|".
        /// </summary>
        public void AddCells(ccID oRowID, string sConcatenatedColumns)
        {
            if (string.IsNullOrEmpty(sConcatenatedColumns))
                return;
            foreach (string sColumn in sConcatenatedColumns.Split('|'))
            {
                int iDescriptorID;
                if (int.TryParse(sColumn, out iDescriptorID))
                    AddCell(oRowID, iDescriptorID);
            }
        }

        public void RemoveCell(ccID oRowID, int iDescriptorID)
        {
            List<int> oColumns;
            if (oRowID != null && _oRowComments.TryGetValue(oRowID, out oColumns))
                oColumns.Remove(iDescriptorID);
        }

        public void ClearAllCommentsByRow(ccID oRowID)
        {
            if (oRowID != null)
                _oRowComments.Remove(oRowID);
        }

        public bool DoesCellHaveComments(ccID oRowID, int iDescriptorID)
        {
            List<int> oColumns;
            return oRowID != null && _oRowComments.TryGetValue(oRowID, out oColumns) && oColumns.Contains(iDescriptorID);
        }

        public bool DoCommentsExistInThisColumn(int iDescriptorID, List<ccID> oRowIDs)
        {
            foreach (ccID oRowID in oRowIDs)
            {
                if (DoesCellHaveComments(oRowID, iDescriptorID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The row's commented columns as "id|id|", empty when it has none.
        /// </summary>
        public string GetConcatenatedRowComments(ccID oRowID)
        {
            StringBuilder sbColumns = new StringBuilder();
            List<int> oColumns;
            if (oRowID != null && _oRowComments.TryGetValue(oRowID, out oColumns))
            {
                foreach (int iDescriptorID in oColumns)
                    sbColumns.Append(iDescriptorID).Append('|');
            }
            return sbColumns.ToString();
        }
    }
}
