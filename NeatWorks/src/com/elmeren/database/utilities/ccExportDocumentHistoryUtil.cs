/*
 * Loads the export history of one document for the current user through a stored procedure and
 * returns one ccExportDocumentHistory per row. Each raw row is first stored in the ExpenseReport
 * data cache under the ID in its first column. The history objects are built from the collected
 * IDs only after the reader loop has finished and the reader is closed. A document with no history
 * rows gives an empty list, not null.
 */
using System.Collections.Generic;
using MiraTro.Components.Database;
using com.elmeren.utilities.export;
using com.elmeren.state;
using com.elmeren.utilities;
using System.Data;
using System.Collections;

namespace com.elmeren.database.utilities {
    static class ccExportDocumentHistoryUtil {

        #region Public Methods
        /// <summary>
        /// Retrieves the "Export document history" of a particular document.
        /// </summary>
        public static List<ccExportDocumentHistory> GetExportDocumentHistory(ccID documentID) {
            List<ccExportDocumentHistory> oExportDocHistoryList = new List<ccExportDocumentHistory>();
            NeatCommand spGetExportDocumentHistory = new NeatCommand("DBPSP_GetExportDocumentHistory", DBConnection.GetConnection());
            spGetExportDocumentHistory.Parameters.Add("@UserId", System.Data.SqlDbType.UniqueIdentifier).Value = ccObjectManager.getCurrentUserID().ToGuid();
            spGetExportDocumentHistory.Parameters.Add("@documentID", System.Data.SqlDbType.UniqueIdentifier).Value = documentID.ToGuid();

            using (IDataReader idrGetExportDocumentHistory = spGetExportDocumentHistory.ExecuteReader()) {
                List<ccID> aoExportDocHistoryIDs = new List<ccID>();
                while (idrGetExportDocumentHistory.Read()) {
                    object[] aoCurrentRow = new object[idrGetExportDocumentHistory.FieldCount];
                    idrGetExportDocumentHistory.GetValues(aoCurrentRow);

                    // Each cache entry is an ArrayList that wraps one row array, not the row array
                    // itself.
                    ArrayList aoData = new ArrayList();
                    aoData.Add(aoCurrentRow);
                    ccID oID = new ccID(aoCurrentRow[0].ToString());
                    ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).addData(oID, aoData);
                    aoExportDocHistoryIDs.Add(oID);
                }
                idrGetExportDocumentHistory.Close();
                // The objects are created in row order, so the returned list keeps the order the
                // stored procedure returned.
                for (int i = 0; i < aoExportDocHistoryIDs.Count; i++) {
                    oExportDocHistoryList.Add(new ccExportDocumentHistory(aoExportDocHistoryIDs[i]));
                }
            }
            return oExportDocHistoryList;
        }
        #endregion
    }
}
