/*
 * Keeps one free-text comment attached to a line item. The text is loaded from its comment data
 * store by line item ID and saved back as one row only when the dirty bit is set. The setter sends
 * a dirty event only on an actual change, while load and clear assign the field directly, clear
 * then sending one event. Binary serialization carries the text under a single key on top of the
 * base data. ResetMyControl reuses a ccDigitalDocContainerPanel already in the shared comment
 * panel or creates one.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using com.elmeren.database.utilities;
using com.elmeren.io.datasource.comments;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.state;
using com.elmeren.gui.events;
using com.elmeren.utilities;
using System.Data;

namespace com.elmeren.documents.lineitem.comment
{
    [Serializable]
    internal class ccDigitalDocContainerComment : acComment
    {
        /// <summary>
        /// Null only until the public constructor, load, clear or deserialization assigns it.
        /// </summary>
        private String _sDigitalDocContainerComment;
        /// <summary>
        /// Defaults to true. The deserialization constructor forces false, and the public
        /// constructor takes the value from the caller.
        /// </summary>
        private readonly bool _bIAmADummy = true;

        /// <summary>
        /// Reads the key written by GetObjectData, so both must use the same name.
        /// </summary>
        protected ccDigitalDocContainerComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _sDigitalDocContainerComment = info.GetString("sDigitalDocContainerComment");
            _bIAmADummy = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLineItemID"></param>
        public ccDigitalDocContainerComment(ccID oLineItemID, bool bIAmADummy)
            : base(oLineItemID, enumObjectTypes.DigitalDocContainerComment)
        {
            _bIAmADummy = bIAmADummy;

            LineItemID = oLineItemID;
            // The store must be assigned before load, which queries it.
            _commentDataStore = ccCommentDataStoreFactory.GetDataStore(enumObjectTypes.DigitalDocContainerComment);
            // Only load sets DescriptorID in this class, so a null ID leaves the descriptor
            // untouched and the text empty.
            if (oLineItemID != null)
            {
                load();
            }
            else
            {
                _sDigitalDocContainerComment = "";
            }
        }


        /// <summary>
        /// Attributes
        /// </summary>
        /// 
        public String DigitalDocContainerComment
        {
            get { return _sDigitalDocContainerComment; }
            set
            {
                // A null field always counts as a change. Otherwise ordinal String.Equals decides
                // whether a dirty event is sent.
                if ((_sDigitalDocContainerComment == null) || !_sDigitalDocContainerComment.Equals(value))
                {
                    _sDigitalDocContainerComment = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool IAmADummy
        {
            get { return _bIAmADummy; }
        }

        /// <summary>
        /// Interface:  IComment & ICloneable
        /// </summary>
        public override Object Clone()
        {
            // A null line item ID becomes ccID.Empty, which is non-null, so the constructor still
            // calls load before the copied text overwrites the result. The clone then gets a
            // comment ID newly built from the object type.
            var toReturn = new ccDigitalDocContainerComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty, IAmADummy);
            toReturn.CommentID = new ccID(enumObjectTypes.DigitalDocContainerComment);

            if (_sDigitalDocContainerComment != null)
            {
                // The setter sends a dirty event on the clone if the copied text differs from what
                // load left.
                toReturn.DigitalDocContainerComment = (String)_sDigitalDocContainerComment.Clone();
            }

            // With MakeDirtyWhenCloned set, a dirty event is sent on the clone whether or not the
            // text changed.
            if (MakeDirtyWhenCloned)
            {
                toReturn.DirtyEvents.SendDirtyEventIfClean(this);
            }

            return toReturn;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Key name must match the deserialization constructor.
            info.AddValue("sDigitalDocContainerComment", _sDigitalDocContainerComment);
        }

        public override String getWhoIAm()
        {
            return lookupCommentName(ObjectType);
        }

        protected override void load()
        {
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            // Slot 1 of the blank row holds the line item ID as the lookup criterion, and only the
            // first returned row is used.
            oWhereCriteria[1] = _oLineItemID;
            var oResults = _commentDataStore.Get(oWhereCriteria);
            if (oResults != null)
            {
                var oResultSet = oResults[0] as Object[];
                if (oResultSet != null)
                {
                    // Records the row width in _iColumnCount and sanitizes the text column before
                    // storing it.
                    _iColumnCount = oResultSet.Length;
                    CommentID = new ccID(oResultSet[(int)enumDigitalDocContainerComment_TableColumns.CommentID].ToString());
                    LineItemID = new ccID(oResultSet[(int)enumDigitalDocContainerComment_TableColumns.LineItemID].ToString());
                    _sDigitalDocContainerComment = ccSanitize.getString(oResultSet[(int)enumDigitalDocContainerComment_TableColumns.DigitalDocContainerComment]);
                }
            }
            else
            {
                // No result: a new comment ID is built and the text starts empty, without a dirty
                // event.
                CommentID = new ccID(enumObjectTypes.DigitalDocContainerComment);
                _sDigitalDocContainerComment = "";
            }
            // Runs after both branches, so every load ends with descriptor ID 10. This includes a
            // load that found a row and one whose first row was not an object array.
            DescriptorID = 10;
        }

        public override void save()
        {
            // Writes only when dirty; the row holds the comment ID, the line item ID and the text
            // in their enum columns.
            if (DirtyEvents.getDirtyBitStatus())
            {
                var records = _commentDataStore.GetBlankDataArray();
                records[(int)enumDigitalDocContainerComment_TableColumns.CommentID] = CommentID;
                records[(int)enumDigitalDocContainerComment_TableColumns.LineItemID] = LineItemID;
                records[(int)enumDigitalDocContainerComment_TableColumns.DigitalDocContainerComment] = DigitalDocContainerComment;
                _commentDataStore.Save(records);
            }
        }

        public override void clear()
        {
            // Bypasses the setter, then sends one dirty event even if the text was already empty.
            _sDigitalDocContainerComment = "";
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public override bool isEmpty()
        {
            // Whitespace-only text such as "  " counts as empty.
            if (_sDigitalDocContainerComment.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(acComment oComment)
        {
            if (oComment is ccDigitalDocContainerComment)
            {
                var oEntity = (ccDigitalDocContainerComment)oComment;
                // Needs the same concrete type, equal base data and an ordinal, case-sensitive
                // match of the text.
                if (base.Equals(oComment) &&
                    _sDigitalDocContainerComment.Equals(oEntity.DigitalDocContainerComment))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Interface:  Subject/Observer
        /// </summary>
        /// <param name="oHasFocus"></param>
        /// <returns></returns>
        public override bool isThisMe(ccHasFocus oHasFocus)
        {
            // Matches when the focused row ID equals this comment's line item ID.
            if (oHasFocus.getRowId().Equals(LineItemID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Interface Removable
        /// </summary>
        /// <param name="bHardDelete"></param>
        /// <returns></returns>
        public override Object delete(bool bHardDelete)
        {
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            // Slot 0 carries the comment ID as the delete criterion, and the comment itself is
            // returned.
            oWhereCriteria[0] = CommentID;
            _commentDataStore.Delete(oWhereCriteria, bHardDelete);

            return this;
        }

        public override void ResetMyControl()
        {
            // An existing ccDigitalDocContainerPanel in the shared panel's first slot is reused
            // rather than replaced.
            if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
            {
                MyControl = _oCurrentCommentPanel.Controls[0] as ccDigitalDocContainerPanel;
            }
            else
            {
                MyControl = new ccDigitalDocContainerPanel();
            }
        }

        private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
        {
            // Controls[0] is read only after the panel is known to exist and to hold at least one
            // control.
            return (_oCurrentCommentPanel != null &&
                    _oCurrentCommentPanel.Controls.Count > 0 &&
                    _oCurrentCommentPanel.Controls[0] as ccDigitalDocContainerPanel != null);

        }

        public override string ToString()
        {
            // Returns the raw text with no label, or an empty string when the field is null.
            if (_sDigitalDocContainerComment != null)
            {
                return _sDigitalDocContainerComment;
            }
            return string.Empty;
        }

        public override String getCommentLabel()
        {
            // A fixed label, distinct from the plain "Comment: " used by ccDigitalDocComment.
            return "Folder Comment: ";
        }
    }
}
