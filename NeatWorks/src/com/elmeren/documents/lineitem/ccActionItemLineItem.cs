/*
 * Holds one action item attached to a document: its action type, action date, free-text note and
 * completion flag, plus created and modified times. Each property setter compares the new value
 * with the stored one and raises the dirty event only on a change. save writes the fields in the
 * column order of enumActionItem_TableColumns, only while the dirty bit is set, and then refreshes
 * the in-memory data cache. load reads the same column order from the first row the base load
 * returns. Binary serialization stores the action type both as text and as a list item, so
 * NativeFileFormatManager can rebuild it.
 */
using System;
using System.Text;

using System.Runtime.Serialization;

using System.Collections;

using com.elmeren.utilities;

using System.Data;

using com.elmeren.database.utilities;

using com.elmeren.state;

using com.elmeren.io;

using com.elmeren.datamodel;

using com.elmeren.gui.events;

namespace com.elmeren.documents.lineitem
{
    [Serializable()]
    class ccActionItemLineItem : acLineItem, ISerializable
    {
        /// <summary>
        /// Column positions for the row arrays used by load, save and the data cache. LAST_ELEMENT
        /// is not a column but the array length, six here.
        /// </summary>
        public enum enumActionItem_TableColumns
        {
            ActionItemID,
            DocID,
            ActionTypeId,
            ActionDate,
            Other,
            IsCompleted,
            LAST_ELEMENT,
        }

        #region Member Vars

        private bool bIsCompleted;
        private int iActionTypeId;
        /// <summary>
        /// Keeps the date part only: an item made at 15:42 gets 00:00 of the same day as its action
        /// date, while created and modified keep the full time.
        /// </summary>
        private System.DateTime dtActionDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        private System.DateTime dtDateCreated = DateTime.Now;
        private System.DateTime dtDateModified = DateTime.Now;

        private ccID oDocID;
        private string sOther;

        #endregion //Member Vars

        #region Constructors
        /// <summary>
        /// Setting DocID through the property raises the dirty event, because oDocID starts null.
        /// With the AutoPopLastValue rule on, the action type defaults to the last one picked in
        /// the ActionTypeId list.
        /// </summary>
        public ccActionItemLineItem(ccID oDocID) : base(null, enumObjectTypes.ActionItemLineItem) {
            DocID = oDocID;

            if (ccObjectManager.getUserRules().AutoPopLastValue) {
                ccID oLastItemSelectedID = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetLastItemSelectedID();
                if (oLastItemSelectedID != null)
                {
                    iActionTypeId = oLastItemSelectedID.ToInt();
                }
            }
        }

        /// <summary>
        /// Unlike the document constructor, this one skips the last picked type when it is marked
        /// deleted in the list. A null ID returns before load, so a new item keeps these defaults;
        /// otherwise load overwrites them.
        /// </summary>
        public ccActionItemLineItem(ccID oId, enumObjectTypes eObjectType) : base(oId, eObjectType)
        {
            //First off check if this is an autofilled field (only works at top level and not in line items
            ccList actionTypeIdList = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId);
            if (ccObjectManager.getUserRules().AutoPopLastValue)
            {
                ccID oLastItemSelectedID = actionTypeIdList.GetLastItemSelectedID();
                if (oLastItemSelectedID != null && !actionTypeIdList.IsItemDeleted(oLastItemSelectedID))
                {
                    iActionTypeId = oLastItemSelectedID.ToInt();
                }
            }

            if (oId == null) return;

            load(enumObjectTypes.Contact);
        }

        protected ccActionItemLineItem(SerializationInfo info, StreamingContext context) : base (info, context)
        {
            oDocID = info.GetValue("oDocID", typeof(ccID)) as ccID;

            // The action type stays zero when nothing can be restored. DeserializeListItem
            // receives both the list-item key and the text key written by GetObjectData, and
            // updates the ID by reference.
            iActionTypeId = 0;
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ActionType, info, "oActionType", "sActionType", ref iActionTypeId);
            
            dtActionDate = info.GetDateTime("dtActionDate");
            sOther = info.GetString("sOther");            

