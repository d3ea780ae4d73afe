/*
 * Holds one line item of a digital document: integer ids into user-maintained lookup lists, two
 * optional sender and recipient ids, text, flags and dates. Each public setter changes its field
 * only when the value differs, then raises a dirty notification through DirtyEvents so the owner
 * knows there are unsaved edits. An item is filled from the database by the id-taking constructor
 * and load, which read a fixed-index object array whose layout getDataInDataCache mirrors. It can
 * also be filled from the native file format by the serialization constructor, whose keys must
 * match GetObjectData. Clone requires setNewDigDocIDForClone first, then copies the fields and
 * live comments onto that target id.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.datamodel;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.database;
using com.elmeren.database.utilities;
using com.elmeren.state;
using com.elmeren.io;

namespace com.elmeren.documents.lineitem
{
    /// <summary>
    /// Serialization is custom: GetObjectData writes named values, the protected constructor reads
    /// them back, and OnDeserialization runs once the whole object graph is rebuilt to fix up the
    /// owning user.
    /// </summary>
    [Serializable()]
    internal class ccDigitalDocLineItem : 
        acLineItem, ISerializable, IDeserializationCallback
    {
        #region Private data member declarations...

        /// <summary>
        /// Lookup fields are integer ids into lists kept by the list manager. In the native file
        /// each travels as an object key plus a display-name key (see GetObjectData), and it is
        /// resolved back to an id when read.
        /// </summary>
        private int iExpenseCategoryId;
        private int iDigitalDocTypeId;
        private int iActionTypeId;
        private int iClientNameId;
        private int iProjectNameId;
        private int iDigitalDocTopicId;
        private int iAuthorId;
        /// <summary>
        /// Kept as ccID rather than int. Both setters turn an int 0 into null, so null is the only
        /// "none" value these fields hold once set through a property.
        /// </summary>
        private ccID oReceivedFromId;
        private ccID oSentToId;
        private string sDocTitle = "";
        /// <summary>
        /// Both timestamps default to construction time, and load or the serialization constructor
        /// overwrites them. DateCreated has no setter, and the DateModified setter raises no dirty
        /// notification.
        /// </summary>
        private DateTime dtDateCreated = System.DateTime.Now;
        private DateTime dtDateModified = System.DateTime.Now;
        private bool bPersonal;
        private bool bBillable;
        /// <summary>
        /// This field, dtDateSent and dtDocDate start as default(DateTime). Each is exposed as an
        /// object property that yields DBNull.Value while ccGeneralUtil.isDateADummy reports the
        /// stored value as a placeholder.
        /// </summary>
        private DateTime dtUserDate1;
        private bool bUserBool1;
        private bool bUserBool2;
        private int iDigDocUserLookup1Id;
        private int iDigDocUserLookup2Id;
        /// <summary>
        /// Text fields start as empty strings, so a fresh item's setters compare against "" rather
        /// than null.
        /// </summary>
        private string sUserText1 = "";
        private string sUserText2 = "";
        private DateTime dtDateSent;
        private DateTime dtDocDate;
        /// <summary>
        /// New items start on the non-deductible tax schedule unless the id constructor copies the
        /// last selected schedule.
        /// </summary>
        private int iTaxScheduleId = ccElRecLineItem.NON_DEDUCTABLE_TAX_SCHEDULE_ID;
        /// <summary>
        /// Cached flag. The HasComments getter recomputes it from the grid's comment text on every
        /// read, and load uses the stored value to rebuild the grid comment marker.
        /// </summary>
        private bool bHasComments;

        #endregion

        /// <summary>
        /// Target document id for the next Clone. It is not written by GetObjectData, and Clone
        /// clears it after use, so each clone needs its own setNewDigDocIDForClone call.
        /// </summary>
        [NonSerialized()]
        private ccID	oNewDigDocIDForClone;

        #region Public property declarations...

        /// <summary>
        /// Every setter in this region follows one pattern: assign only when the new value differs,
        /// then call DirtyEvents.SendDirtyEventIfClean so the owning document is marked as having
        /// unsaved edits.
        /// </summary>
        public string DocTitle
        {
            get { return sDocTitle; }
            set
            {
                // string.Equals is ordinal and case-sensitive, so changing only letter case counts
                // as an edit. When the stored title is null, any assignment goes through,
                // including null.
                if ((sDocTitle == null) || (!sDocTitle.Equals(value)))
                {
                    sDocTitle = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ExpenseCategoryId
        {
            get { return iExpenseCategoryId; }
            set
            {
                // int.Equals compares values, so assigning the id already held raises no
                // notification. The same holds for the other integer lookup setters below.
                if (!iExpenseCategoryId.Equals(value))
                {
                    iExpenseCategoryId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int DigitalDocTypeId
        {
            get { return iDigitalDocTypeId; }
            set
            {
                if (!iDigitalDocTypeId.Equals(value))
                {
                    iDigitalDocTypeId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ActionTypeId
        {
            get { return iActionTypeId; }
            set
            {
                if (!iActionTypeId.Equals(value))
                {
                    iActionTypeId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ClientNameId
        {
            get { return iClientNameId; }
            set
            {
                if (!iClientNameId.Equals(value))
                {
                    iClientNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ProjectNameId
        {
            get { return iProjectNameId; }
            set
            {
                if (!iProjectNameId.Equals(value))
                {
                    iProjectNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int DigitalDocTopicId
        {
            get { return iDigitalDocTopicId; }
            set
            {
                if (!iDigitalDocTopicId.Equals(value))
                {
                    iDigitalDocTopicId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int AuthorId
        {
            get { return iAuthorId; }
            set
            {
                if (!iAuthorId.Equals(value))
                {
                    iAuthorId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public ccID ReceivedFromId
        {
            get { return oReceivedFromId; }
            set
            {
                // With a null stored id the condition is always true, so even assigning null over
                // null stores null and raises a dirty notification.
                if ((oReceivedFromId == null) || (!oReceivedFromId.Equals(value)))
                {
                    // If we're trying to set something that is an int 0, that
                    // is not really valid. People really want it to be null.
                    if ((value == null) || (value.IsInt() && value.ToInt() == 0))
                    {
                        // For example, with a stored id of 5, assigning a ccID holding int 0
                        // stores null and marks the item dirty. Getters therefore never hand out
                        // an int 0 id set through this property.
                        oReceivedFromId = null;
                    }
                    else
                    {
                        oReceivedFromId = value;
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public ccID SentToId
        {
            get { return oSentToId; }
            set
            {
                // Same normalization as ReceivedFromId: null and an int 0 are both stored as null.
                if ((oSentToId == null) || (!oSentToId.Equals(value)))
                {
                    // If we're trying to set something that is an int 0, that
                    // is not really valid. People really want it to be null.
                    if ((value == null) || (value.IsInt() && value.ToInt() == 0))
                    {
                        oSentToId = null;
                    }
                    else
                    {
                        oSentToId = value;
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// When the user rule AutoPopChecks is on, the id constructor seeds this and Billable from
        /// the rules Personal_DM and Billable_DM.
        /// </summary>
        public bool Personal
        {
            get { return bPersonal; }
            set
            {
                if (bPersonal != value)
                {
                    bPersonal = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool Billable
        {
            get { return bBillable; }
            set
            {
                if (bBillable != value)
                {
                    bBillable = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Exposed as object so data rows can receive DBNull.Value for an unset date. A real date
        /// comes back as its ToString() text in the current culture, not as a DateTime.
        /// </summary>
        public object UserDate1
        {
            get
            {
                // Whatever isDateADummy treats as a placeholder reads back as DBNull.Value, never
                // as text.
                if (ccGeneralUtil.isDateADummy(dtUserDate1))
                {
                    return DBNull.Value;
                }
                return dtUserDate1.ToString();
            }
            set
            {
                try
                {
                    // A trial conversion whose result is discarded. It only chooses between the
                    // fallback path and the compare-and-assign path.
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    // Unconvertible input, such as DBNull.Value or the text "abc", resets the date
                    // to DateTime.MinValue, which Convert.ToDateTime returns for a null string. It
                    // marks the item dirty even when the date already held that value.
                    dtUserDate1 = Convert.ToDateTime((string)null);
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }
                // A null value converts to DateTime.MinValue without throwing. It therefore lands
                // here and marks the item dirty only when the stored date differs.
                if (!dtUserDate1.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtUserDate1 = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtUserDate1 = Convert.ToDateTime((string)null);
                    }

                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool UserBool1
        {
            get { return bUserBool1; }
            set
            {
                if (bUserBool1 != value)
                {
                    bUserBool1 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool UserBool2
        {
            get { return bUserBool2; }
            set
            {
                if (bUserBool2 != value)
                {
                    bUserBool2 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int DigDocUserLookup1Id
        {
            get { return iDigDocUserLookup1Id; }
            set
            {
                if (!iDigDocUserLookup1Id.Equals(value))
                {
                    iDigDocUserLookup1Id = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int DigDocUserLookup2Id
        {
            get { return iDigDocUserLookup2Id; }
            set
            {
                if (!iDigDocUserLookup2Id.Equals(value))
                {
                    iDigDocUserLookup2Id = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string UserText1
        {
            get { return sUserText1; }
            set
            {
                if ((sUserText1 == null) || (!sUserText1.Equals(value)))
                {
                    sUserText1 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string UserText2
        {
            get { return sUserText2; }
            set
            {
                if ((sUserText2 == null) || (!sUserText2.Equals(value)))
                {
                    sUserText2 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Same contract as UserDate1: DBNull.Value for a placeholder date and text otherwise,
        /// while unconvertible input resets the field to DateTime.MinValue and marks the item
        /// dirty.
        /// </summary>
        public object DateSent
        {
            get
            {
                if (ccGeneralUtil.isDateADummy(dtDateSent))
                {
                    return DBNull.Value;
                }
                return dtDateSent.ToString();
            }
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtDateSent = Convert.ToDateTime((string)null);
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }
                if (!dtDateSent.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtDateSent = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtDateSent = Convert.ToDateTime((string)null);
                    }

                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Same read and write rules as UserDate1 and DateSent, applied to dtDocDate.
        /// </summary>
        public object DocDate
        {
            get
            {
                if (ccGeneralUtil.isDateADummy(dtDocDate))
                {
                    return DBNull.Value;
                }
                return dtDocDate.ToString();
            }
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtDocDate = Convert.ToDateTime((string)null);
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }
                if (!dtDocDate.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtDocDate = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtDocDate = Convert.ToDateTime((string)null);
                    }

                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// In the native file this travels as oTaxSchedule and sTaxSchedule, and it is read back
        /// with DeserializeTaxCategory rather than DeserializeListItem.
        /// </summary>
        public int TaxScheduleId
        {
            get { return iTaxScheduleId; }
            set
            {
                if (!iTaxScheduleId.Equals(value))
                {
                    iTaxScheduleId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool HasComments
        {
            get
            {
                // Loads the comment list, then asks the grid cell draw manager for this row's
                // concatenated comment text, keyed by the id that getGuidForCommentRetrieval
                // returns.
                this.getAllComments();
                string sTempComments = ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(this.getGuidForCommentRetrieval(false));
                // The getter writes the cached field directly, bypassing the setter, so a read
                // never raises a dirty notification. Any non-empty concatenated text counts as
                // having comments.
                bHasComments = (sTempComments.Length > 0);
                return bHasComments;
            }
            set
            {
                // An explicit assignment of a different value marks the item dirty. The getter's
                // refresh does not.
                if (bHasComments != value)
                {
                    bHasComments = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Read-only property
        /// </summary>
        public override DateTime DateCreated
        {
            get { return dtDateCreated; }
        }

        /// <summary>
        /// Read-Write property
        /// </summary>
        public override DateTime DateModified
        {
            get { return dtDateModified; }
            // Unlike the other setters, this one raises no dirty notification, so stamping the
            // modified time does not by itself mark the item as changed.
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtDateModified = Convert.ToDateTime((string)null);
                    return;
                }
                if (!dtDateModified.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtDateModified = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtDateModified = Convert.ToDateTime((string)null);
                    }
                }
            }
        }

        #endregion

        #region Constructors and Destructors...

        /// <summary>
        /// This constructor is used to create serializable
        /// objects, which are shared by all documents.
        /// </summary>
        //------------------------------------------------------
        protected ccDigitalDocLineItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Each lookup id starts at 0 before it is passed by ref to DeserializeListItem,
            // together with the object key and name key that GetObjectData writes for it.
            iExpenseCategoryId = 0;
            iDigitalDocTypeId = 0;
            iActionTypeId = 0;
            iClientNameId = 0;
            iProjectNameId = 0;
            iDigitalDocTopicId = 0;
            iAuthorId = 0;
            iDigDocUserLookup1Id = 0;
            iDigDocUserLookup2Id = 0;
            // The key pairs here must match those in GetObjectData exactly, because a renamed key
            // on either side breaks reading files the other side wrote.
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ExpenseCategory, info, "oCategory", "sCategoryName", ref iExpenseCategoryId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.DigitalDocType, info, "oDocType", "sDocTypeName", ref iDigitalDocTypeId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ActionType, info, "oActionType", "sActionTypeName", ref iActionTypeId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ClientName, info, "oClient", "sClientName", ref iClientNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ProjectName, info, "oProject", "sProjectName", ref iProjectNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.DigitalDocTopic, info, "oTopic", "sTopicName", ref iDigitalDocTopicId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.Author, info, "oAuthor", "sAuthorName", ref iAuthorId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.DigDocUserLookup1, info, "oDigDocUserLookup1", "sDigDocUserLookup1Name", ref iDigDocUserLookup1Id);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.DigDocUserLookup2, info, "oDigDocUserLookup2", "sDigDocUserLookup2Name", ref iDigDocUserLookup2Id);
            // The tax schedule uses its own helper but the same key pair that GetObjectData
            // writes.
            NativeFileFormatManager.DeserializeTaxCategory(info, "oTaxSchedule", "sTaxSchedule", ref iTaxScheduleId);

            // The as cast leaves the field null when the stored value is null.
            oReceivedFromId = info.GetValue("oReceivedFromId", typeof(ccID)) as ccID;
            oSentToId = info.GetValue("oSentToId", typeof(ccID)) as ccID;
            // A sender or recipient id that the local SentToId or ReceivedFromId list does not
            // contain is dropped to null, so the item never references an entry absent from the
            // current lists.
            if ((oSentToId != null) && (!ccObjectManager.getListManager().getList(enumObjectTypes.SentToId).Contains(oSentToId)))
            {
                oSentToId = null;
            }
            if ((oReceivedFromId != null) && (!ccObjectManager.getListManager().getList(enumObjectTypes.ReceivedFromId).Contains(oReceivedFromId)))
            {
                oReceivedFromId = null;
            }

            // The remaining fields are read by the exact names GetObjectData writes.
            // SerializationInfo's typed getters throw a SerializationException when a name is
            // absent.
            sDocTitle = info.GetString("sDocTitle");
            bPersonal = info.GetBoolean("bPersonal");
            bBillable = info.GetBoolean("bBillable");
            dtUserDate1 = info.GetDateTime("dtUserDate1");
            bUserBool1 = info.GetBoolean("bUserBool1");
            bUserBool2 = info.GetBoolean("bUserBool2");
            sUserText1 = info.GetString("sUserText1");
            sUserText2 = info.GetString("sUserText2");
            dtDateSent = info.GetDateTime("dtDateSent");
            bHasComments = info.GetBoolean("bHasComments");
            dtDocDate = info.GetDateTime("dtDocDate");
            // The timestamps from the stream replace the construction-time defaults from the field
            // initializers.
            dtDateCreated = info.GetDateTime("dtDateCreated");
            dtDateModified = info.GetDateTime("dtDateModified");
        }

        /// <summary>
        /// Dummy Line item constructor
        /// </summary>
        //--------------------------------------------------------------
        public ccDigitalDocLineItem()
            : base(null, enumObjectTypes.DigitalDocLineItem)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oId">ccID - If null, create a new record, if not null fetch from the database.</param>
        /// <param name="eObjectType">enumObjectTypes - The object type of this line item.</param>
        //------------------------------------------------------
        public ccDigitalDocLineItem(ccID oId, enumObjectTypes eObjectType)
            : base(oId, eObjectType)
        {
            // With AutoPopLastValue on, each lookup starts at the id last picked in that list. For
            // an existing record, load later overwrites all of these from the database, so the
            // prefill only lasts for new items.
            if (ccObjectManager.getUserRules().AutoPopLastValue)
            {
                // Find out what the user's last selections were for each list type
                ccID oLastExpenseCatID = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetLastItemSelectedID();
                ccID oLastDocTypeID = ccObjectManager.getListManager().getList(enumObjectTypes.DigitalDocTypeId).GetLastItemSelectedID();
	            ccID oLastActionTypeID = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetLastItemSelectedID();
	            ccID oLastClientNameID = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetLastItemSelectedID();
	            ccID oLastProjectNameID = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetLastItemSelectedID();
                ccID oLastDigitalDocTopic = ccObjectManager.getListManager().getList(enumObjectTypes.DigitalDocTopicId).GetLastItemSelectedID();
	            ccID oLastAuthorID = ccObjectManager.getListManager().getList(enumObjectTypes.AuthorId).GetLastItemSelectedID();
                ccID oLastDigDocUserLookup1ID = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup1Id).GetLastItemSelectedID();
                ccID oLastDigDocUserLookup2ID = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup2Id).GetLastItemSelectedID();
                ccID oLastTaxSchedule = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).GetLastItemSelectedID();
                // If the user has selected values as part of their current session then
                // there will be last values available. If not just leave the default 
                // dummy record selected.
	            if (oLastExpenseCatID != null)
	            {
		            // Fields are written directly rather than through the setters, so prefilling
		            // raises no dirty notifications.
		            iExpenseCategoryId = oLastExpenseCatID.ToInt();
	            }
                if (oLastDocTypeID != null)
                {
                    iDigitalDocTypeId = oLastDocTypeID.ToInt();
                }
                if (oLastActionTypeID != null)
                {
		            iActionTypeId = oLastActionTypeID.ToInt();
	            }
                if (oLastClientNameID != null)
                {
		            iClientNameId = oLastClientNameID.ToInt();
	            }
                if (oLastProjectNameID != null)
                {
		            iProjectNameId = oLastProjectNameID.ToInt();
	            }
                if (oLastDigitalDocTopic != null)
                {
                    iDigitalDocTopicId = oLastDigitalDocTopic.ToInt();
                }
                if (oLastAuthorID != null)
                {
                    iAuthorId = oLastAuthorID.ToInt();
                }
                if (oLastDigDocUserLookup1ID != null)
                {
                    iDigDocUserLookup1Id = oLastDigDocUserLookup1ID.ToInt();
                }
                if (oLastDigDocUserLookup2ID != null)
                {
                    iDigDocUserLookup2Id = oLastDigDocUserLookup2ID.ToInt();
                }
                if (oLastTaxSchedule != null)
                {
                    iTaxScheduleId = oLastTaxSchedule.ToInt();
                }
            }
            // Copies the user's default flags. As with the prefill above, load overwrites them
            // when an id is given.
            if (ccObjectManager.getUserRules().AutoPopChecks)
            {
                bUserBool1 = ccObjectManager.getUserRules().UnusedDocumentCheck1;
                bUserBool2 = ccObjectManager.getUserRules().UnusedDocumentCheck2;
                bPersonal = ccObjectManager.getUserRules().Personal_DM;
                bBillable = ccObjectManager.getUserRules().Billable_DM;
            }
            // A null id means a new record: keep the defaults and skip the database.
            if (oId == null)
            {
                return;
            }
            // Loads the saved row through the container object type, and the override below fills
            // every field from the returned array.
            this.load(enumObjectTypes.DigitalDocContainer);
        }

        #endregion

        /// <summary>
        /// Items that carry a user id and are not samples are reassigned to the current user. Items
        /// with a null user id and sample items keep the value they were read with.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(this);

            if ((UserID != null) && (!IsSample))
            {
                UserID = ccObjectManager.getCurrentUserID();
            }
        }

        /// <summary>
        /// Called during Serialization to get the serializable values of the ccDigitalDocLineItem object
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        //---------------------------------------------------------------------
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Base data is written first, mirroring the serialization constructor, which calls
			// base(info, context) before reading its own keys.
			base.GetObjectData(info, context);
	        // Each lookup is written as an object key plus a display-name key so the reading side
	        // can resolve it against its own lists. The id field is passed by ref to the list
	        // manager.
	        ccObjectManager.getListManager().GetObjectListValueForExport(info, "oCategory", ref iExpenseCategoryId, enumObjectTypes.ExpenseCategoryId, "sCategoryName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDocType", ref iDigitalDocTypeId, enumObjectTypes.DigitalDocTypeId, "sDocTypeName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oActionType", ref iActionTypeId, enumObjectTypes.ActionTypeId, "sActionTypeName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oClient", ref iClientNameId, enumObjectTypes.ClientNameId, "sClientName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oProject", ref iProjectNameId, enumObjectTypes.ProjectNameId, "sProjectName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oTopic", ref iDigitalDocTopicId, enumObjectTypes.DigitalDocTopicId, "sTopicName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oAuthor", ref iAuthorId, enumObjectTypes.AuthorId, "sAuthorName");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDigDocUserLookup1", ref iDigDocUserLookup1Id, enumObjectTypes.DigDocUserLookup1Id, "sDigDocUserLookup1Name");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDigDocUserLookup2", ref iDigDocUserLookup2Id, enumObjectTypes.DigDocUserLookup2Id, "sDigDocUserLookup2Name");
            ccObjectManager.getListManager().GetObjectListValueForExport(info, "oTaxSchedule", ref iTaxScheduleId, enumObjectTypes.TaxScheduleId, "sTaxSchedule");

            info.AddValue("sDocTitle", sDocTitle);
            // The ccIDs are written as objects and may be null. When reading, ids missing from the
            // local lists are dropped.
            info.AddValue("oReceivedFromId", oReceivedFromId);
            info.AddValue("oSentToId", oSentToId);
            info.AddValue("bPersonal", bPersonal);
            info.AddValue("bBillable", bBillable);
            // Dates are written as raw DateTime values, placeholder dates included, so they
            // round-trip unchanged.
            info.AddValue("dtUserDate1", dtUserDate1);
            info.AddValue("bUserBool1", bUserBool1);
            info.AddValue("bUserBool2", bUserBool2);
            info.AddValue("sUserText1", sUserText1);
            info.AddValue("sUserText2", sUserText2);
            info.AddValue("dtDateSent", dtDateSent);
            // This writes the cached flag, not a fresh read of HasComments.
            info.AddValue("bHasComments", bHasComments);
            info.AddValue("dtDocDate", dtDocDate);
            info.AddValue("dtDateCreated", dtDateCreated);
            info.AddValue("dtDateModified", dtDateModified);
        }

        /// <summary>
        /// populateVisualDisplay
        /// </summary>
        //--------------------------------------------------------------
        public void populateVisualDisplay()
        {
            // Pushes this item's property values into the base class's table data row so the
            // displayed row matches the object.
            IDataRow oDR = base.TableDataRow;
            oDR.populateDataRow(this);
        }

        /// <summary>
        /// setNewDigDocIDForClone
        /// </summary>
        /// <param name="oNewDigDocIDForClone">ccID - ID this line item is to be associated with after it is cloned</param>
        //--------------------------------------------------------------
        public void setNewDigDocIDForClone(ccID oNewDigDocIDForClone)
        {
            // Must be called before each Clone, because Clone throws when this is null and resets
            // it afterwards.
            this.oNewDigDocIDForClone = oNewDigDocIDForClone;
        }

        /// <summary>
        /// Return the data in the data cache
        /// </summary>
        //--------------------------------------------------------------
        public object[] getDataInDataCache()
        {
            // The array length and indices mirror the layout load reads: slots 3 to 25 hold the
            // same fields, while slots 0 to 2 and 26 to 29 stay null here. Dates go in as raw
            // DateTime fields, not as the object properties that return text or DBNull.
            object[] oDataInCache = new object[30];
            oDataInCache[3] = this.DocTitle;
            oDataInCache[4] = this.ExpenseCategoryId;
            oDataInCache[5] = this.DigitalDocTypeId;
            oDataInCache[6] = this.ActionTypeId;
            oDataInCache[7] = this.ClientNameId;
            oDataInCache[8] = this.ProjectNameId;
            oDataInCache[9] = this.DigitalDocTopicId;
            oDataInCache[10] = this.AuthorId;
            oDataInCache[11] = this.ReceivedFromId;
            oDataInCache[12] = this.SentToId;
            oDataInCache[13] = this.Personal;
            oDataInCache[14] = this.Billable;
            oDataInCache[15] = this.dtUserDate1;
            oDataInCache[16] = this.UserBool1;
            oDataInCache[17] = this.UserBool2;
            oDataInCache[18] = this.DigDocUserLookup1Id;
            oDataInCache[19] = this.DigDocUserLookup2Id;
            oDataInCache[20] = this.UserText1;
            oDataInCache[21] = this.UserText2;
            oDataInCache[22] = this.dtDateSent;
            oDataInCache[23] = this.dtDocDate;
            oDataInCache[24] = this.TaxScheduleId;
            // Reading HasComments loads the comments and refreshes the cached flag as a side
            // effect.
            oDataInCache[25] = this.HasComments;

            return oDataInCache;
        }

        /// <summary>
        /// HasComments and the clone path depend on this id to find the row's comment text in the
        /// grid cell draw manager.
        /// </summary>
        public override ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead)
        {
            // There is no such thing as Split Docs, therefore we always return 
            // the Pk ID of the line item.
            return this.ID;
        }

        /// <summary>
        /// Clone this line item - Must call setNewDigDocIDForClone first to set the ID the clone is to be associated with
        /// </summary>
        //--------------------------------------------------------------
        public override object Clone()
        {
            // Guards the required call order: setNewDigDocIDForClone, then Clone.
            if (oNewDigDocIDForClone == null)
            {
                throw new Exception("ccDigitalDocLineItem.Clone call error - You must call the ccDigitalDocLineItem.setNewDigDocIDForClone(ccID) method before you can clone this object!");
            }

            // The parameterless constructor applies no user-rule defaults, so every value on the
            // clone comes from this item.
            ccDigitalDocLineItem newClone = new ccDigitalDocLineItem();
            // The clone belongs to the target document, not to this item's document.
            newClone.DocumentID = oNewDigDocIDForClone;
            if (sDocTitle != null)
            {
                // Values are assigned through the public setters, so the clone raises its own
                // dirty notifications for each changed field.
                newClone.DocTitle = (string)this.sDocTitle.Clone();
            }
            newClone.ExpenseCategoryId = this.iExpenseCategoryId;
            newClone.DigitalDocTypeId = this.iDigitalDocTypeId;
            newClone.ActionTypeId = this.iActionTypeId;
            newClone.ClientNameId = this.iClientNameId;
            newClone.ProjectNameId = this.iProjectNameId;
            newClone.DigitalDocTopicId = this.iDigitalDocTopicId;
            newClone.AuthorId = this.iAuthorId;
            // ccIDs are rebuilt from their string form rather than shared. Null ids, and ids whose
            // text is empty, are not copied and stay null on the clone.
            if ((this.oReceivedFromId != null) && (this.oReceivedFromId.ToString().Length > 0))
            {
                newClone.ReceivedFromId = new ccID(this.oReceivedFromId.ToString());
            }
            if ((this.oSentToId != null) && (this.oSentToId.ToString().Length > 0))
            {
                newClone.SentToId = new ccID(this.oSentToId.ToString());
            }
            newClone.Personal = this.bPersonal;
            newClone.Billable = this.bBillable;
            // A DateTime passed into an object date setter converts without error, so the clone
            // keeps even placeholder dates.
            newClone.UserDate1 = this.dtUserDate1;
            newClone.UserBool1 = this.bUserBool1;
            newClone.UserBool2 = this.bUserBool2;
            newClone.DigDocUserLookup1Id = this.iDigDocUserLookup1Id;
            newClone.DigDocUserLookup2Id = this.iDigDocUserLookup2Id;
            if (sUserText1 != null)
            {
                newClone.UserText1 = (string)this.sUserText1.Clone();
            }
            if (sUserText2 != null)
            {
                newClone.UserText2 = (string)this.sUserText2.Clone();
            }
            newClone.DateSent = this.dtDateSent;
            newClone.DocDate = this.dtDocDate;
            newClone.TaxScheduleId = this.iTaxScheduleId;
            // Copies the cached flag. Reading HasComments on the clone later recomputes it from
            // the grid.
            newClone.HasComments = this.bHasComments;

            ArrayList oNewCommentList = new ArrayList();
			this.getAllComments();	// Make sure comments are loaded before looping through them
            // The comment count is read once before the loop starts.
            for (int i = CommentList.Count, j = 0; j < i; j++)
            {
                acComment oComment = (acComment)CommentList[j];
                // Empty comments and comments marked deleted are not carried over.
                if (!oComment.isEmpty() &&
                    !oComment.IsDeleted)
                {
                    acComment oCommentClone = (acComment)oComment.Clone();
                    // Subscribed before the forced dirty event below, so that event can reach the
                    // new line item's dirty handling.
                    oCommentClone.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(newClone.DirtyBitSet);
                    // Each comment copy is re-pointed at the target id given to
                    // setNewDigDocIDForClone.
                    oCommentClone.LineItemID = oNewDigDocIDForClone;
                    oCommentClone.DirtyEvents.forceDirtyBitSetEvent(this);
                    oNewCommentList.Add(oCommentClone);
                    // Registers the comment's descriptor under the target id with the grid cell
                    // draw manager, which HasComments queries.
                    ccObjectManager.GridCellDrawManager.AddCell(oNewDigDocIDForClone, oCommentClone.DescriptorID);
                }
            }
            newClone.CommentList = oNewCommentList;
            // Cleared so that a second Clone without a fresh setNewDigDocIDForClone call throws.
            this.oNewDigDocIDForClone = null;
            return newClone;
        }

        /// <summary>
        /// Returns this line item unchanged.
        /// </summary>
        //--------------------------------------------------------------
        public override acLineItem Clear()
        {
            return this;
        }

        /// <summary>
        /// Returns this line item unchanged.
        /// </summary>
        /// <param name="oSourceLineItem"></param>
        //--------------------------------------------------------------
        public override acLineItem Merge(acLineItem oSourceLineItem)
        {
            // oSourceLineItem is not read, and no fields change.
            return this;
        }

        /// <summary>
        /// commentCallBack
        /// </summary>
        /// <param name="oFocusMePlease"></param>
        //--------------------------------------------------------------
        public override void commentCallBack(gui.events.ccHasFocus oFocusMePlease)
        {
            // Other event types are ignored. A comment callback refreshes the display row.
            if (oFocusMePlease.EventType == gui.events.enumEventType.CommentCallBack)
            {
                this.populateVisualDisplay();
            }
        }

        /// <summary>
        /// Load
        /// </summary>
        //--------------------------------------------------------------
        protected override ArrayList load(enumObjectTypes objectType)
        {
            // Only the first checked-out entry is read. It is an object array in the same column
            // order that getDataInDataCache produces.
            ArrayList checkoutList = base.load(objectType);
            object[] oData = (object[])checkoutList[0];
            // ccSanitize converts the string and date columns. Ints and bools are unboxed
            // directly, so a DBNull or a wrong type in those slots throws InvalidCastException.
            sDocTitle = ccSanitize.getString(oData[3]);
            iExpenseCategoryId = (int)oData[4];
            iDigitalDocTypeId = (int)oData[5];
            iActionTypeId = (int)oData[6];
            iClientNameId = (int)oData[7];
            iProjectNameId = (int)oData[8];
            iDigitalDocTopicId = (int)oData[9];
            iAuthorId = (int)oData[10];
            // A null sender or recipient column leaves the field as it was. Otherwise a new ccID
            // is built from the column's text.
            if (oData[11] != null)
            {
                oReceivedFromId = new ccID(oData[11].ToString());
            }
            if (oData[12] != null)
            {
                oSentToId = new ccID(oData[12].ToString());
            }
            bPersonal = (bool)oData[13];
            bBillable = (bool)oData[14];
            dtUserDate1 = ccSanitize.getDateTime(oData[15]);
            bUserBool1 = (bool)oData[16];
            bUserBool2 = (bool)oData[17];
            iDigDocUserLookup1Id = (int)oData[18];
            iDigDocUserLookup2Id = (int)oData[19];
            sUserText1 = ccSanitize.getString(oData[20]);
            sUserText2 = ccSanitize.getString(oData[21]);
            dtDateSent = ccSanitize.getDateTime(oData[22]);
            dtDocDate = ccSanitize.getDateTime(oData[23]);
            iTaxScheduleId = (int)oData[24];
            bHasComments = (bool)oData[25];
            // Slots 26 to 28 hold created, modified and the deleted flag. The deleted flag is set
            // through the base property.
            this.Deleted = (bool)oData[28];
            dtDateCreated = (DateTime)oData[26];
            dtDateModified = (DateTime)oData[27];
            // The grid comment marker is rebuilt from the stored flag alone, without loading
            // comments: a fixed marker string when the row has comments, an empty string
            // otherwise.
            string sCommentIndicatorInfo = "";
            if (bHasComments)
            {
                sCommentIndicatorInfo = "10|";
            }
            ReloadGridCommentMarkers(sCommentIndicatorInfo);

            // The checked-out list is returned to the caller as base.load produced it.
            return checkoutList;
        }

        public override void save()
        {
            // Saving is handed to the base class with an empty list.
            base.Save(new ArrayList());
        }
    }
}
