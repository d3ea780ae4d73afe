/*
 * Keeps a document folder in step with its line item, its documents, the data cache and the grid.
 * A new folder takes its line item's ID and caches itself. An opened folder is rebuilt from the
 * two entries that base.load returns: the folder row and the document rows. Each document's dirty
 * events and the line item's are wired to the folder's DirtyBitSet, so an edit anywhere makes
 * IsDirty true. save writes inside one transaction, then clears the dirty bits and replaces the
 * cache entry; on failure it rolls back and rethrows. Grid calls reuse one data row, which is
 * taken from the line item on first use.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using MiraTro.Components.Database;

namespace com.elmeren.containers
{
    /// <summary>
    /// A document folder. Its fields live in its line item (ccDigitalDocContainerLineItem), which
    /// shares the folder's ID; its documents are ccDigitalDoc. The stored form is the folder row
    /// (the line item's getDataInDataCache layout) and the rows of its documents.
    /// </summary>
    [Serializable]
    internal class ccDigitalDocContainer : acContainer, ISerializable, IFocusCallBack
    {
        [NonSerialized]
        public const string sBASE_NAME = "DocumentFolder";

        [NonSerialized]
        public const string sFILE_EXTENSION = "nrf";

        /// <summary>
        /// Taken from the line item the first time populateVisualDisplay or SetLineNumber needs it,
        /// then reused.
        /// </summary>
        [NonSerialized]
        private IDataRow _dataRow;

        /// <summary>
        /// Set only by SetLineNumber, read through RowCounter, and given to new documents when grid
        /// loading is on.
        /// </summary>
        [NonSerialized]
        private int iCurrentLineNumber;

        #region Constructors

        /// <summary>
        /// A new, empty folder for the current user.
        /// </summary>
        public ccDigitalDocContainer()
            : base((ccID)null, enumObjectTypes.DigitalDocContainer)
        {
            // The folder takes its line item's ID, so both are found under one key.
            ID = getLineItem().ID;
            // The line item points back at its folder through the same ID.
            getLineItem().DocumentID = ID;
            UserID = getLineItem().UserID;
            // From here on, edits to the line item's fields mark the folder dirty.
            getLineItem().DirtyEvents.onDirtyBitSet += DirtyBitSet;
            // A new folder starts dirty, so save, which returns at once when IsDirty is false,
            // still writes it.
            DirtyEvents.SendDirtyEventIfClean(this);

            // Adds nothing if the data cache already holds an entry under this ID.
            putInDataCache();
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        /// <summary>
        /// Opens the stored folder with its documents.
        /// </summary>
        public ccDigitalDocContainer(ccID oId, enumObjectTypes eObjectType)
            : base(oId, eObjectType)
        {
            load(enumObjectTypes.DigitalDocContainer);
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        protected ccDigitalDocContainer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Deleting or restoring the folder does the same to its line item and documents.
        /// </summary>
        public override bool Deleted
        {
            get { return base.Deleted; }
            set
            {
                // Setting the current value again does nothing, so it raises no dirty event and
                // makes no cascade.
                if (Deleted != value)
                {
                    base.Deleted = value;
                    getLineItem().Deleted = value;
                    // restoreFromDead runs only on restore (value false), for the folder and then
                    // for each document.
                    if (!value)
                        restoreFromDead(this);
                    foreach (acDocument oDocument in getAllDocuments())
                    {
                        oDocument.Deleted = value;
                        if (!value)
                            restoreFromDead(oDocument);
                    }
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int RowCounter
        {
            get { return iCurrentLineNumber; }
        }

        public override bool IsDirty
        {
            get { return DirtyEvents.getDirtyBitStatus() || getLineItem().DirtyEvents.getDirtyBitStatus() || base.IsDirty; }
        }

        #region Load and save

        protected override ArrayList load(enumObjectTypes objectType)
        {
            // Entry 0 is the folder row, entry 1 the rows of its documents.
            ArrayList alLoadData = base.load(objectType);
            object[] aoFolder = (object[])alLoadData[0];

            ccDigitalDocContainerLineItem oLineItem = (ccDigitalDocContainerLineItem)createLineItem(ID);
            UserID = oLineItem.UserID;
            // Slots 19, 20 and 21 of the folder row hold the created date, the modified date and
            // the deleted flag; getFolderRow writes slot 21 back on save.
            base.Deleted = (bool)aoFolder[21];
            dtDateCreated = (DateTime)aoFolder[19];
            dtDateModified = (DateTime)aoFolder[20];

            // A recycle-bin folder opens its documents as recycle-bin documents, matching
            // createDocument.
            enumObjectTypes eDocumentType = ObjectType == enumObjectTypes.RecycleBinDigitalDocContainer
                ? enumObjectTypes.RecycleBinDigitalDoc
                : enumObjectTypes.DigitalDoc;
            ArrayList alDocuments = (ArrayList)alLoadData[1];
            foreach (object[] aoDocument in alDocuments)
            {
                // Only column 0 (the ID) of each document row is used here; the document loads the
                // rest itself.
                ccDigitalDoc oDocument = new ccDigitalDoc(new ccID(aoDocument[0].ToString()), eDocumentType);
                oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
                // The base call skips this class's addDocument override, so loading stored
                // documents does not force the folder dirty.
                base.addDocument(oDocument);
            }

            // Subscribed last, so that filling the fields does not count as a change.
            oLineItem.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            return alLoadData;
        }

        public override void save()
        {
            save(false);
        }

        /// <summary>
        /// The folder row and its documents are written in one transaction, unless nothing
        /// changed. Sample folders are not written.
        /// </summary>
        public override void save(bool isImporting)
        {
            if (!IsDirty || IsSample)
                return;
            try
            {
                // On rollback, MDIParent.HandleRollbackWithClearGrids is the handler passed to the
                // transaction.
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                ccDigitalDocContainerLineItem oLineItem = (ccDigitalDocContainerLineItem)getLineItem();
                oLineItem.DateModified = DateTime.Now;
                ArrayList alData = new ArrayList();
                alData.Add(getFolderRow());
                // The folder row goes through base.Save before base.save(isImporting) runs, and
                // both run inside the open transaction.
                base.Save(alData);
                base.save(isImporting);

                DBConnection.CommitCurrentTransaction();

                // Reached only after the commit. If anything above throws, the dirty bits stay
                // set, so a later save tries again.
                DateModified = DateTime.Now;
                oLineItem.DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
                DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
                // The entry must be cleared first, because putInDataCache leaves an existing entry
                // under the ID unchanged.
                clearInDataCache();
                putInDataCache();
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        private object[] getFolderRow()
        {
            // The row uses the line item's cache layout. Slot 0 and slot 21 are overwritten with
            // the folder's own ID and Deleted flag.
            object[] aoFolder = ((ccDigitalDocContainerLineItem)getLineItem()).getDataInDataCache();
            aoFolder[0] = ID;
            aoFolder[21] = Deleted;
            return aoFolder;
        }

        public void putInDataCache()
        {
            // An existing entry is kept as is; to refresh it, call clearInDataCache first, as save
            // does.
            if (ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).isObjectExists(ID))
                return;
            ArrayList alDocuments = new ArrayList();
            foreach (acDocument oDocument in getAllDocuments())
            {
                ccDigitalDoc oDigitalDoc = oDocument as ccDigitalDoc;
                // Documents that are not ccDigitalDoc are left out of the cache entry.
                if (oDigitalDoc != null)
                {
                    oDigitalDoc.putInDataCache();
                    alDocuments.Add(oDigitalDoc.loadInArray());
                }
            }
            ArrayList alData = new ArrayList();
            alData.Add(getFolderRow());
            // Same two-entry layout that load reads back: folder row at 0, list of document rows
            // at 1.
            alData.Add(alDocuments);
            ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(ID, alData);
        }

        public void clearInDataCache()
        {
            ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).removeData(ID);
        }

        #endregion

        #region Documents

        /// <summary>
        /// Editing a document of the folder marks the folder dirty.
        /// </summary>
        public override void addDocument(acDocument oDocument)
        {
            oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            base.addDocument(oDocument);
            // Unlike the load path, an added document forces a dirty event, so the folder counts
            // as changed.
            oDocument.DirtyEvents.forceDirtyBitSetEvent(this);
        }

        public override acDocument createDocument(ccID oID)
        {
            ccDigitalDoc oDocument;
            // With no ID, a new document is made under this folder's ID and user. Otherwise the
            // stored document is opened with the type that matches the folder.
            if (oID == null)
            {
                oDocument = new ccDigitalDoc(ID, UserID);
            }
            else
            {
                oDocument = new ccDigitalDoc(oID, ObjectType == enumObjectTypes.RecycleBinDigitalDocContainer
                    ? enumObjectTypes.RecycleBinDigitalDoc
                    : enumObjectTypes.DigitalDoc);
            }
            oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            // Both the document's line item and the folder are marked dirty, so the new document
            // is saved with the folder.
            oDocument.getLineItem().DirtyEvents.produceDirtyBitSetEvent(this);
            DirtyEvents.SendDirtyEventIfClean(this);
            base.addDocument(oDocument);
            if (bLOAD_INTO_GRID)
                oDocument.SetLineNumber(iCurrentLineNumber);
            return oDocument;
        }

        public override acDocument createDocument()
        {
            return createDocument(null);
        }

        public override void documentCellChangeHandler(ccHasFocus oHasFocus)
        {
            // Any document cell change redraws this folder's row in the grid.
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        #endregion

        #region Grid

        public override void populateVisualDisplay()
        {
            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;
            _dataRow.populateDataRow(this);
            _dataRow.addToTable();
        }

        public override void SetLineNumber(int lineNumber)
        {
            iCurrentLineNumber = lineNumber;
            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;
            _dataRow.setLineNumber(lineNumber);
        }

        /// <summary>
        /// The folder's own properties first, then its line item's.
        /// </summary>
        public override object getValue(string sPropertyName)
        {
            // The line item is asked only when the base returns null; any non-null base value
            // wins.
            object oValue = base.getValue(sPropertyName);
            return oValue ?? getLineItem().getValue(sPropertyName);
        }

        public override object getValue(ccGridDescriptor oGridDescriptor)
        {
            return getValue(oGridDescriptor.FieldName);
        }

        /// <summary>
        /// A cell edit goes to the line item; a move to another cell saves the screen's folders.
        /// </summary>
        public override bool CallBack(ccHasFocus outOfFocus)
        {
            // Marks the event as coming from a document folder before the line item handles it.
            outOfFocus.ObjectTypes = enumObjectTypes.DigitalDocContainer;
            bool bResult = getLineItem().CallBack(outOfFocus);
            if (outOfFocus.EventType == enumEventType.CellFocusChange)
            {
                // Saves the container held by ccDigitalDocManagerScreen.DDContainer, whichever
                // folder that is, not necessarily this one.
                ccDigitalDocManagerScreen.DDContainer.save();
            }
            // When the line item returns true, base.CallBack is not called.
            return bResult || base.CallBack(outOfFocus);
        }

        #endregion

        #region Descriptions

        public string ContainerName
        {
            get { return ((ccDigitalDocContainerLineItem)getLineItem()).ContainerName; }
        }

        public override object Clone()
        {
            // The copy is a new folder whose line item is a copy of this folder's, under the new ID.
            ccDigitalDocContainer oClone = new ccDigitalDocContainer();
            // Only the line item is copied; the clone keeps the empty document list that its
            // constructor gave it.
            ccDigitalDocContainerLineItem oLineItem = (ccDigitalDocContainerLineItem)getLineItem().Clone();
            oLineItem.ID = oClone.ID;
            oLineItem.DocumentID = oClone.ID;
            // Edits to the copied line item then mark the clone dirty, not this folder.
            oLineItem.DirtyEvents.onDirtyBitSet += oClone.DirtyBitSet;
            oClone.LineItemList = new ArrayList { oLineItem };
            return oClone;
        }

        public override string GetBasicInfo()
        {
            return ContainerName;
        }

        public override string getSourceInfo()
        {
            return ContainerName;
        }

        public override string getFileExtention()
        {
            return sFILE_EXTENSION;
        }

        public override string getFileNameMinusExtension()
        {
            // For example, "My Receipts" gives "MyReceipts", while null or "  " gives
            // "DocumentFolder".
            string sName = ContainerName == null ? "" : ContainerName.Replace(" ", "");
            return sName.Length > 0 ? sName : sBASE_NAME;
        }

        public override string getFileFilter()
        {
            // With the extension "nrf", the filter reads "Document <container name> Files
            // (*.nrf)|*.nrf|All Files (*.*)|*.*".
            return "Document " + ccObjectManager.getContainerName() + " Files (*." + getFileExtention() + ")|*." +
                   getFileExtention() + "|All Files (*.*)|*.*";
        }

        #endregion
    }
}