            // When the stream has no IsCompleted entry, GetBoolean throws. The catch turns that
            // into false so the item still loads.
            try
            {
                bIsCompleted = info.GetBoolean("IsCompleted");
            }
            catch (Exception)
            {
                bIsCompleted = false;
            }

            dtDateCreated = info.GetDateTime("dtDateCreated");
            dtDateModified = info.GetDateTime("dtDateModified");
        }

        #endregion //Constructors

        #region Extra methods that must be overridden, DateCreated, DateModified

        public ccID DocID
        {
            get
            {
                return oDocID;
            }
            set
            {
                // A null current ID counts as a change, so the first assignment always stores the
                // value and raises the dirty event.
                if (oDocID == null || !oDocID.Equals(value))
                {
                    oDocID = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ActionTypeId
        {
            get { return iActionTypeId; }
            set
            {
                if (iActionTypeId != value)
                {
                    iActionTypeId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public System.DateTime ActionDate
        {
            get
            {
                return dtActionDate;
            }
            set
            {
                if (!dtActionDate.Equals(value))
                {
                    dtActionDate = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Other
        {
            get
            {
                return sOther;
            }
            set
            {
                // A null stored note always counts as a change, even when null is assigned again.
                if (sOther == null || !sOther.Equals(value))
                {
                    sOther = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool IsCompleted
        {
            get
            {
                return bIsCompleted;
            }
            set
            {
                if (!bIsCompleted.Equals(value))
                {
                    bIsCompleted = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public override System.DateTime DateCreated
        {
            get
            {
                return dtDateCreated;
            }
        }

        public override System.DateTime DateModified
        {
            get
            {
                return dtDateModified;
            }
            set
            {
                if (!dtDateModified.Equals(value))
                {
                    dtDateModified = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        #endregion // Extra methods that must be overridden

        #region ISerializable Members, VERRRRRRRRY Important
        /// <summary>
        /// This method must be overridden.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("oDocID", oDocID);

            // The text form is written every time. The list item object is written only for a
            // nonzero ID, and null otherwise. The deserialization constructor reads both keys.
            info.AddValue("sActionType", ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetItemById(iActionTypeId).ToString());
            if (iActionTypeId != 0)
            {
                info.AddValue("oActionType", ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId.ToString()).GetItemById(iActionTypeId));
            }
            else
            {
                info.AddValue("oActionType", null);
            }

            info.AddValue("dtActionDate", dtActionDate);
            info.AddValue("sOther", sOther);
            info.AddValue("IsCompleted", bIsCompleted);
            info.AddValue("dtDateCreated", dtDateCreated);
            info.AddValue("dtDateModified", dtDateModified);
        }

        #endregion //ISerializable Members

        #region Other public methods

        protected override ArrayList load(enumObjectTypes objectType)
        {
            ArrayList oLineItemArray = base.load(objectType);

            // The first element of the base result is this item's row, an object array indexed by
            // enumActionItem_TableColumns.
            object[] oParentsLineItemRow = (object[])oLineItemArray[0];

            oDocID
                = new ccID(oParentsLineItemRow[(int)enumActionItem_TableColumns.DocID].ToString());
            // ActionTypeId and IsCompleted are cast directly, so the row must hold a non-null int
            // and bool in those columns. The date and the note pass through ccSanitize instead.
            iActionTypeId = (int)oParentsLineItemRow[(int)enumActionItem_TableColumns.ActionTypeId];
            dtActionDate =
                ccSanitize.getDateTime(oParentsLineItemRow[(int)enumActionItem_TableColumns.ActionDate]);
            sOther = ccSanitize.getString(oParentsLineItemRow[(int)enumActionItem_TableColumns.Other]);
            bIsCompleted = (bool)oParentsLineItemRow[(int)enumActionItem_TableColumns.IsCompleted];
            
            return oLineItemArray;
        }

        public override void save()
        {
            if (DirtyEvents.getDirtyBitStatus())
            {
                ArrayList oContactArray = new ArrayList();

                // Sized by LAST_ELEMENT, so every column has a slot in the same order load reads
                // them back.
                object[] oContact = new object[(int)enumActionItem_TableColumns.LAST_ELEMENT];

                oContact[(int)enumActionItem_TableColumns.ActionItemID]     = ID;
                oContact[(int)enumActionItem_TableColumns.DocID]            = oDocID;
                oContact[(int)enumActionItem_TableColumns.ActionTypeId]     = iActionTypeId;
                oContact[(int)enumActionItem_TableColumns.ActionDate]       = dtActionDate;
                oContact[(int)enumActionItem_TableColumns.Other]            = sOther;
                oContact[(int)enumActionItem_TableColumns.IsCompleted]      = bIsCompleted;

                oContactArray.Add(oContact);

                Save(oContactArray);
                // The dirty bit is cleared only after Save returns, so a Save that throws leaves
                // the item dirty for another try.
                DirtyEvents.produceDirtyBitClearedEvent(new utilities.events.DirtyEventArgs());

                //Added in to make sure that the in memory row hold the last saved values;
                clearInDataCache();
                // putInDataCache adds nothing when an entry for the ID already exists. Removing
                // the entry first is what lets the just-saved values replace the old ones.
                putInDataCache();
            }
        }

        public override void getAllComments()
        {
        }

        public override ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead)
        {
            // Comments are keyed by this item's own ID, whether or not a split ID is requested.
            return base.ID;
        }

        public override System.Object Clone()
        {
            // The document constructor passes a null ID to the base, and each property copy goes
            // through a setter that raises dirty events on the clone. The clone's created and
            // modified times are its own creation time.
            ccActionItemLineItem oLineItem
                = new ccActionItemLineItem(DocID);

            oLineItem.ActionTypeId = iActionTypeId;
            oLineItem.ActionDate = dtActionDate;
            // The null check keeps Clone from throwing when no note is set.
            oLineItem.Other = sOther == null ? null : (string) sOther.Clone();
          
            oLineItem.IsCompleted = bIsCompleted;

            return (oLineItem);
        }

        public override acLineItem Clear()
        {
            return this;
        }

        public override acLineItem Merge(acLineItem oSourceLineItem)
        {
            return this;
        }

        #endregion //Other public methods

        #region Callback

        public override void commentCallBack(ccHasFocus oFocusMePlease)
        {
            // Other focus events are ignored; only a comment callback refreshes the grid row from
            // this item's fields.
            if (oFocusMePlease.EventType == enumEventType.CommentCallBack)
            {
                populateVisualDisplay();
            }
        }

        public void populateVisualDisplay()
        {
            IDataRow oDataRow = base.TableDataRow;

            oDataRow.populateDataRow(this);
        }

        #endregion //Callback

        #region DataCache Methods

        public void clearInDataCache()
        {
            // The cache used here, and in putInDataCache, is the one obtained for
            // enumObjectTypes.Contact, keyed by this item's ID.
            com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).removeData(ID);
        }

        public void putInDataCache()
        {
            if (!com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).isObjectExists(ID))
            {
                // The cache holds a list containing a single row array, the same shape the base
                // load returns.
                object[] oDataObject = getDataInDataCache();

                ArrayList oDataObjectArray = new ArrayList();
                oDataObjectArray.Add(oDataObject);

                com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(ID, oDataObjectArray);
            }
        }

        public object[] getDataInDataCache()
        {
            // Builds the same six-slot row that save writes, so the cached and stored values match
            // after a save.
            object[] oDataObject = new object[(int)enumActionItem_TableColumns.LAST_ELEMENT];

            oDataObject[(int)enumActionItem_TableColumns.ActionItemID]      = ID;
            oDataObject[(int)enumActionItem_TableColumns.DocID]             = oDocID;
            oDataObject[(int)enumActionItem_TableColumns.ActionTypeId]      = iActionTypeId;
            oDataObject[(int)enumActionItem_TableColumns.ActionDate]        = dtActionDate;
            oDataObject[(int)enumActionItem_TableColumns.Other]             = sOther;
            oDataObject[(int)enumActionItem_TableColumns.IsCompleted]       = bIsCompleted;
            
            return oDataObject;
        }

        #endregion
    }
}
