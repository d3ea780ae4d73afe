/*
 * Holds a free-text comment for one contact field, keyed by both the line item id and the field's
 * descriptor id, so one line item can carry a separate comment per field. The main constructor
 * takes its data store from ccCommentDataStoreFactory and loads at once when it has a line item id
 * and a positive descriptor id. The Other setter raises the dirty event only on change, and save()
 * writes a four-column row only when the dirty bit is set; load() reads the same layout.
 * ResetMyControl supplies a ccContactCommentPanel and subscribes a newly built one to the contact
 * manager screen.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using MiraTro.Components.IO;
using com.elmeren.io.datasource;
using com.elmeren.io.datasource.comments;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.database.utilities;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using MiraTro.Components.Utilities;


namespace com.elmeren.documents.lineitem.comment
{
    [Serializable]
    internal class ccContactComment : acComment
    {
        /// <summary>
        /// Decides what load() does when no row is found: true assigns a new comment id and empty
        /// text, false leaves the fields as they were.
        /// </summary>
        private readonly bool _bLoadIfNull = true;
        /// <summary>
        /// Starts empty rather than null, so a new comment reports isEmpty() true and can be
        /// compared before anything is loaded.
        /// </summary>
        private string _sOther = "";

        #region serialization

        /// <summary>
        /// This constructor is used for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ccContactComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the same key that GetObjectData writes.
            _sOther = info.GetString("sOther");
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public ccContactComment(enumObjectTypes objectTypes)
            : base(null, objectTypes)
        {
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public ccContactComment(ccID oLineItemID, short iDescriptorId)
            : this(oLineItemID, iDescriptorId, true)
        {
        }

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="oLineItemID">primary key of the line item object</param>
        /// <param name="bLoadIfNull">load the line item if we don't find one in the database.</param>
        public ccContactComment(ccID oLineItemID, short iDescriptorId, bool bLoadIfNull)
            : base(oLineItemID, enumObjectTypes.ContactComment)
        {
            _bLoadIfNull = bLoadIfNull;
            // DescriptorID must be set before load(), which uses it as part of the lookup.
            DescriptorID = iDescriptorId;
            LineItemID = oLineItemID;
            // The data store is assigned here, before load() needs it.
            _commentDataStore = ccCommentDataStoreFactory.GetDataStore(enumObjectTypes.ContactComment);

            // Without a line item id, or with a descriptor id of 0 or less, nothing is read from
            // the store.
            if ((oLineItemID != null) && iDescriptorId > 0)
            {
                load();
            }
        }

        public string Other
        {
            get { return _sOther; }
            set
            {
                // Null current text always counts as a change; otherwise ordinal string equality
                // decides.
                if (_sOther == null || !_sOther.Equals(value))
                {
                    _sOther = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        #region clone

        /// <summary>
        /// concrete cloning implementation 
        /// </summary>
        public override Object Clone()
        {
            // The two-argument constructor passes loadIfNull true, so building the clone loads any
            // stored comment for this line item and descriptor before its fields are overwritten.
            // LineItemID must be non-null for ToString to be called on it.
            var oCommentClone = new ccContactComment(new ccID(LineItemID.ToString()), DescriptorID);
            // The clone then gets a newly built comment id instead of the loaded one or this
            // comment's.
            oCommentClone.CommentID = new ccID(enumObjectTypes.ContactComment);
            // String.Equals with null is true only when _sOther is null, so null text is not
            // copied and the clone keeps whatever load gave it.
            if (!String.Equals(_sOther, null))
            {
                oCommentClone.Other = (String) _sOther.Clone();
            }
            // MakeDirtyWhenCloned forces the clone dirty, passing this original to the event.
            if (MakeDirtyWhenCloned)
            {
                oCommentClone.DirtyEvents.SendDirtyEventIfClean(this);
            }
            return oCommentClone;
        }

        /// <summary>
        /// used during serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sOther", _sOther);
        }

        #endregion
        #endregion serialization

        public override void WriteCommentDataToXml(CustomXmlWriter writer)
        {
            // The descriptor id is written along with the text because it forms part of this
            // comment's key.
            writer.WriteElement(enumContactComment_TableColumns.DescriptorID.ToString(),
                                DescriptorID);
            writer.WriteElement(enumContactComment_TableColumns.Other.ToString(),
                                Other);
        }
        public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
        {
            reader.SetupRead<short>(enumContactComment_TableColumns.DescriptorID.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     // The text is parsed as a short; a value outside the short
                                     // range throws an OverflowException.
                                     DescriptorID = Int16.Parse(v.ToString());
                                 });
            reader.SetupRead<string>(enumContactComment_TableColumns.Other.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     Other = (string)v;
                                 });
        }

        /// <summary>
        /// when asked to identify myself, simply return the value of my object type.
        /// </summary>
        /// <returns></returns>
        public override string getWhoIAm()
        {
            return lookupCommentName(ObjectType);
        }

        /// <summary>
        /// a contact comment belongs to the field with the same descriptor id.
        /// </summary>
        /// <param name="oHasFocus"></param>
        /// <returns></returns>
        public override bool isThisMe(ccHasFocus oHasFocus)
        {
            // Matching uses the descriptor id alone; the line item is not compared.
            if (oHasFocus.DescriptorID == DescriptorID)
            {
                return true;
            }
            return false;
        }

        #region database methods

        /// <summary>
        /// concrete deleting implementation
        /// </summary>
        /// <param name="bHardDelete"></param>
        /// <returns></returns>
        public override object delete(bool bHardDelete)
        {
            object[] myArray = _commentDataStore.GetBlankDataArray();
            // Deletion is keyed by comment id only. bHardDelete is passed through, and this same
            // instance is returned.
            myArray[0] = CommentID;
            _commentDataStore.Delete(myArray, bHardDelete);
            return this;

        }

        /// <summary>
        ///  concrete saving implementation 
        /// </summary>
        public override void save()
        {
            if (DirtyEvents.getDirtyBitStatus())
            {
                object[] myArray = _commentDataStore.GetBlankDataArray();
                // Row layout is 0 comment id, 1 line item id, 2 descriptor id, 3 text, the same
                // positions load() reads.
                myArray[0] = CommentID;
                myArray[1] = LineItemID;
                myArray[2] = DescriptorID;
                myArray[3] = _sOther;
                _commentDataStore.Save(myArray);
            }
        }

        /// <summary>
        /// load data from the database.
        /// </summary>
        protected override void load()
        {
            //get an empty array so we can set the line item id.
            object[] myArray = _commentDataStore.GetBlankDataArray();
            // Both the line item id and the descriptor id go into the query, which selects the
            // comment for this one field; only the first returned row is used.
            myArray[1] = _oLineItemID;
            myArray[2] = DescriptorID;
            ArrayList alRows = _commentDataStore.Get(myArray);
            if (alRows != null)
            {
                var aRow = alRows[0] as object[];
                //make sure it's valid.
                if (aRow != null)
                {
                    _iColumnCount = aRow.Length;
                    CommentID = new ccID(aRow[0].ToString());
                    LineItemID = new ccID(aRow[1].ToString());
                    // The cast is an unboxing, so the store must return this column as a boxed
                    // short.
                    DescriptorID = (short)aRow[2];
                    _sOther = ccSanitize.getString(aRow[3]);
                }


            }
            else
            {
                if (_bLoadIfNull)
                {
                    CommentID = new ccID(enumObjectTypes.ContactComment);
                    _sOther = "";
                }
            }
        }

        #endregion database methods

        public override void clear()
        {
            // Resets the text and raises the dirty event even when it was already empty.
            _sOther = "";
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public override bool isEmpty()
        {
            // Whitespace-only text such as "  " counts as empty.
            if (_sOther.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(acComment oComment)
        {
            if (oComment is ccContactComment)
            {

                var myComment = oComment as ccContactComment;
                // Beyond base.Equals, only the text is compared.
                if (base.Equals(oComment) &&
                    _sOther.Equals(myComment.Other)
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method will determine which is the correct control to show for this object.  
        /// </summary>
        public override void ResetMyControl()
        {
            // Reuses a contact panel that is already the first control of the shared comment
            // panel.
            if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
            {
                MyControl = _oCurrentCommentPanel.Controls[0] as ccContactCommentPanel;
            }
            else
            {
                var oContactControl = new ccContactCommentPanel();
                // Only a newly built panel is subscribed to the contact manager screen's change
                // handler; a reused one is taken as it is.
                oContactControl.CommentsChangedEvent += ((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).ContactCommentPanel_CommentsChangedEvent;
                MyControl = oContactControl;
            }
        }

        private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
        {
            return (_oCurrentCommentPanel != null) &&
                   (_oCurrentCommentPanel.Controls.Count > 0) &&
                   _oCurrentCommentPanel.Controls[0] is ccContactCommentPanel;
        }

        public override string ToString()
        {
            // The text alone is the display string, and it is null if Other was set to null.
            return _sOther;
        }
    }
}
