/*
 * Keeps, for one user, the IDs of deleted list entries grouped by lookup table number, read from
 * the stored procedure DBPSP_GetDeletedListItems. The constructor loads the data at once.
 * ItemIsDeleted then answers from memory by turning the list type into its item type and then into
 * a table number, so deletions made after loading are seen only after Reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.io.datasource.lists
{
    /// <summary>
    /// The list entries one user has deleted (by lookup table and entry ID), read once and again
    /// on Reload.
    /// </summary>
    internal class DeletedListItemCache : IDeletedListItemCache
    {
        private readonly ccID _oUserID;
        /// <summary>
        /// The key is the table number from the first result column. The value holds every entry ID
        /// from the second column for that table, with duplicates kept as read.
        /// </summary>
        private readonly Dictionary<int, List<int>> _oDeleted = new Dictionary<int, List<int>>();

        public DeletedListItemCache(ccID oUserID)
        {
            _oUserID = oUserID;
            Reload();
        }

        public bool ItemIsDeleted(ccID listItemId, enumObjectTypes eObjectListType)
        {
            List<int> oIDs;
            int iTable = ccListDataStore.LookupTableId(ccListManager.getItemTypeFromListType(eObjectListType));
            // A table with no deleted rows has no key, so TryGetValue fails and the answer is
            // false.
            return _oDeleted.TryGetValue(iTable, out oIDs) && oIDs.Contains(listItemId.ToInt());
        }

        public void Reload()
        {
            // Clearing first stops rows of an earlier load from surviving; if the query fails, the
            // cache holds only the rows read before the failure.
            _oDeleted.Clear();
            NeatCommand oCommand = new NeatCommand("DBPSP_GetDeletedListItems", DBConnection.GetConnection());
            oCommand.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = _oUserID.ToGuid();
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    // Convert.ToInt32 accepts any numeric column type the procedure returns.
                    int iTable = Convert.ToInt32(oReader.GetValue(0));
                    List<int> oIDs;
                    if (!_oDeleted.TryGetValue(iTable, out oIDs))
                    {
                        oIDs = new List<int>();
                        _oDeleted[iTable] = oIDs;
                    }
                    oIDs.Add(Convert.ToInt32(oReader.GetValue(1)));
                }
            }
        }
    }
}
