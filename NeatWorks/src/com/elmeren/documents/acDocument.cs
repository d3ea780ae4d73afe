/*
 * Abstract base for a document that owns an ordered list of line items, a container ID and three
 * timestamps, on top of the ID, type, data store and dirty tracking from acNRBase. A new document
 * built without an ID gets its first line item at once. Changes in any line item are routed
 * through DirtyBitSet so that the document itself becomes dirty. Deletion cascades to every
 * non-null line item and then drops the document from the search index. Showing or hiding the
 * document in a grid goes through the data row of the first line item and the grid manager's
 * per-type data view.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using com.elmeren.containers;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.documents
{
    /// <summary>
    /// Summary description for acDocument.
    /// </summary>
    [Serializable()]
    internal abstract class acDocument : acNRBase, ICloneable, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Static switch that the ccActionItem constructors check before building a grid row for a
        /// new or loaded item.
        /// </summary>
        public static bool bLOAD_INTO_GRID = true;

        protected ccID oContainerID;
        private readonly string sName;

        private bool bIsVisible = true;
        protected DateTime dtDateCreated = DateTime.Now;
        protected DateTime dtDateModified = DateTime.Now;
        private DateTime dtLastTimeViewed = DateTime.Now;

        private ArrayList oLineItemList = new ArrayList();

        protected acDocument(ccID oId2, enumObjectTypes eObjectTypes)
            : base(oId2, eObjectTypes)
        {
            // Only a document created without an ID gets a line item here, and it gets a null ID.
            // For example, ccActionItem(ccID) passes null, so element 0 already exists when its
            // own constructor body reads LineItemList[0]. createLineItem is virtual, so a subclass
            // override runs before that subclass's constructor body has run.
            if (oId2 == null)
                createLineItem(null);
        }

        protected acDocument(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            dtLastTimeViewed = info.GetDateTime("dtLastTimeViewed");
            dtDateCreated = info.GetDateTime("dtDateCreated");
            dtDateModified = info.GetDateTime("dtDateModified");
            oContainerID = info.GetValue("oContainerID", typeof (ccID)) as ccID;
            sName = info.GetString("sName");
            oLineItemList = info.GetValue("oLineItemList",
                                          typeof (ArrayList)) as ArrayList;
        }

        public DateTime LastTimeViewed
        {
            get { return dtLastTimeViewed; }
            set { dtLastTimeViewed = value; }
        }

        public DateTime DateCreated
        {
            get { return dtDateCreated; }
        }

        public DateTime DateModified
        {
            get { return dtDateModified; }
            set { dtDateModified = value; }
        }

        //we shouldn't be allowing people to remove line item lists with this.
        public ArrayList LineItemList
        {
            get => oLineItemList;
            set => oLineItemList = value;
        }

        public ccID ContainerID
        {
            get { return oContainerID; }
            set
            {
                // The value is assigned only when it differs from the current one. A dirty event
                // is raised only when an existing container is replaced. Null to A assigns without
                // marking dirty, A to B marks dirty and assigns, and A to A does nothing.
                if (!(ContainerID != null && ContainerID.Equals(value)))
                {
                    if (oContainerID != null)
                        DirtyEvents.SendDirtyEventIfClean(this);
                    oContainerID = value;
                }
            }
        }

        public virtual bool IsVisible
        {
            get { return bIsVisible; }
            set { bIsVisible = value; }
        }

        public abstract object Clone();

        public abstract string GetBasicInfo();

        public virtual object CloneWithoutImage()
        {
            return null;
        }

        public abstract string getSourceInfo();

        public abstract void SetLineNumber(int iLineNumber);

        /// <summary>
        /// Re-subscribes this document to each restored line item's dirty event, so that edits to
        /// line items made after loading still mark the document dirty.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(this);
            for (int x = 0; x < oLineItemList.Count; x++)
            {
                lineitem.acLineItem oLI =
                    (lineitem.acLineItem) oLineItemList[x];
                oLI.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            }
        }

        public override void GetObjectData(SerializationInfo info,
                                           StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("dtLastTimeViewed", dtLastTimeViewed);
            info.AddValue("dtDateCreated", dtDateCreated);
            info.AddValue("dtDateModified", dtDateModified);
            info.AddValue("oContainerID", oContainerID);
            info.AddValue("sName", sName);
            info.AddValue("oLineItemList", oLineItemList);
        }

        public override object delete(bool bHardDelete)
        {
            // Always a soft delete first: the flag is set, which raises the dirty event if it
            // changes.
            Deleted = true;

            for (int i = 0; i < oLineItemList.Count; i++)
            {
                lineitem.acLineItem oLI =
                    (lineitem.acLineItem) oLineItemList[i];
                if (oLI != null)
                    oLI.delete(bHardDelete);
            }

            // Only a hard delete reaches the data store, through acNRBase.delete.
            if (bHardDelete)
                base.delete(bHardDelete);

            // Containers, action items and sample documents, meaning those whose user is null or
            // the system user, are not removed from the index.
            if (!(this is acContainer) && !(this is ccActionItem) && !IsSample)
                ccObjectManager.GetIndexManager().RemoveDocument(this.ID.ToGuid());

            return this;
        }

        public abstract string getFileExtention();

        public abstract string getFileNameMinusExtension();

        public abstract string getFileFilter();

        public void DirtyBitSet(object Sender, DirtyEventArgs Event)
        {
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public void dePopulateDataRowAndTable()
        {
            getLineItem().TableDataRow.removeFromTable();
        }

        public virtual lineitem.acLineItem getLineItem()
        {
            return getLineItem(0);
        }

        /// <summary>
        /// Returns null when the list is empty or the slot holds null. The "as" cast also yields
        /// null if the entry is not an acLineItem.
        /// </summary>
        public virtual lineitem.acLineItem getLineItem(int iPostion)
        {
            if (oLineItemList.Count == 0)
                return null;
            if (oLineItemList[iPostion] == null)
                return null;
            return oLineItemList[iPostion] as lineitem.acLineItem;
        }

        /// <summary>
        /// The factory chooses the line item class from this document's ObjectType. UserID is
        /// synchronised in one direction only: the document's user is pushed into the line item,
        /// and the line item's user is adopted only when the document has none. A null result is
        /// still appended, and delete skips null entries.
        /// </summary>
        public virtual lineitem.acLineItem createLineItem(ccID oID)
        {
            lineitem.acLineItem oLI = lineitem.acLineItemFactory.getLineItem(oID,
                                                                             ObjectType);
            if (oLI != null)
            {
                oLI.DocumentID = oID;
                if (UserID != null)
                    oLI.UserID = UserID;
                else if (oLI.UserID != null)
                    UserID = oLI.UserID;
            }
            oLineItemList.Add(oLI);
            return oLI;
        }

        /// <summary>
        /// The row is always populated. The ID is added to the view filter only when the document
        /// is not deleted and the caller says the container will not add it itself.
        /// </summary>
        public virtual void insertIntoGrid(bool bContainerAddsToView)
        {
            populateVisualDisplay();
            if ((Deleted == false) && (bContainerAddsToView == false))
                ccGridManager.getDataView(
                    ObjectType).insertIntoFilter(ID.ToString());
        }

        public virtual void removeFromGrid()
        {
            dePopulateDataRowAndTable();
            ccGridManager.getDataView(ObjectType).removeFromFilter(ID.ToString());
        }

        public abstract void populateVisualDisplay();

        /// <summary>
        /// Writes the document's own data array under its ID first, then asks each line item to
        /// save itself in list order.
        /// </summary>
        protected virtual void Save(ArrayList oDataArray)
        {
            DataStore.save(oDataArray, ID);
            for (int i = 0; i < oLineItemList.Count; i++)
            {
                lineitem.acLineItem oLI =
                    (lineitem.acLineItem) oLineItemList[i];
                oLI.save();
            }
        }
    }
}
