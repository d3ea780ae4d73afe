/*
 * Wraps database work for three jobs: checking and maintaining lookup-list items, emptying the
 * recycle bin, and converting values to and from database form. Every command is a NeatCommand
 * built on the connection returned by DBConnection.GetConnection and run at once, either as a
 * stored procedure or as inline SQL. The recycle-bin methods first read the IDs of rows flagged
 * Deleted = 1 and close the reader. They then open a transaction and delete each item through its
 * cached in-memory object when one is loaded, or through a physical-delete procedure when it is
 * not. Their failures roll back and are logged rather than rethrown. The sanitizing helpers turn
 * null and sentinel values into DBNull for writes, and turn DBNull, null or unexpected types into
 * defaults for reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.database.sql;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.import;

using DevExpress.XtraGrid;

using ElmeRen.Inbox.Data;

using MiraTro.Components.Database;
using MiraTro.Components.Logging;

namespace com.elmeren.database.utilities
{
    /// <summary>
    /// Static helpers for lookup-list items; each method builds its command, runs it and returns,
    /// with no state kept between calls.
    /// </summary>
    internal static class ccListManagementUtil
    {
        /// <summary>
        /// Asks the database whether a list item may be deleted, then asks the inbox manager as a
        /// second gate. The procedure's value is returned unchanged unless it is 0 and the inbox
        /// refuses, in which case -1 is returned. A result of 0 therefore means both sources agree
        /// the item is free.
        /// </summary>
        public static int CheckIfListItemCanBeDeleted(ccID oUserID, enumObjectTypes listItemObjectType, enumObjectTypes listItemIdObjectType, int iListItemId)
        {
            int iReturn;

            // Maps the object type onto a LookupTableIDs member by case-insensitive name.
            // Enum.Parse throws ArgumentException when no member has that name, so each list type
            // passed here needs a same-named LookupTableIDs entry.
            int lookupTableId = (int)Enum.Parse(typeof(LookupTableIDs), listItemObjectType.ToString(), true);

            NeatCommand cmd = new NeatCommand("DBPSP_ListItemDeletionAllowedCheck", DBConnection.GetConnection());
            cmd.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = oUserID.ToGuid();
            cmd.Parameters.Add("@LookupTableId", SqlDbType.Int).Value = lookupTableId;
            cmd.Parameters.Add("@ItemId", SqlDbType.Int).Value = iListItemId;
            // The direction must be set to Output before execution so the procedure can write the
            // value read back below.
            cmd.Parameters.Add("@ReturnValue", SqlDbType.Int);
            cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.Output;

            cmd.ExecuteNonQuery();

            // The unboxing cast expects the procedure to set this output; a DBNull value would
            // throw InvalidCastException.
            iReturn = (int)cmd.Parameters["@ReturnValue"].Value;

            // The && short-circuits, so the inbox is asked only when the database said 0. Example:
            // the procedure returns 0 but the inbox still uses the item, so -1 is returned. If the
            // procedure returns 2, the inbox is never consulted and 2 is returned.
            if (iReturn == 0 && !InboxItemManager.Instance.CheckIfListItemCanBeDeleted(listItemIdObjectType, iListItemId))
            {
                return -1;
            }

            return iReturn;
        }

        /// <summary>
        /// Collects the first column of every row for the current user. Each value goes through
        /// ToString and int.Parse, so a DBNull or non-numeric value throws FormatException. An
        /// empty result gives an empty list, never null.
        /// </summary>
        public static List<int> GetDeletedSystemVendorNameIDs()
        {
            NeatCommand cmd = new NeatCommand("DBPSP_GetDeletedSystemVendorNameIDs", DBConnection.GetConnection());
            cmd.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = ccObjectManager.getCurrentUserID().ToGuid();

            // The using block disposes the reader even when int.Parse throws partway through the
            // rows.
            using (IDataReader oIDataReader = cmd.ExecuteReader())
            {
                List<int> list = new List<int>();
                while (oIDataReader.Read())
                {
                    object[] oRow = new object[oIDataReader.FieldCount];
                    oIDataReader.GetValues(oRow);
                    list.Add(int.Parse(oRow[0].ToString()));
                }
                return list;
            }
        }

        /// <summary>
        /// Sends both IDs as GUIDs to the stored procedure; which rows change is decided entirely
        /// inside that procedure.
        /// </summary>
        public static void UpdateExportDocumentHistoryToNewDocument(ccID originalID, ccID newID)
        {
            NeatCommand cmd = new NeatCommand("DBPSP_UpdateExportDocumentHistoryToNewDocument", DBConnection.GetConnection());
            cmd.Parameters.Add("@originalID", SqlDbType.UniqueIdentifier).Value = originalID.ToGuid();
            cmd.Parameters.Add("@newID", SqlDbType.UniqueIdentifier).Value = newID.ToGuid();
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Recycle-bin operations. The Logical* methods pass a Deleted bit, the Physical* methods pass
    /// an OverRide bit, and the Empty* methods find flagged rows and remove them.
    /// </summary>
    internal static class ccRecycleBinUtil
    {

        /// <summary>
        /// Physically deletes the contact row, then clears the contact from SentToId and
        /// ReceivedFromId on every document in the DigitalDocContainer clipboard. The two checks
        /// are independent, so a contact that is both sender and receiver on one document has both
        /// links cleared.
        /// </summary>
        public static void contactSleepsWithFishes(ccID oContactID)
        {
            PhysicalDeleteContainer(ContainerNames.Contact, oContactID, true);

            //need to check and see if this guy is part of any receipts folders and if he is, need to remove him…
            ArrayList alRemovalCheck = ccObjectManager.getClipBoard(enumObjectTypes.DigitalDocContainer).getAllDocuments();

            // The foreach casts each ArrayList entry to ccDigitalDoc and each line item to
            // ccDigitalDocLineItem. Any other element type there throws InvalidCastException.
            foreach (ccDigitalDoc oDoc in alRemovalCheck)
            {
                if (oContactID.Equals(((ccDigitalDocLineItem)oDoc.getLineItem()).SentToId))
                {
                    ((ccDigitalDocLineItem)oDoc.getLineItem()).SentToId = null;
                }

                if (oContactID.Equals(((ccDigitalDocLineItem)oDoc.getLineItem()).ReceivedFromId))
                {
                    ((ccDigitalDocLineItem)oDoc.getLineItem()).ReceivedFromId = null;
                }
            }
        }

        public enum ContainerNames
        {
            FinancialContainer,
            Contact,
            DigitalDocContainer
        }

        public enum DocumentNames
        {
            FinancialDoc,
            DigitalDoc
        }

        public static void LogicalDeleteContainer(ContainerNames containerName, ccID oContainerID, bool deleted)
        {
            NeatCommand cmd = new NeatCommand("DBPSP_LogicalDelete" + containerName.ToString(), DBConnection.GetConnection());
            cmd.Parameters.Add("@" + containerName.ToString() + "Id", SqlDbType.UniqueIdentifier).Value = oContainerID.ToGuid();
            cmd.Parameters.Add("@Deleted", SqlDbType.Bit).Value = deleted;
            cmd.ExecuteNonQuery();
        }

        public static void PhysicalDeleteContainer(ContainerNames containerName, ccID oContainerID, bool deleted)
        {
            NeatCommand cmd = new NeatCommand("DBPSP_PhysicalDelete" + containerName.ToString(), DBConnection.GetConnection());
            cmd.Parameters.Add("@" + containerName.ToString() + "Id", SqlDbType.UniqueIdentifier).Value = oContainerID.ToGuid();
            cmd.Parameters.Add("@OverRide", SqlDbType.Bit).Value = deleted;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Document counterpart of LogicalDeleteContainer, using the document name for both the
        /// procedure and the ID parameter.
        /// </summary>
        public static void LogicalDeleteDocument(DocumentNames documentName, ccID oDocumentID, bool deleted)
        {
            NeatCommand cmd = new NeatCommand("DBPSP_LogicalDelete" + documentName.ToString(), DBConnection.GetConnection());
            cmd.Parameters.Add("@" + documentName.ToString() + "Id", SqlDbType.UniqueIdentifier).Value = oDocumentID.ToGuid();
            cmd.Parameters.Add("@Deleted", SqlDbType.Bit).Value = deleted;
            cmd.ExecuteNonQuery();
        }

        public static void PhysicalDeleteDocument(DocumentNames documentName, ccID oDocumentID, bool deleted)
        {
            NeatCommand cmd = new NeatCommand("DBPSP_PhysicalDelete" + documentName.ToString(), DBConnection.GetConnection());
            cmd.Parameters.Add("@" + documentName.ToString() + "Id", SqlDbType.UniqueIdentifier).Value = oDocumentID.ToGuid();
            cmd.Parameters.Add("@OverRide", SqlDbType.Bit).Value = deleted;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Empties all five bins in a fixed order inside an outer transaction: receipt folders,
        /// loose receipts, contacts, document folders, then loose documents. Each step opens and
        /// ends its own transaction and catches and logs its own exceptions, so the steps after a
        /// failed one still run.
        /// </summary>
        public static void EmptyRecycleBin()
        {
            try
            {
                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                EmptyERRecycleBin();
                EmptyElRecRecycleBin();
                EmptyContactRecycleBin();
                EmptyDDCRecycleBin();
                EmptyDigitalDocRecycleBin();

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                DBConnection.RollBackCurrentTransaction();
                // The exception is logged and swallowed, so callers get no signal of failure from
                // this method.
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyRecycleBin", e, string.Empty, false, true);
            }
        }

        /// <summary>
        /// Deletes every FinancialContainer row flagged deleted, in two phases. All IDs are read
        /// and the reader closed first, then the transaction starts. This ordering means no reader
        /// is still open on the connection while the delete commands run on it.
        /// </summary>
        public static void EmptyERRecycleBin()
        {
            try
            {
                ccCursor.WaitCursor();

                ArrayList alObject = new ArrayList();

                // Only column 0 of each row is used, as the ID, so the field list from
                // ccSQLFactory must put the key first.
                string SQL = "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.FinancialContainer, false) + " FROM FinancialContainer WHERE deleted = 1";

                NeatCommand cmd = new NeatCommand(SQL, DBConnection.GetConnection());

                using (IDataReader oIDataReader = cmd.ExecuteReader())
                {
                    while (oIDataReader.Read())
                    {
                        object[] oRow = new object[oIDataReader.FieldCount];
                        oIDataReader.GetValues(oRow);
                        ccID oID = new ccID(oRow[0].ToString());
                        alObject.Add(oID);
                    }

                    oIDataReader.Close();
                }

                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                ccExpenseReport oExpenseReport;

                // A folder loaded in the cache removes itself through delete(true). An uncached
                // one is removed directly by the physical-delete procedure with OverRide true.
                foreach (ccID oContainerID in alObject)
                {
                    if (ccObjectManager.getERContainerCache().isContainerExists(oContainerID) == true)
                    {
                        oExpenseReport = (ccExpenseReport)ccObjectManager.getERContainerCache().getContainer(oContainerID);
                        oExpenseReport.delete(true);
                    }
                    else
                    {
                        PhysicalDeleteContainer(ContainerNames.FinancialContainer, oContainerID, true);
                    }
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                // A failure rolls back every folder deleted so far in this call, and the error is
                // logged rather than thrown.
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyERRecycleBin", e, string.Empty, false, true);
            }
            finally
            {
                // The wait cursor is reset whether or not the deletion succeeded.
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Deletes FinancialDoc rows flagged deleted whose folder is still live; receipts inside a
        /// deleted folder are not selected here. After the per-ID pass, every cached expense report
        /// also runs deleteRecycledDocuments on its own recycled documents.
        /// </summary>
        public static void EmptyElRecRecycleBin()
        {
            try
            {
                ccCursor.WaitCursor();

                ArrayList alObject = new ArrayList();

                string SQL = "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.FinancialDoc, true) + " FROM financialdoc WHERE Deleted = 1 AND FinancialContainerId IN (SELECT FinancialContainerId FROM FinancialContainer WHERE Deleted = 0)";

                NeatCommand cmd = new NeatCommand(SQL, DBConnection.GetConnection());
                using (IDataReader oIDataReader = cmd.ExecuteReader())
                {
                    while (oIDataReader.Read())
                    {
                        object[] oRow = new object[oIDataReader.FieldCount];
                        oIDataReader.GetValues(oRow);
                        ccID oID = new ccID(oRow[0].ToString());
                        alObject.Add(oID);
                    }

                    oIDataReader.Close();
                }

                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                ccExpenseReport oExpenseReport;

                // Lookup is by document ID, and the cache returns the owning expense report so
                // that report deletes its own document.
                foreach (ccID oDocumentID in alObject)
                {
                    if (ccObjectManager.getERContainerCache().isDocumentIDExists(oDocumentID) == true)
                    {
                        oExpenseReport = (ccExpenseReport)ccObjectManager.getERContainerCache().getContainerByDocID(oDocumentID);
                        oExpenseReport.deleteDocument(oDocumentID, true);
                    }
                    else
                    {
                        PhysicalDeleteDocument(DocumentNames.FinancialDoc, oDocumentID, true);
                    }
                }

                ArrayList alContainers = ccObjectManager.getERContainerCache().getAllContainers();

                // The count is taken once into i and j walks from 0 to i-1. The is check skips
                // cached containers that are not expense reports.
                for (int i = alContainers.Count, j = 0; j < i; j++)
                {
                    if (alContainers[j] is ccExpenseReport)
                    {
                        oExpenseReport = (ccExpenseReport)alContainers[j];
                        oExpenseReport.deleteRecycledDocuments();
                    }
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyElRecRecycleBin", e, string.Empty, false, true);
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Handles each deleted contact in four steps. It marks the contact's sync records deleted
        /// and saves them, then deletes the contact through the cache or contactSleepsWithFishes.
        /// Last, it clears the contact from open document grids and from the SentToId and
        /// ReceivedFromId lists.
        /// </summary>
        public static void EmptyContactRecycleBin()
        {
            try
            {
                ccCursor.WaitCursor();

                ArrayList alObject = new ArrayList();

                // DISTINCT is needed because the LEFT OUTER JOIN to DocImageLink yields one row
                // per linked image. A contact with three image links would otherwise be listed and
                // deleted three times, while contacts with no links still appear once.
                string SQL = "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.Contact, false) + " FROM CompleteContactView LEFT OUTER JOIN DocImageLink ON CompleteContactView.ContactId = DocImageLink.DocId WHERE deleted = 1";

                NeatCommand cmd = new NeatCommand(SQL, DBConnection.GetConnection());

                using (IDataReader oIDataReader = cmd.ExecuteReader())
                {
                    while (oIDataReader.Read())
                    {
                        object[] oRow = new object[oIDataReader.FieldCount];
                        oIDataReader.GetValues(oRow);
                        ccID oID = new ccID(oRow[0].ToString());
                        alObject.Add(oID);
                    }

                    oIDataReader.Close();
                }

                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
                foreach (ccID oContactID in alObject)
                {
                    // The sync lookup takes a list of IDs, so a one-item list is built for each
                    // contact.
                    List<ccID> contactId = new List<ccID>();
                    contactId.Add(oContactID);

                    // delete the product sync record
                    ArrayList alSyncRecord = ccContactFactory.getContactSyncTable(contactId, enumProductToSyncWith.Plaxo);
                    foreach (ccContactSync oSync in alSyncRecord)
                    {
                        // Null entries in the returned sync list are skipped rather than saved.
                        if (oSync != null)
                        {
                            oSync.Deleted = true;
                            oSync.save();
                        }
                    }

                    if (ccObjectManager.getContactContainerCache().isContainerExists(oContactID) == true)
                    {
                        ccContact oContact = (ccContact)ccObjectManager.getContactContainerCache().getContainer(oContactID);
                        oContact.delete(true);
                    }
                    else
                    {
                        contactSleepsWithFishes(oContactID);
                    }


                    // Runs for every contact whichever delete path was taken, so both paths end
                    // with the same grid and list cleanup.
                    cleanUpDigitalDocSentToReceivedFrom(oContactID);
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyContactRecylceBin", e, string.Empty, false, true);
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Clears the contact from SentToId and ReceivedFromId on every document in every folder of
        /// the document manager screen. It then removes the contact ID from the SentToId and
        /// ReceivedFromId lookup lists.
        /// </summary>
        public static void cleanUpDigitalDocSentToReceivedFrom(ccID oContactID)
        {
            // If that screen was never opened its folders are not walked at all, and only the two
            // list removals at the end take effect.
            if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
            {
                ArrayList alDocFolders = ((ccDigitalDocManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen)).FolderContainer.getAllDocuments();

                // Folder-level entries that are not ccDigitalDocContainer, and inner entries that
                // are not ccDigitalDoc, are skipped by the is checks.
                for (int i = alDocFolders.Count, j = 0; j < i; j++)
                {
                    if (alDocFolders[j] is ccDigitalDocContainer)
                    {
                        ccDigitalDocContainer oDocFolder = (ccDigitalDocContainer)alDocFolders[j];

                        ArrayList alDocuments = oDocFolder.getAllDocuments();

                        for (int k = alDocuments.Count, l = 0; l < k; l++)
                        {
                            if (alDocuments[l] is ccDigitalDoc)
                            {
                                // Records whether either link was cleared, so the row is redrawn
                                // at most once even when both were.
                                bool bGridRowChanged = false;

                                ccDigitalDoc oDoc = (ccDigitalDoc)alDocuments[l];

                                if (oContactID.Equals(((ccDigitalDocLineItem)oDoc.getLineItem()).SentToId))
                                {
                                    ((ccDigitalDocLineItem)oDoc.getLineItem()).SentToId = null;
                                    bGridRowChanged = true;
                                }

                                if (oContactID.Equals(((ccDigitalDocLineItem)oDoc.getLineItem()).ReceivedFromId))
                                {
                                    ((ccDigitalDocLineItem)oDoc.getLineItem()).ReceivedFromId = null;
                                    bGridRowChanged = true;
                                }

                                // need to only call this if some data changed...
                                if (bGridRowChanged && acDocument.bLOAD_INTO_GRID)
                                {
                                    // Besides needing a change, the redraw is also skipped
                                    // whenever acDocument.bLOAD_INTO_GRID is false.
                                    oDoc.populateVisualDisplay();
                                }
                            }
                        }
                    }
                }
            }

            // Reached whether or not the manager screen was opened, so the contact ID is always
            // removed from both lists.
            ccObjectManager.getListManager().getList(enumObjectTypes.SentToId).RemoveItem(oContactID);
            ccObjectManager.getListManager().getList(enumObjectTypes.ReceivedFromId).RemoveItem(oContactID);
        }

        /// <summary>
        /// Deletes every DigitalDocContainer row flagged deleted, using the same
        /// read-then-transaction pattern as EmptyERRecycleBin.
        /// </summary>
        public static void EmptyDDCRecycleBin()
        {
            try
            {
                ccCursor.WaitCursor();

                ArrayList alObject = new ArrayList();

                string SQL = "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDocContainer, false) + " FROM DigitalDocContainer WHERE deleted = 1";

                NeatCommand cmd = new NeatCommand(SQL, DBConnection.GetConnection());

                using (IDataReader oIDataReader = cmd.ExecuteReader())
                {
                    while (oIDataReader.Read())
                    {
                        object[] oRow = new object[oIDataReader.FieldCount];
                        oIDataReader.GetValues(oRow);
                        ccID oID = new ccID(oRow[0].ToString());
                        alObject.Add(oID);
                    }

                    oIDataReader.Close();
                }

                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                acContainer oDigitalDocContainer;

                foreach (ccID oContainerID in alObject)
                {
                    // The cache returns the base acContainer, so delete(true) runs whatever that
                    // folder type defines. Uncached folders go to the physical-delete procedure
                    // instead.
                    if (ccObjectManager.getDDContainerCache().isContainerExists(oContainerID) == true)
                    {
                        oDigitalDocContainer = ccObjectManager.getDDContainerCache().getContainer(oContainerID);
                        oDigitalDocContainer.delete(true);
                    }
                    else
                    {
                        PhysicalDeleteContainer(ContainerNames.DigitalDocContainer, oContainerID, true);
                    }
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyDDCRecylceBin", e, string.Empty, false, true);
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Deletes DigitalDoc rows flagged deleted whose folder is still live, then lets each
        /// cached document folder run deleteRecycledDocuments.
        /// </summary>
        public static void EmptyDigitalDocRecycleBin()
        {
            try
            {
                ccCursor.WaitCursor();

                ArrayList alObject = new ArrayList();

                string SQL = "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDoc, true) + " FROM DigitalDoc WHERE Deleted = 1 AND DigitalDocContainerId IN (SELECT DigitalDocContainerId FROM DigitalDocContainer WHERE Deleted = 0)";

                NeatCommand cmd = new NeatCommand(SQL, DBConnection.GetConnection());

                using (IDataReader oIDataReader = cmd.ExecuteReader())
                {
                    while (oIDataReader.Read())
                    {
                        object[] oRow = new object[oIDataReader.FieldCount];
                        oIDataReader.GetValues(oRow);
                        ccID oID = new ccID(oRow[0].ToString());
                        alObject.Add(oID);
                    }

                    oIDataReader.Close();
                }

                DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                acContainer oDigitalDocContainer;

                foreach (ccID oDocumentID in alObject)
                {
                    // The owning folder is found by document ID so the folder deletes its own
                    // document; otherwise the procedure removes the row with OverRide true.
                    if (ccObjectManager.getDDContainerCache().isDocumentIDExists(oDocumentID) == true)
                    {
                        oDigitalDocContainer = ccObjectManager.getDDContainerCache().getContainerByDocID(oDocumentID);
                        oDigitalDocContainer.deleteDocument(oDocumentID, true);
                    }
                    else
                    {
                        PhysicalDeleteDocument(DocumentNames.DigitalDoc, oDocumentID, true);
                    }
                }

                ArrayList alContainers = ccObjectManager.getDDContainerCache().getAllContainers();

                // The count is fixed before the loop; only ccDigitalDocContainer entries are
                // processed, through the base acContainer reference.
                for (int i = alContainers.Count, j = 0; j < i; j++)
                {
                    if (alContainers[j] is ccDigitalDocContainer)
                    {
                        oDigitalDocContainer = (acContainer)alContainers[j];
                        oDigitalDocContainer.deleteRecycledDocuments();
                    }
                }

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception e)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("ccRecycleBinUtil", "emptyDigitalDocRecylceBin", e, string.Empty, false, true);
            }
            finally
            {
                ccCursor.Default();
            }
        }

        /// <summary>
        /// Uses the same WHERE condition as EmptyERRecycleBin, so true means that method has
        /// folders to delete.
        /// </summary>
        public static bool DoDeletedReceiptFoldersExist()
        {
            return DoRecordsExist("SELECT COUNT(*) FROM FinancialContainer WHERE deleted = 1");
        }

        /// <summary>
        /// Same filter as EmptyElRecRecycleBin, so receipts inside a deleted folder are not
        /// counted.
        /// </summary>
        public static bool DoDeletedReceiptsExist()
        {
            return DoRecordsExist("SELECT Count(*) FROM financialdoc WHERE Deleted = 1 AND FinancialContainerId IN (SELECT FinancialContainerId FROM FinancialContainer WHERE Deleted = 0)");
        }

        /// <summary>
        /// Counts the Contact table directly, while EmptyContactRecycleBin reads
        /// CompleteContactView.
        /// </summary>
        public static bool DoDeletedContactsExist()
        {
            return DoRecordsExist("SELECT Count(*) FROM Contact WHERE deleted = 1");
        }

        public static bool DoDeletedDocumentFoldersExist()
        {
            return DoRecordsExist("SELECT Count(*) FROM DigitalDocContainer WHERE deleted = 1");
        }

        /// <summary>
        /// Same filter as EmptyDigitalDocRecycleBin, so documents inside a deleted folder are not
        /// counted.
        /// </summary>
        public static bool DoDeletedDocumentsExist()
        {
            return DoRecordsExist("SELECT COUNT(*) FROM DigitalDoc WHERE Deleted = 1 AND DigitalDocContainerId IN (SELECT DigitalDocContainerId FROM DigitalDocContainer WHERE Deleted = 0)");
        }

        /// <summary>
        /// Short-circuits at the first check that finds rows, so between one and five count queries
        /// run.
        /// </summary>
        public static bool DoAnyDeletedItemsExist()
        {
            return DoDeletedReceiptFoldersExist() || DoDeletedReceiptsExist() || DoDeletedContactsExist() || DoDeletedDocumentFoldersExist() || DoDeletedDocumentsExist();
        }

        /// <summary>
        /// Runs a count query and reports whether it is above zero. The cast needs a boxed int:
        /// COUNT(*) returns one, but a COUNT_BIG or non-count query would throw
        /// InvalidCastException.
        /// </summary>
        private static bool DoRecordsExist(string sQuery)
        {
            NeatCommand cmd = new NeatCommand(sQuery, DBConnection.GetConnection());
            int iRecordCount = (int)cmd.ExecuteScalar();

            return iRecordCount > 0;
        }

    }

    /// <summary>
    /// Conversions between CLR values and database values. Writes map null and the program's
    /// sentinels to DBNull. Reads map null or DBNull to a default, parse strings, and fall back to
    /// the default for other types, with the exceptions noted per method.
    /// </summary>
    internal static class ccSanitize
    {
        /// <summary>
        /// Dispatches on runtime type: decimals and DateTimes go through their sentinel checks, and
        /// anything else only has null replaced. For example, ccConstants.NULL_DECIMAL becomes
        /// DBNull while 5.0m passes through.
        /// </summary>
        public static object sanitizeSQL(object o)
        {
            if (o is decimal)
            {
                return checkForNullDecimal(o);
            }
            else if (o is DateTime)
            {
                return checkForNullDate(o);
            }
            else
            {
                return (o == null ? DBNull.Value : o);
            }
        }

        public static string sanitizeSQLstring(string sOriginal)
        {
            return sanitizeSQLstring(sOriginal, true);
        }

        /// <summary>
        /// Null is treated as empty. Semicolons, double hyphens and the text xp_ are removed in
        /// that order, then single quotes are doubled if asked. Example: "O'Brien; --x" becomes
        /// "O'Brien x" after the removals and "O''Brien x" after quoting.
        /// </summary>
        public static string sanitizeSQLstring(string sOriginal, bool catchSingleQuote)
        {
            if (sOriginal == null)
            {
                sOriginal = string.Empty;
            }

            sOriginal = sOriginal.Replace(";", "");
            sOriginal = sOriginal.Replace("--", "");
            sOriginal = sOriginal.Replace("xp_", "");

            if (catchSingleQuote == true)
            {
                // Doubling runs last, so it sees the text after the removals; with
                // catchSingleQuote false, quotes are left as they are.
                sOriginal = sOriginal.Replace("'", "''");
            }

            return sOriginal;
        }

        /// <summary>
		/// this is a sql friendly method that replaces a null object
		/// with DBNull.
		/// </summary>
		/// <param name="o">object in question</param>
		/// <returns>object from above mentioned test</returns>
        public static object checkForNull(object o)
        {
            return o == null ? DBNull.Value : o;
        }

        /// <summary>
		/// this is an encapsulation of checkForNull for a date type
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static object checkForNullDate(object o)
        {
            // DBNull input is returned as DBNull instead of reaching the DateTime cast.
            if (o == null || o.Equals(DBNull.Value))
            {
                return DBNull.Value;
            }

            // Any other non-null value that is not a DateTime throws InvalidCastException at this
            // cast.
            DateTime t = (DateTime)o;

            // A date flagged by ccGeneralUtil.isDateADummy becomes NULL; otherwise the same boxed
            // object is returned.
            return ccGeneralUtil.isDateADummy(t) ? DBNull.Value : o;
        }

        /// <summary>
        /// this is an encapsulation of checkForNull for a decimal type
        /// </summary>
        /// <param name="o">object to be checked</param>
        /// <returns>object after its tested.</returns>
        public static object checkForNullDecimal(object o)
        {
            if (o == null)
            {
                return DBNull.Value;
            }

            // Equality with the ccConstants.NULL_DECIMAL sentinel gives DBNull. Unlike
            // checkForNullDate, a DBNull input reaches the decimal cast and throws
            // InvalidCastException.
            return ((decimal)o).CompareTo(ccConstants.NULL_DECIMAL) == 0 ? DBNull.Value : o;
        }

        /// <summary>
		/// this is an encapsulation for string values
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static string getString(object o)
        {
            return getString(o, string.Empty);
        }

        /// <summary>
		/// this o is a string version of the o
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="defaultValue">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static string getString(object o, string defaultValue)
        {
            // Any non-string value returns string.Empty, not defaultValue and not its ToString
            // text; for example, getString(5, "n/a") gives "".
            if (o == null || o == DBNull.Value)
            {
                return defaultValue;
            }

            return o is string ? (string)o : string.Empty;
        }

        /// <summary>
		/// this o object is confirmed to be of type datetime.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static DateTime getDateTime(object o)
        {
            // DateTime.MinValue is the result for null, DBNull and any value that is not a
            // DateTime; no string parsing is done.
            if (o == null || o == DBNull.Value)
            {
                return DateTime.MinValue;
            }

            return o is DateTime ? (DateTime)o : DateTime.MinValue;
        }

        /// <summary>
		/// this object is sanitized for decimals and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static decimal getDecimal(object o)
        {
            // Missing or non-decimal input gives ccConstants.NULL_DECIMAL. That is the same
            // sentinel checkForNullDecimal turns back into DBNull, so a NULL read and written back
            // stays NULL.
            if (o == null || o == DBNull.Value)
            {
                return ccConstants.NULL_DECIMAL;
            }

            return o is decimal ? (decimal)o : ccConstants.NULL_DECIMAL;
        }

        /// <summary>
		/// this object is sanitized for decimals and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="dDefault">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static decimal getDecimal(object o, decimal dDefault)
        {
            // Unlike the one-argument overload, strings are parsed with Decimal.Parse under the
            // current culture. For example, "12.50" gives 12.50 in a culture using a dot
            // separator, and a non-number throws FormatException.
            if (o == null || o == DBNull.Value)
            {
                return dDefault;
            }

            if (o is string)
            {
                return Decimal.Parse(o as string);
            }

            return o is decimal ? (decimal)o : dDefault;
        }

        /// <summary>
		/// this object is sanitized for ints and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="iDefault">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static int getInt(object o, int iDefault)
        {
            // Only a boxed int counts as a number, so a boxed long or short returns iDefault. A
            // numeric string is parsed, and a non-numeric one throws FormatException.
            if (o == null || o == DBNull.Value)
            {
                return iDefault;
            }

            if (o is string)
            {
                return int.Parse(o as string);
            }

            return o is int ? (int)o : iDefault;
        }

        /// <summary>
		/// this object is sanitized for shorts and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="iDefault">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static short getInt16(object o, short iDefault)
        {
            // The type test is exact: a boxed int such as (object)7 is not a short and returns
            // iDefault. Strings outside -32768 to 32767 throw OverflowException.
            if (o == null || o == DBNull.Value)
            {
                return iDefault;
            }

            if (o is string)
            {
                return short.Parse(o as string);
            }

            return o is short ? (short)o : iDefault;
        }

        /// <summary>
		/// this object is sanitized for bytes and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static byte getByte(object o)
        {
            // Null, DBNull and non-byte values give 0. Strings are parsed, and one outside 0 to
            // 255, such as "300", throws OverflowException.
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }

            if (o is string)
            {
                return Byte.Parse(o as string);
            }

            return o is byte ? (byte)o : (byte)0;
        }

        /// <summary>
		/// this object is sanitized for bytes and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="yDefault">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static byte getByte(object o, byte yDefault)
        {
            // Unlike the one-argument overload, a value that is neither a string nor a byte is
            // unboxed directly, so a boxed int 3 throws InvalidCastException.
            if (o == null || o == DBNull.Value)
            {
                return yDefault;
            }

            return o is string ? Byte.Parse(o as string) : (byte)o;
        }

        /// <summary>
		/// this object is sanitized for bytes and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <returns>object after its tested.</returns>
        public static byte getBit(object o)
        {
            // No null check here: null throws NullReferenceException, and DBNull or any non-bool
            // throws InvalidCastException when unboxed.
            return (bool)o ? (byte)1 : (byte)0;
        }

        /// <summary>
		/// this object is sanitized for bools and returned.
		/// </summary>
		/// <param name="o">object to be checked</param>
		/// <param name="bDefault">value to return instead of null</param>
		/// <returns>object after its tested.</returns>
        public static bool getBool(object o, bool bDefault)
        {
            // Checks run in order. Missing input gives bDefault, and strings go through
            // bool.Parse, which accepts "True" or "false" but throws on "1". Bools pass through,
            // ints are true only when exactly 1 (so 2 is false), and any other type gives
            // bDefault.
            if (o == null || o == DBNull.Value)
            {
                return bDefault;
            }

            if (o is string)
            {
                return bool.Parse(o as string);
            }

            if (o is bool)
            {
                return (bool)o;
            }

            if (o is int)
            {
                return (int)o == 1;
            }

            return bDefault;
        }

        public static ccListItem filterInputString(ccListItem oListItem)
        {
            return oListItem;
        }
    }
}
