/*
 * Data stores for receipts, receipt line items, receipt folders, documents and document folders,
 * plus a store that lets a line item share its document's data. Each LoadFromDatabase reads rows
 * with ReadRows and returns an ArrayList whose slot 0 is the object's own row. For receipts and
 * folders, slot 1 is an ArrayList of the child rows. save writes only slot 0 through SaveRow, and
 * delete and restore go through ccRecycleBinUtil or a delete procedure. The folder stores tell a
 * static subscriber list per folder class after each save, delete or restore, and the document
 * folder store also fills the DigitalDocContainer data cache while loading.
 */
using System.Collections;
using System.Collections.Generic;
using com.elmeren.database.sql;
using com.elmeren.database.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// Receipts: the FINANCIALDOC row (with the image database name) and the rows of its line
    /// items.
    /// </summary>
    internal class ccReceiptDataStore : acCoreDynamicDataStore
    {
        /// <summary>
        /// Public because the receipt folder store reuses it to select a folder's receipts. The
        /// LEFT OUTER JOIN keeps receipts that have no DocImageLink row, and DISTINCT folds
        /// identical rows the join yields when a receipt has several links.
        /// </summary>
        public static readonly string sSELECT_RECEIPTS =
            "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.FinancialDoc, false) +
            " FROM FinancialDoc LEFT OUTER JOIN DocImageLink ON FinancialDoc.FinancialDocId = DocImageLink.DocId";

        /// <summary>
        /// Parameter names of DBPSP_SaveFinancialDoc, listed in the order of the values in the row
        /// that save writes.
        /// </summary>
        private static readonly string[] asSAVE_NAMES =
            { "@FinancialDocId", "@FinancialContainerId", "@UserId", "@Deleted", "@DocDate", "@PaymentTypeId" };

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            ArrayList alData = new ArrayList();
            List<object[]> oReceipts = ReadRows(sSELECT_RECEIPTS + " WHERE FinancialDoc.FinancialDocId = @ID", "@ID", oID);
            // Indexing [0] throws ArgumentOutOfRangeException when no receipt has this ID, so load
            // is only for IDs that exist.
            alData.Add(oReceipts[0]);
            // Slot 1 holds every line item whose FinancialDocId is this receipt, read through the
            // line item store's shared query.
            alData.Add(new ArrayList(ccReceiptLineItemDataStore.ReadLineItems("FinancialDocId", oID)));
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            // Only the receipt's own row is written; its line items are written by their own
            // stores.
            SaveRow("DBPSP_SaveFinancialDoc", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            // A soft delete marks the receipt deleted with true; restore below makes the same call
            // with false.
            if (bHardDelete)
                ccRecycleBinUtil.PhysicalDeleteDocument(ccRecycleBinUtil.DocumentNames.FinancialDoc, oID, true);
            else
                ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.FinancialDoc, oID, true);
        }

        public override void restore(ccID oID)
        {
            ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.FinancialDoc, oID, false);
        }
    }

    /// <summary>
    /// The line item of a receipt (amount, vendor, category, flags, taxes...).
    /// </summary>
    internal class ccReceiptLineItemDataStore : acCoreDynamicDataStore
    {
        private static readonly string sSELECT_LINE_ITEMS =
            "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.FinancialDocLineItem, false) +
            " FROM FinancialDocLineItem";

        private static readonly string[] asSAVE_NAMES =
            {
                "@LineItemId", "@FinancialDocId", "@Deleted", "@TotalAmount", "@VendorNameId", "@ExpenseCategoryId",
                "@ClientNameId", "@ProjectNameId", "@TaxScheduleId", "@TransactionId", "@Personal", "@Reimbursable",
                "@Billable", "@PaidByCo", "@Taxable", "@CreationDate", null, "@ColumnComments", "@SplitId",
                "@VisibleSplitId", "@SalesTax", "@GST", "@PST"
            };

        public static List<object[]> ReadLineItems(string sKeyColumn, ccID oID)
        {
            // The key column is inserted as text, so callers pass a fixed column name
            // (FinancialDocId or LineItemId); the ID always goes in as the @ID parameter.
            return ReadRows(sSELECT_LINE_ITEMS + " WHERE FinancialDocLineItem." + sKeyColumn + " = @ID", "@ID", oID);
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            // Unlike the receipt, the result is just the matching rows with no child slot; slot 0
            // is the line item's row when one exists.
            return new ArrayList(ReadLineItems("LineItemId", oID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            SaveRow("DBPSP_SaveFinancialDocLineItem", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            // Hard delete calls the physical procedure with @OverRide true; soft delete and
            // restore call the logical one with @Deleted true and false.
            if (bHardDelete)
                Execute("DBPSP_PhysicalDeleteFinancialDocLineItem", "@LineItemId", oID, "@OverRide", true);
            else
                Execute("DBPSP_LogicalDeleteFinancialDocLineItem", "@LineItemId", oID, "@Deleted", true);
        }

        public override void restore(ccID oID)
        {
            Execute("DBPSP_LogicalDeleteFinancialDocLineItem", "@LineItemId", oID, "@Deleted", false);
        }
    }

    /// <summary>
    /// Common part of the folder stores: the folder's row and the rows of its documents, and the
    /// subscribers told when a folder of the kind is saved, deleted or restored.
    /// </summary>
    internal abstract class acFolderDataStore : acCoreDynamicDataStore, IDataStoreWithContainerNotification
    {
        /// <summary>
        /// Workflow type reported with every notification: Receipt for receipt folders, Document
        /// for document folders.
        /// </summary>
        private readonly WorkflowDocumentType _eDocumentType;
        /// <summary>
        /// Handed in by the derived class from its own static list, so all instances of one folder
        /// kind share the same subscribers.
        /// </summary>
        private readonly List<IDataStoreSubscriber> _oSubscribers;

        protected acFolderDataStore(WorkflowDocumentType eDocumentType, List<IDataStoreSubscriber> oSubscribers)
        {
            _eDocumentType = eDocumentType;
            _oSubscribers = oSubscribers;
        }

        public void Subscribe(IDataStoreSubscriber subscriber)
        {
            // A subscriber already in the list is not added again, so repeated subscriptions still
            // yield one notification per event.
            if (!_oSubscribers.Contains(subscriber))
                _oSubscribers.Add(subscriber);
        }

        protected void Notify(ContainerAction eAction, ccID oID)
        {
            // Iterates a snapshot, so a subscriber that subscribes during its callback does not
            // break the loop with a modified-collection exception; one added that way is first
            // told of the next event.
            foreach (IDataStoreSubscriber oSubscriber in _oSubscribers.ToArray())
            {
                // The folder ID goes out as a Guid together with the folder kind and the action.
                oSubscriber.ContainerEvent(_eDocumentType, eAction, oID.ToGuid());
            }
        }
    }

    /// <summary>
    /// Receipt folders: the FINANCIALCONTAINER row and the rows of its receipts.
    /// </summary>
    internal class ccExpenseReportDataStore : acFolderDataStore
    {
        /// <summary>
        /// One list for all receipt folder stores, including the ones wrapped by
        /// ccSharedRowDataStore.
        /// </summary>
        private static readonly List<IDataStoreSubscriber> oSubscribers = new List<IDataStoreSubscriber>();

        private static readonly string[] asSAVE_NAMES =
            {
                "@FinancialContainerId", "@UserId", "@UserProfileId", "@Deleted", "@ProjectNameId", "@ClientNameId",
                "@LocationNameId", "@PurposeNameId", "@StartPeriod", "@EndPeriod", "@DateSubmitted", "@ERName",
                "@LastTimeViewed", "@CreationDate", null, "@ColumnComments", "@CabinetNameId", "@DrawerNameId"
            };

        public ccExpenseReportDataStore() : base(WorkflowDocumentType.Receipt, oSubscribers)
        {
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            ArrayList alData = new ArrayList();
            // Slot 0 is the folder's FINANCIALCONTAINER row; [0] throws when the ID is not found.
            alData.Add(ReadRows("SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.FinancialContainer, false) +
                                " FROM FinancialContainer WHERE FinancialContainerId = @ID", "@ID", oID)[0]);
            // Slot 1 holds the folder's receipts, selected with the receipt query filtered on
            // FinancialContainerId.
            alData.Add(new ArrayList(ReadRows(ccReceiptDataStore.sSELECT_RECEIPTS + " WHERE FinancialDoc.FinancialContainerId = @ID", "@ID", oID)));
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            SaveRow("DBPSP_SaveFinancialContainer", asSAVE_NAMES, (object[])oDataArray[0]);
            // Subscribers are told only after SaveRow returns, so a write that throws notifies
            // nobody.
            Notify(ContainerAction.Save, oID);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            if (bHardDelete)
                ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.FinancialContainer, oID, true);
            else
                ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.FinancialContainer, oID, true);
            // Both hard and soft deletes notify with ContainerAction.Delete.
            Notify(ContainerAction.Delete, oID);
        }

        public override void restore(ccID oID)
        {
            ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.FinancialContainer, oID, false);
            Notify(ContainerAction.Restore, oID);
        }
    }

    /// <summary>
    /// Documents: the DIGITALDOC row with the image database name. The row is shared by the
    /// document and its line item, so the line item has no row of its own to write or delete.
    /// </summary>
    internal class ccDigitalDocDataStore : acCoreDynamicDataStore
    {
        public static readonly string sSELECT_DOCUMENTS =
            "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDoc, false) +
            " FROM DigitalDoc LEFT OUTER JOIN DocImageLink ON DigitalDoc.DigitalDocId = DocImageLink.DocId";

        private static readonly string[] asSAVE_NAMES =
            {
                "@DigitalDocID", "@DigitalDocContainerID", "@UserId", "@DocTitle", "@ExpenseCategoryId", "@DigitalDocTypeId",
                "@ActionTypeId", "@ClientNameId", "@ProjectNameId", "@DigitalDocTopicId", "@AuthorId", "@ReceivedFromID",
                "@SentToID", "@Personal", "@Billable", "@UserDate1", "@UserBool1", "@UserBool2", "@DigDocUserLookup1Id",
                "@DigDocUserLookup2Id", "@UserText1", "@UserText2", "@DateSent", "@DocDate", "@TaxScheduleId",
                "@HasComments", "@CreatedAt", null, "@Deleted"
            };

        private readonly bool _bIsLineItem;

        public ccDigitalDocDataStore(bool bIsLineItem)
        {
            _bIsLineItem = bIsLineItem;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            List<object[]> oRows = ReadRows(sSELECT_DOCUMENTS + " WHERE DigitalDoc.DigitalDocId = @ID", "@ID", oID);
            ArrayList alData = new ArrayList();
            // Only the document's own row is loaded, with no child slot; [0] throws when the ID
            // has no row.
            alData.Add(oRows[0]);
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            // The line item never writes, and an empty array is skipped instead of failing on
            // index 0.
            if (!_bIsLineItem && oDataArray.Count > 0)
                SaveRow("DBPSP_SaveDigitalDoc", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            // Returns at once for the line item, so the shared row is deleted only through the
            // document.
            if (_bIsLineItem)
                return;
            if (bHardDelete)
                ccRecycleBinUtil.PhysicalDeleteDocument(ccRecycleBinUtil.DocumentNames.DigitalDoc, oID, true);
            else
                ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.DigitalDoc, oID, true);
        }

        public override void restore(ccID oID)
        {
            if (!_bIsLineItem)
                ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.DigitalDoc, oID, false);
        }
    }

    /// <summary>
    /// Document folders: the DIGITALDOCCONTAINER row and the rows of its documents. The folder
    /// and its line item share the row; only the folder writes and deletes it. Rows read from the
    /// database are kept in the documents' data cache, where the line item and the documents
    /// find them.
    /// </summary>
    internal class ccDigitalDocContainerDataStore : acFolderDataStore
    {
        private static readonly List<IDataStoreSubscriber> oSubscribers = new List<IDataStoreSubscriber>();

        private static readonly string[] asSAVE_NAMES =
            {
                "@DigitalDocContainerID", "@UserId", "@CabinetNameId", "@DrawerNameId", "@ContainerName", "@StartPeriod",
                "@EndPeriod", "@ClientNameId", "@ProjectNameId", "@LocationNameId", "@PurposeNameId", "@UserBool1",
                "@UserBool2", "@DigDocConUserLookup1Id", "@DigDocConUserLookup2Id", "@UserText1", "@UserText2",
                "@DateSent", "@HasComments", "@CreationDate", null, "@Deleted"
            };

        private readonly bool _bIsLineItem;

        public ccDigitalDocContainerDataStore(bool bIsLineItem) : base(WorkflowDocumentType.Document, oSubscribers)
        {
            _bIsLineItem = bIsLineItem;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            ArrayList alData = new ArrayList();
            alData.Add(ReadRows("SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDocContainer, false) +
                                " FROM DigitalDocContainer WHERE DigitalDocContainerId = @ID", "@ID", oID)[0]);
            ArrayList alDocuments = new ArrayList();
            foreach (object[] aoDocument in ReadRows(ccDigitalDocDataStore.sSELECT_DOCUMENTS + " WHERE DigitalDoc.DigitalDocContainerId = @ID", "@ID", oID))
            {
                ccID oDocumentID = new ccID(aoDocument[0].ToString());
                // A document's row is cached under its own ID (column 0) only when the cache has
                // nothing for that ID, so data already cached for a document is kept. Each entry
                // is a one-slot ArrayList, the same shape ccDigitalDocDataStore loads.
                if (!ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).isObjectExists(oDocumentID))
                    ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(oDocumentID, new ArrayList { aoDocument });
                alDocuments.Add(aoDocument);
            }
            alData.Add(alDocuments);
            // The folder's own two-slot data is added under the folder ID after its documents,
            // whether or not the folder is cached already.
            ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(oID, alData);
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            // The line item and an empty array neither write nor notify.
            if (_bIsLineItem || oDataArray.Count == 0)
                return;
            SaveRow("DBPSP_SaveDigitalDocContainer", asSAVE_NAMES, (object[])oDataArray[0]);
            Notify(ContainerAction.Save, oID);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            // The line item shares the folder's row, so it neither deletes nor notifies; restore
            // below follows the same rule.
            if (_bIsLineItem)
                return;
            if (bHardDelete)
                ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.DigitalDocContainer, oID, true);
            else
                ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.DigitalDocContainer, oID, true);
            Notify(ContainerAction.Delete, oID);
        }

        public override void restore(ccID oID)
        {
            if (_bIsLineItem)
                return;
            ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.DigitalDocContainer, oID, false);
            Notify(ContainerAction.Restore, oID);
        }
    }

    /// <summary>
    /// A line item whose row is its document's (a receipt folder's line item): it reads the
    /// document's cached row and leaves writing and deleting to the document.
    /// </summary>
    internal class ccSharedRowDataStore : acCoreDynamicDataStore
    {
        private readonly inDataStore _oDocumentStore;

        public ccSharedRowDataStore(inDataStore oDocumentStore)
        {
            _oDocumentStore = oDocumentStore;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            // The line item's data is whatever the wrapped store loads for the same ID, called
            // with enumObjectTypes.SYSTEM. For the receipt folder line item, that is the folder
            // row plus its receipts.
            return _oDocumentStore.load(oID, enumObjectTypes.SYSTEM);
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
        }

        /// <summary>
        /// Restoring is likewise left to the document's own store.
        /// </summary>
        public override void restore(ccID oID)
        {
        }
    }
}
