/*
 * Builds SQL for the list screens and turns the rows into opened folders, contacts and recycle bin
 * objects. ccFactorySql holds the shared pieces: quoted IN lists, the last-viewed subquery and a
 * reader that takes the first column as IDs. Receipt and document factories query item IDs and
 * open the folders holding them, showing only the items found, while a folder-level query shows
 * whole folders. Contact factories differ only in their WHERE clause. ccRBDocumentFactory collects
 * deleted items by kind into ID-keyed Hashtables and registers opened folders in the shared
 * container caches so later opens reuse them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.elmeren.containers;
using com.elmeren.database.sql;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.database.factories
{
    /// <summary>
    /// Pieces of SQL the list factories share.
    /// </summary>
    internal static class ccFactorySql
    {
        /// <summary>
        /// 'id1','id2',... for an IN list; an empty list gives a value that matches nothing.
        /// </summary>
        public static string InList(IEnumerable oIDs)
        {
            StringBuilder sbList = new StringBuilder();
            foreach (object oID in oIDs)
            {
                // Null entries are skipped without adding a separator, so {a, null, b} gives
                // 'a','b'.
                if (oID == null)
                    continue;
                if (sbList.Length > 0)
                    sbList.Append(',');
                // Each ID is quoted and any single quote inside it doubled; IDs a and b give
                // 'a','b'.
                sbList.Append('\'').Append(oID.ToString().Replace("'", "''")).Append('\'');
            }
            // With nothing added, a quoted empty value is returned so the surrounding IN (...)
            // stays well formed.
            return sbList.Length > 0 ? sbList.ToString() : "''";
        }

        /// <summary>
        /// The documents the current user looked at last (SESSIONLASTVIEWEDDOC).
        /// </summary>
        public static string LastViewedIDs()
        {
            // Subquery text for use inside IN (...), limited to the current user's ID.
            return "SELECT DocId FROM SessionLastViewedDoc WHERE UserId = '" + ccObjectManager.getCurrentUserID() + "'";
        }

        /// <summary>
        /// The first column of every row the query gives.
        /// </summary>
        public static List<ccID> ReadIDs(string sQuery)
        {
            List<ccID> oIDs = new List<ccID>();
            NeatCommand oCommand = new NeatCommand(sQuery, DBConnection.GetConnection());
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    // NULL values in the first column are dropped instead of becoming IDs.
                    if (!oReader.IsDBNull(0))
                        oIDs.Add(new ccID(oReader.GetValue(0).ToString()));
                }
            }
            return oIDs;
        }
    }

    #region Receipt folders

    /// <summary>
    /// Opens the receipt folders a query finds. For the folder type (ExpenseReport) the query
    /// selects folder IDs in column 0 (and, when it has one, the Deleted flag in column 3);
    /// every receipt of a folder is shown. For the receipt type (ElRec) it selects receipt IDs
    /// in column 0; their folders are opened and only the receipts found are shown.
    /// </summary>
    internal class QueriedExpenseReportFactory : IExpenseReportFactory
    {
        private readonly string _sQuery;
        private readonly enumObjectTypes _eObjectType;

        public QueriedExpenseReportFactory(string sQuery, enumObjectTypes eObjectType)
        {
            _sQuery = sQuery;
            _eObjectType = eObjectType;
        }

        public List<ccExpenseReport> LoadExpenseReports()
        {
            // Receipt and receipt line item types take the receipt path, folder types take the
            // folder path, and any other type throws.
            if (_eObjectType == enumObjectTypes.ElRec || _eObjectType == enumObjectTypes.ElRecLineItem)
                return LoadUsingReceipts();
            if (_eObjectType == enumObjectTypes.ExpenseReport || _eObjectType == enumObjectTypes.ERContainer)
                return LoadFolders();
            throw new Exception("Unsupported object type " + _eObjectType);
        }

        private static ccERContainer Master
        {
            // Uses the receipts screen's ER container, creating it first when there is none.
            get { return ccExpenseReportManagerScreen.ERContainer ?? ccExpenseReportManagerScreen.createERContainer(); }
        }

        private List<ccExpenseReport> LoadFolders()
        {
            List<ccExpenseReport> oFolders = new List<ccExpenseReport>();
            List<string> oSeen = new List<string>();
            NeatCommand oCommand = new NeatCommand(_sQuery, DBConnection.GetConnection());
            List<ccID> oIDs = new List<ccID>();
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    // A row is skipped when it has a fourth column holding a true Deleted flag;
                    // queries with three or fewer columns skip this check.
                    if (oReader.FieldCount > 3 && !oReader.IsDBNull(3) && Convert.ToBoolean(oReader.GetValue(3)))
                        continue;
                    string sID = oReader.GetValue(0).ToString();
                    // IDs are compared upper-cased, so one GUID written in different case opens
                    // once; oSeen is a List, so each check scans it.
                    if (oSeen.Contains(sID.ToUpperInvariant()))
                        continue;
                    oSeen.Add(sID.ToUpperInvariant());
                    oIDs.Add(new ccID(sID));
                }
            }
            // IDs are collected first, and folders are opened only after the reader is disposed.
            foreach (ccID oID in oIDs)
            {
                ccExpenseReport oFolder = (ccExpenseReport)Master.createDocument(oID);
                // Whole-folder view: every receipt in the folder is made visible.
                oFolder.setElRecsVisibility(true);
                oFolders.Add(oFolder);
            }
            return oFolders;
        }

        private List<ccExpenseReport> LoadUsingReceipts()
        {
            List<ccExpenseReport> oFolders = new List<ccExpenseReport>();
            // No receipts found returns an empty list without running the folder query.
            List<ccID> oReceiptIDs = ccFactorySql.ReadIDs(_sQuery);
            if (oReceiptIDs.Count == 0)
                return oFolders;

            // DISTINCT yields each folder once, even when several found receipts share it.
            List<ccID> oFolderIDs = ccFactorySql.ReadIDs(
                "SELECT DISTINCT FinancialContainerId FROM FinancialDoc WHERE FinancialDocId IN (" + ccFactorySql.InList(oReceiptIDs) + ")");
            foreach (ccID oFolderID in oFolderIDs)
            {
                ccExpenseReport oFolder = (ccExpenseReport)Master.createDocument(oFolderID);
                // All receipts are hidden first and then only the queried ones shown; a receipt ID
                // not in this folder gives null from getDocument and is passed over.
                oFolder.setElRecsVisibility(false);
                foreach (ccID oReceiptID in oReceiptIDs)
                {
                    if (oFolder.getDocument(oReceiptID) != null)
                        oFolder.setElRecVisibility(oReceiptID, true);
                }
                // Folders left with no visible receipt are dropped from the result.
                if (oFolder.VisibleDocuments > 0)
                    oFolders.Add(oFolder);
            }
            return oFolders;
        }
    }

    /// <summary>
    /// Every receipt folder of the database that is not deleted.
    /// </summary>
    internal class AllReceiptsFactory : IExpenseReportFactory
    {
        public List<ccExpenseReport> LoadExpenseReports()
        {
            // Four columns are selected so LoadFolders finds the Deleted flag in column 3,
            // although the WHERE already leaves deleted folders out.
            return new QueriedExpenseReportFactory(
                "SELECT FinancialContainer.FinancialContainerId, FinancialContainer.UserId, FinancialContainer.UserProfileId, FinancialContainer.Deleted " +
                "FROM FinancialContainer WHERE FinancialContainer.Deleted = 0", enumObjectTypes.ExpenseReport).LoadExpenseReports();
        }
    }

    /// <summary>
    /// The receipts the user looked at last, in their folders.
    /// </summary>
    internal class LastViewedExpenseReportFactory : IExpenseReportFactory
    {
        public List<ccExpenseReport> LoadExpenseReports()
        {
            // The query returns receipt IDs, so each folder opens with only its last-viewed
            // receipts visible.
            return new QueriedExpenseReportFactory(
                "SELECT FinancialDoc.FinancialDocId FROM FinancialDoc WHERE FinancialDoc.Deleted = 0 AND FinancialDoc.FinancialDocId IN (" +
                ccFactorySql.LastViewedIDs() + ")", enumObjectTypes.ElRec).LoadExpenseReports();
        }
    }

    /// <summary>
    /// The receipts (or whole folders) with the given IDs, e.g. the hits of a text search.
    /// </summary>
    internal class IDListExpenseReportFactory : IExpenseReportFactory
    {
        private readonly List<ccID> _oIDs;

        public IDListExpenseReportFactory(List<ccID> oIDs)
        {
            _oIDs = oIDs;
        }

        public List<ccExpenseReport> LoadExpenseReports()
        {
            // The same quoted list is tested against receipt IDs and folder IDs, so a folder ID in
            // the list brings in all its non-deleted receipts.
            string sIDs = ccFactorySql.InList(_oIDs);
            return new QueriedExpenseReportFactory(
                "SELECT FinancialDoc.FinancialDocId FROM FinancialDoc WHERE FinancialDoc.Deleted = 0 AND (FinancialDoc.FinancialDocId IN (" + sIDs +
                ") OR FinancialDoc.FinancialContainerId IN (" + sIDs + "))", enumObjectTypes.ElRec).LoadExpenseReports();
        }
    }

    #endregion

    #region Document folders

    /// <summary>
    /// Every document folder that is not deleted.
    /// </summary>
    internal class AllDigitalDocFolderFactory : IDocumentFolderFactory
    {
        public List<ccDigitalDocContainer> LoadDocumentFolders()
        {
            // Makes sure the documents screen's DD container exists before the folders are set up.
            if (ccDigitalDocManagerScreen.DDContainer == null)
                ccDigitalDocManagerScreen.createDDContainer();
            return QueriedDocumentFolderFactory.setupDigitalDocContainers(
                "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDocContainer, false) +
                " FROM DigitalDocContainer WHERE DigitalDocContainer.Deleted = 0");
        }
    }

    /// <summary>
    /// The documents the user looked at last, in their folders.
    /// </summary>
    internal class LastViewedDocumentFolderFactory : IDocumentFolderFactory
    {
        public List<ccDigitalDocContainer> LoadDocumentFolders()
        {
            // This query returns document IDs, not folder IDs.
            return QueriedDocumentFolderFactory.setupDigitalDocContainersUsingDigitalDocs(
                "SELECT DigitalDoc.DigitalDocId FROM DigitalDoc WHERE DigitalDoc.Deleted = 0 AND DigitalDoc.DigitalDocId IN (" +
                ccFactorySql.LastViewedIDs() + ")");
        }
    }

    /// <summary>
    /// The documents with the given IDs (or every document of a folder with one of the IDs).
    /// </summary>
    internal class IDListDocumentFactory : IDocumentFolderFactory
    {
        private readonly List<ccID> _oIDs;

        public IDListDocumentFactory(List<ccID> oIDs)
        {
            _oIDs = oIDs;
        }

        public List<ccDigitalDocContainer> LoadDocumentFolders()
        {
            // As for receipts, each ID is tried both as a document ID and as a folder ID.
            string sIDs = ccFactorySql.InList(_oIDs);
            return QueriedDocumentFolderFactory.setupDigitalDocContainersUsingDigitalDocs(
                "SELECT DigitalDoc.DigitalDocId FROM DigitalDoc WHERE DigitalDoc.Deleted = 0 AND (DigitalDoc.DigitalDocId IN (" + sIDs +
                ") OR DigitalDoc.DigitalDocContainerId IN (" + sIDs + "))");
        }
    }

    #endregion

    #region Contacts

    /// <summary>
    /// Contacts chosen by a condition on CompleteContactView.
    /// </summary>
    internal abstract class acWhereContactFactory : IContactFactory
    {
        /// <summary>
        /// Each subclass returns a clause starting with a space, appended after the join.
        /// </summary>
        protected abstract string Where { get; }

        public ArrayList LoadContacts()
        {
            // The left join keeps contacts with no DocImageLink row, and DISTINCT folds the
            // duplicate rows that several links would give.
            return ccContactFactory.SetupContacts(
                "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.Contact, false) +
                " FROM CompleteContactView LEFT OUTER JOIN DocImageLink ON CompleteContactView.ContactID = DocImageLink.DocId " + Where, false);
        }
    }

    /// <summary>
    /// Every contact that is not deleted.
    /// </summary>
    internal class AllContactFactory : acWhereContactFactory
    {
        protected override string Where
        {
            get { return " WHERE CompleteContactView.Deleted = 0"; }
        }
    }

    /// <summary>
    /// The contacts the user looked at last.
    /// </summary>
    internal class LastViewedContactFactory : acWhereContactFactory
    {
        protected override string Where
        {
            get { return " WHERE CompleteContactView.Deleted = 0 AND CompleteContactView.ContactID IN (" + ccFactorySql.LastViewedIDs() + ")"; }
        }
    }

    /// <summary>
    /// The contacts with the given IDs.
    /// </summary>
    internal class IDListContactFactory : acWhereContactFactory
    {
        private readonly List<ccID> _oIDs;

        public IDListContactFactory(List<ccID> oIDs)
        {
            _oIDs = oIDs;
        }

        protected override string Where
        {
            // An empty ID list leaves the IN with no real ID, so no contact is returned.
            get { return " WHERE CompleteContactView.Deleted = 0 AND CompleteContactView.ContactID IN (" + ccFactorySql.InList(_oIDs) + ")"; }
        }
    }

    #endregion

    #region Recycle bin

    /// <summary>
    /// The deleted items the recycle bin lists, by kind, as ID -> object. Deleted folders and
    /// contacts are opened as recycle bin objects; a deleted receipt or document is taken from its
    /// (open or opened) folder and given to the bin as a recycle bin copy sharing its pages.
    /// </summary>
    internal static class ccRBDocumentFactory
    {
        public static Hashtable setupExpenseReports()
        {
            Hashtable htFolders = new Hashtable();
            // Each deleted folder is opened as a recycle bin expense report, added to the ER
            // container cache and keyed by its ID.
            foreach (ccID oID in ccFactorySql.ReadIDs("SELECT FinancialContainerId FROM FinancialContainer WHERE Deleted = 1"))
            {
                ccExpenseReport oFolder = new ccExpenseReport(oID, enumObjectTypes.RecycleBinExpenseReport);
                ccObjectManager.getERContainerCache().addContainer(oFolder);
                htFolders[oFolder.ID] = oFolder;
            }
            return htFolders;
        }

        public static Hashtable setupElRecs()
        {
            Hashtable htReceipts = new Hashtable();
            // Only folders that are themselves not deleted but hold deleted receipts; receipts
            // inside deleted folders are not listed here.
            List<ccID> oFolderIDs = ccFactorySql.ReadIDs(
                "SELECT DISTINCT FinancialDoc.FinancialContainerId FROM FinancialDoc INNER JOIN FinancialContainer ON FinancialDoc.FinancialContainerId = FinancialContainer.FinancialContainerId " +
                "WHERE FinancialDoc.Deleted = 1 AND FinancialContainer.Deleted = 0");
            foreach (ccID oFolderID in oFolderIDs)
            {
                // Reuses the cached folder when there is one; otherwise opens it as an ordinary
                // expense report and caches it.
                acContainer oFolder = OpenFolder(ccObjectManager.getERContainerCache(), oFolderID,
                                                 delegate { return new ccExpenseReport(oFolderID, enumObjectTypes.ExpenseReport); });
                foreach (ccElRec oReceipt in oFolder.getAllDeletedDocuments())
                {
                    // Skips a receipt already listed, since Hashtable.Add throws on a duplicate
                    // key.
                    if (htReceipts.Contains(oReceipt.ID))
                        continue;
                    // The receipt's data cache entry is cleared and put back before the bin copy
                    // with the same ID is built.
                    oReceipt.clearInDataCache();
                    oReceipt.putInDataCache();
                    // The bin copy is a recycle bin receipt with the same ID that shares the
                    // original's DocumentImageManager.
                    ccElRec oBinReceipt = new ccElRec(oReceipt.ID, enumObjectTypes.RecycleBinElRec, oReceipt.DocumentImageManager);
                    htReceipts.Add(oBinReceipt.ID, oBinReceipt);
                }
            }
            return htReceipts;
        }

        public static Hashtable setupContacts()
        {
            Hashtable htContacts = new Hashtable();
            ArrayList alContacts = ccContactFactory.SetupContacts(
                "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.Contact, false) +
                " FROM CompleteContactView LEFT OUTER JOIN DocImageLink ON CompleteContactView.ContactID = DocImageLink.DocId WHERE CompleteContactView.Deleted = 1", true);
            // Keyed by contact ID, so a repeated ID overwrites the earlier entry instead of
            // throwing.
            foreach (acContainer oContact in alContacts)
            {
                // The contact stays the Contacts screen's, so restoring gives it back there; the bin's
                // grid shows a recycle bin copy of it.
                htContacts[oContact.ID] = new ccContact(oContact.ID, enumObjectTypes.RecycleBinContact);
            }
            return htContacts;
        }

        public static Hashtable setupDigitalDocContainers()
        {
            Hashtable htFolders = new Hashtable();
            // Same steps as for receipt folders, using the DD container cache.
            foreach (ccID oID in ccFactorySql.ReadIDs("SELECT DigitalDocContainerId FROM DigitalDocContainer WHERE Deleted = 1"))
            {
                ccDigitalDocContainer oFolder = new ccDigitalDocContainer(oID, enumObjectTypes.RecycleBinDigitalDocContainer);
                ccObjectManager.getDDContainerCache().addContainer(oFolder);
                htFolders[oFolder.ID] = oFolder;
            }
            return htFolders;
        }

        public static Hashtable setupDigitalDocs()
        {
            Hashtable htDocuments = new Hashtable();
            // Folders that are not deleted but hold deleted documents.
            List<ccID> oFolderIDs = ccFactorySql.ReadIDs(
                "SELECT DISTINCT DigitalDoc.DigitalDocContainerId FROM DigitalDoc INNER JOIN DigitalDocContainer ON DigitalDoc.DigitalDocContainerId = DigitalDocContainer.DigitalDocContainerId " +
                "WHERE DigitalDoc.Deleted = 1 AND DigitalDocContainer.Deleted = 0");
            foreach (ccID oFolderID in oFolderIDs)
            {
                acContainer oFolder = OpenFolder(ccObjectManager.getDDContainerCache(), oFolderID,
                                                 delegate { return new ccDigitalDocContainer(oFolderID, enumObjectTypes.DigitalDocContainer); });
                foreach (ccDigitalDoc oDocument in oFolder.getAllDeletedDocuments())
                {
                    // Skips a document already listed, since Add would throw on a repeated key.
                    if (htDocuments.Contains(oDocument.ID))
                        continue;
                    oDocument.clearInDataCache();
                    oDocument.putInDataCache();
                    ccDigitalDoc oBinDocument = new ccDigitalDoc(oDocument.ID, enumObjectTypes.RecycleBinDigitalDoc, oDocument.DocumentImageManager);
                    htDocuments.Add(oBinDocument.ID, oBinDocument);
                }
            }
            return htDocuments;
        }

        /// <summary>
        /// Returns the cached folder for the ID if there is one; otherwise calls fnOpen, adds the
        /// result to the cache and returns it, so later calls get the same object.
        /// </summary>
        private static acContainer OpenFolder(ccContainerCache oCache, ccID oFolderID, Func<acContainer> fnOpen)
        {
            if (oCache.isContainerExists(oFolderID))
                return oCache.getContainer(oFolderID);
            acContainer oFolder = fnOpen();
            oCache.addContainer(oFolder);
            return oFolder;
        }
    }

    #endregion
}
