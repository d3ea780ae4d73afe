/*
 * A contact container that keeps its own data in one line item sharing its ID, with action items
 * as its documents. A new contact takes its ID and user from its line item; a stored one is read
 * by load, which restores the flags and dates from the contact row and opens each action item. The
 * contact counts as dirty when it, its line item or its base state is dirty, and dirty events from
 * the line item and each action item are routed to DirtyBitSet. save writes the line item and then
 * the base data in one transaction, rolling back and rethrowing on failure, then updates the index
 * and drops the cached copy.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.image;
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
    /// A contact (business card). Its fields live in its line item (ccContactLineItem), which
    /// shares its ID; its documents are the contact's action items. The stored form is the contact
    /// row (CompleteContactView's columns) and the rows of its action items.
    /// </summary>
    [Serializable]
    internal class ccContact : acContainer, ISerializable, IFocusCallBack, IDocumentWithImage
    {
        [NonSerialized]
        public const string sFILE_EXTENSION = "nrt";

        [NonSerialized]
        private IDataRow _dataRow;

        #region Constructors

        /// <summary>
        /// A new, empty contact of the current user.
        /// </summary>
        public ccContact()
            : base((ccID)null, enumObjectTypes.Contact)
        {
            // The base gets a null ID; the contact then takes the line item's ID, and the line
            // item's DocumentID points back to it, so both share one ID.
            ID = getLineItem().ID;
            getLineItem().DocumentID = ID;
            // Both contact and line item belong to the current user.
            UserID = getLineItem().UserID = ccObjectManager.getCurrentUserID();
            getLineItem().DirtyEvents.onDirtyBitSet += DirtyBitSet;
            DirtyEvents.SendDirtyEventIfClean(this);
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        /// <summary>
        /// Opens the stored contact with its action items.
        /// </summary>
        public ccContact(ccID oId, enumObjectTypes eObjectType)
            : base(oId, eObjectType)
        {
            load(enumObjectTypes.Contact);
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        protected ccContact(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Deleting or restoring the contact does the same to its line item and action items.
        /// </summary>
        public override bool Deleted
        {
            get { return base.Deleted; }
            set
            {
                // Only a real change cascades; a restore (false) also calls restoreFromDead on
                // each action item after clearing its flag.
                if (Deleted != value)
                {
                    base.Deleted = value;
                    getLineItem().Deleted = value;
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

        public override bool IsDirty
        {
            // A change held only by the line item still makes the contact count as dirty, and so
            // lets save run.
            get { return DirtyEvents.getDirtyBitStatus() || getLineItem().DirtyEvents.getDirtyBitStatus() || base.IsDirty; }
        }

        #region Load and save

        protected override ArrayList load(enumObjectTypes objectType)
        {
            // Entry 0 is the contact row, entry 1 the rows of its action items.
            ArrayList alLoadData = base.load(objectType);
            // Columns 21, 22 and 23 of the contact row hold the created date, the modified date
            // and the deleted flag.
            object[] aoContact = (object[])alLoadData[0];

            // The line item of this ID supplies the contact's user.
            ccContactLineItem oLineItem = (ccContactLineItem)createLineItem(ID);
            UserID = oLineItem.UserID;
            // Setting base.Deleted leaves out the cascade of the Deleted override, which would
            // touch the line item and action items and raise a dirty event during load.
            base.Deleted = (bool)aoContact[23];
            dtDateCreated = (DateTime)aoContact[21];
            dtDateModified = (DateTime)aoContact[22];

            if (alLoadData.Count > 1)
            {
                // Column 0 of each action item row is that item's ID.
                foreach (object[] aoActionItem in (ArrayList)alLoadData[1])
                {
                    ccActionItem oActionItem = new ccActionItem(new ccID(aoActionItem[0].ToString()), enumObjectTypes.ActionItem);
                    oActionItem.DirtyEvents.onDirtyBitSet += DirtyBitSet;
                    // base.addDocument is used because the override would force a dirty event for
                    // every item loaded.
                    base.addDocument(oActionItem);
                }
            }

            oLineItem.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            return alLoadData;
        }

        public override void save()
        {
            save(false);
        }

        /// <summary>
        /// The contact row (written by its line item) and its action items are written in one
        /// transaction, unless nothing changed. Sample contacts are not written.
        /// </summary>
        public override void save(bool isImporting)
        {
            // Nothing is written when nothing changed, or for a sample contact outside an import.
            if (!IsDirty || (IsSample && !utilities.import.ImportManager.ImportInProgress))
                return;
            try
            {
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                // The line item writes the contact row before the base writes the rest, all inside
                // the open transaction.
                getLineItem().save();
                base.save(isImporting);

                DBConnection.CommitCurrentTransaction();

                // DateModified changes and the dirty state clears only after a successful commit;
                // on failure the contact stays dirty.
                DateModified = DateTime.Now;
                DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());

                // Deleted and sample contacts are saved but not passed to the index manager.
                if (!Deleted && !IsSample)
                    ccObjectManager.GetIndexManager().SaveDocument(this);
                clearInDataCache();
            }
            catch (Exception)
            {
                // The transaction is rolled back and the exception is rethrown to the caller.
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        public void clearInDataCache()
        {
            ccObjectManager.getDataCache(enumObjectTypes.Contact).removeData(ID);
        }

        #endregion

        #region Action items

        public override void addDocument(acDocument oDocument)
        {
            // The new item is subscribed first, so the forced dirty event that follows marks this
            // contact dirty.
            oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            base.addDocument(oDocument);
            oDocument.DirtyEvents.forceDirtyBitSetEvent(this);
        }

        /// <summary>
        /// A new action item of this contact, or the stored one with that ID.
        /// </summary>
        public override acDocument createDocument(ccID oID)
        {
            // A null ID makes a new action item for this contact; any other ID opens the stored
            // action item.
            ccActionItem oActionItem = oID == null
                ? new ccActionItem(ID)
                : new ccActionItem(oID, enumObjectTypes.ActionItem);
            addDocument(oActionItem);
            return oActionItem;
        }

        public override acDocument createDocument()
        {
            return createDocument(null);
        }

        public override void documentCellChangeHandler(ccHasFocus oHasFocus)
        {
        }

        #endregion

        #region Grid

        public override void populateVisualDisplay()
        {
            // The row is taken from the line item once and then reused by SetLineNumber.
            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;
            _dataRow.populateDataRow(this);
            _dataRow.addToTable();
        }

        public override void SetLineNumber(int lineNumber)
        {
            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;
            _dataRow.setLineNumber(lineNumber);
        }

        public override object getValue(string sPropertyName)
        {
            // The line item is asked first; only when it returns null is a public property of that
            // name on the contact read by reflection, and null is returned when neither exists.
            object oValue = getLineItem().getValue(sPropertyName);
            if (oValue != null)
                return oValue;
            System.Reflection.PropertyInfo oProperty = GetType().GetProperty(sPropertyName);
            return oProperty == null ? null : oProperty.GetValue(this, null);
        }

        /// <summary>
        /// The most recently created of the contact's documents (action items); null when it has none.
        /// </summary>
        public acDocument getLatestDocument()
        {
            acDocument oLatest = null;
            foreach (acDocument oDocument in getAllDocuments())
            {
                // Only a strictly later date replaces the current pick, so among equal dates the
                // first in getAllDocuments order wins.
                if (oLatest == null || oDocument.DateCreated > oLatest.DateCreated)
                {
                    oLatest = oDocument;
                }
            }
            return oLatest;
        }

        public override object getValue(ccGridDescriptor oGridDescriptor)
        {
            return getValue(oGridDescriptor.FieldName);
        }

        /// <summary>
        /// A cell edit goes to the line item; a move to another cell saves the screen's contacts.
        /// </summary>
        public override bool CallBack(ccHasFocus outOfFocus)
        {
            // Leaving a cell saves the whole contacts screen container, not only this contact, and
            // counts as handled.
            if (outOfFocus.EventType == enumEventType.CellFocusChange)
            {
                if (ccContactManagerScreen.ContactContainer != null)
                    ccContactManagerScreen.ContactContainer.save();
                return true;
            }
            // The event is tagged as a contact before the line item sees it; the base handler runs
            // only when the line item returns false.
            outOfFocus.ObjectTypes = enumObjectTypes.Contact;
            return getLineItem().CallBack(outOfFocus) || base.CallBack(outOfFocus);
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// The card's images are kept by the contact's line item.
        /// </summary>
        public ccDocumentImageManager DocumentImageManager
        {
            get { return ((ccContactLineItem)getLineItem()).DocumentImageManager; }
            set { ((ccContactLineItem)getLineItem()).DocumentImageManager = value; }
        }

        public bool HasImage
        {
            get { return ((ccContactLineItem)getLineItem()).HasImage; }
        }

        public string DisplayName
        {
            get { return ((ccContactLineItem)getLineItem()).DisplayName; }
        }

        public override object Clone()
        {
            // The clone gets a new ID from its own constructor; a copy of the line item is moved
            // to that ID and wired to the clone's dirty handler, while action items are not
            // copied.
            ccContact oClone = new ccContact();
            ccContactLineItem oLineItem = (ccContactLineItem)getLineItem().Clone();
            oLineItem.ID = oClone.ID;
            oLineItem.DocumentID = oClone.ID;
            oLineItem.DirtyEvents.onDirtyBitSet += oClone.DirtyBitSet;
            oClone.LineItemList = new ArrayList { oLineItem };
            return oClone;
        }

        public override string GetBasicInfo()
        {
            return DisplayName;
        }

        public override string getSourceInfo()
        {
            return DisplayName;
        }

        public override string getFileExtention()
        {
            return sFILE_EXTENSION;
        }

        public override string getFileNameMinusExtension()
        {
            // Spaces are removed, so "Front Desk" becomes "FrontDesk"; a null or empty name gives
            // "Contact".
            string sName = DisplayName == null ? "" : DisplayName.Replace(" ", "");
            return sName.Length > 0 ? sName : "Contact";
        }

        public override string getFileFilter()
        {
            // With the "nrt" extension this gives "Contact Files (*.nrt)|*.nrt|All Files
            // (*.*)|*.*".
            return "Contact Files (*." + getFileExtention() + ")|*." + getFileExtention() + "|All Files (*.*)|*.*";
        }

        #endregion
    }
}
