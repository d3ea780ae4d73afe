/*
 * Keeps the current user's "last viewed documents" list in the database, separately for each
 * document type. saveLastViewedDocs replaces the stored list for one type: it deletes every saved
 * row for that type and user, then calls addLastViewedDoc once for each non-null ID. Both methods
 * start and commit a DBConnection transaction around their work. On any exception they roll back
 * and rethrow.
 */
using System;
using MiraTro.Components.Database;
using com.elmeren.state;
using com.elmeren.utilities;
using System.Collections.Generic;
using com.elmeren.gui.forms;

namespace com.elmeren.database.utilities {
    /// <summary>
    /// Contains methods that perform operations related to ccLastViewedDocsUtil.
    /// </summary>
    static class ccLastViewedDocsUtil {
        public enum enumDocumentTypes {
            RECEIPTS = 6,
            BIZ_CARDS = 1,
            DIGGY_DIGGY_DOCS = 11
        }

        #region Public Methods
        /// <summary>
        /// Calls the "DBPSP_DeleteSessionLastViewedDocs" to delete all the rows for a
        /// particular documenttype and for a particular User.  Then Calls "DBPSP_SaveSessionLastViewedDoc" to
        /// save those supplied rows.
        /// </summary>
        /// <exception cref="System.Exception">Exception</exception>
        public static void saveLastViewedDocs(List<ccID> oDocIDsList, enumDocumentTypes eDocumentType) {
            try {
                // addLastViewedDoc calls StartTransaction and CommitCurrentTransaction again for
                // each ID while this transaction is still open.
                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
                NeatCommand spGetGridData = new NeatCommand("DBPSP_DeleteSessionLastViewedDocs",
                                                            DBConnection.GetConnection());
                spGetGridData.Parameters.Add("@DocumentTypeId", System.Data.SqlDbType.TinyInt).Value = (int)eDocumentType;
                spGetGridData.Parameters.Add("@UserId", System.Data.SqlDbType.UniqueIdentifier).Value = ccObjectManager.getCurrentUserID().ToGuid();
                // The delete runs first so the saved rows are replaced rather than added to. An
                // empty oDocIDsList therefore leaves no saved rows for this type and user.
                spGetGridData.ExecuteNonQuery();

                foreach (ccID oDocID in oDocIDsList) {
                    // Null entries are skipped instead of failing the whole save.
                    if (oDocID != null) {
                        addLastViewedDoc(oDocID, eDocumentType);
                    }
                }
                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception) {
                // Rolls back and then rethrows with the original stack trace, so the caller still
                // sees the original failure.
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        /// <summary>
        /// Calls "DBPSP_SaveSessionLastViewedDoc" to save the document to the database.
        /// </summary>
        /// <exception cref="System.Exception">Exception</exception>
        public static void addLastViewedDoc(ccID oDocID, enumDocumentTypes eDocumentType) {
            try {
                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
                NeatCommand spGetGridData = new NeatCommand("DBPSP_SaveSessionLastViewedDoc",
                                                            DBConnection.GetConnection());
                // A null oDocID fails here, inside the try, so the transaction is rolled back and
                // the exception is rethrown.
                spGetGridData.Parameters.Add("@DocId", System.Data.SqlDbType.UniqueIdentifier).Value = oDocID.ToGuid();
                spGetGridData.Parameters.Add("@DocumentTypeId", System.Data.SqlDbType.TinyInt).Value = (int)eDocumentType;
                spGetGridData.Parameters.Add("@UserId", System.Data.SqlDbType.UniqueIdentifier).Value = ccObjectManager.getCurrentUserID().ToGuid();
                spGetGridData.ExecuteNonQuery();
                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception) {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }
        #endregion
    }
}
