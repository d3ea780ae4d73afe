/*
 * Keeps one free-text comment for a line item under a specific descriptor ID. It loads the text
 * from the comment data store by both line item and descriptor, and saves it back as one row only
 * when the dirty bit is set. The setter sends a dirty event only when the text changes, and clear
 * always sends one. Focus matching compares descriptor IDs rather than row IDs. ResetMyControl
 * reuses a ccExpenseReportPanel already in the shared comment panel or creates one.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using com.elmeren.database.utilities;
using com.elmeren.io.datasource.comments;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.utilities;
using com.elmeren.state;
using com.elmeren.gui.events;
using System.Data;


namespace com.elmeren.documents.lineitem.comment
{
    [Serializable]
    internal class ccExpenseReportComment : acComment
    {
        private String _sExpenseReportComment;
        /// <summary>
        /// Defaults to true. The deserialization constructor forces false, and the public
        /// constructor takes the value from the caller.
        /// </summary>
        private readonly bool _bIAmADummy = true;

        /// <summary>
        /// Reads the key written by GetObjectData, and a deserialized comment is never a dummy.
        /// </summary>
        protected ccExpenseReportComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _sExpenseReportComment = info.GetString("sExpenseReportComment");
            _bIAmADummy = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLineItemID"></param>
        public ccExpenseReportComment(ccID oLineItemID, short iDescriptorID, bool bIAmADummy)
            : base(oLineItemID, enumObjectTypes.ExpenseReportComment)
        {
            _bIAmADummy = bIAmADummy;
            // The descriptor is set before load so that load can use it as a criterion.
            DescriptorID = iDescriptorID;
            LineItemID = oLineItemID;

            // The store must be assigned before load queries it.
            _commentDataStore = ccCommentDataStoreFactory.GetDataStore(enumObjectTypes.ExpenseReportComment);
            // Loads only with a non-null line item ID and a positive descriptor. A null ID, or a
            // descriptor of 0 or below, starts with empty text and no store lookup.
            if (oLineItemID != null && iDescriptorID > 0)
            {
                load();
            }
            else
            {
                _sExpenseReportComment = "";
            }
        }


        /// <summary>
        /// Attributes
        /// </summary>
        /// 
        public String ExpenseReportComment
        {
            get { return _sExpenseReportComment; }
            set
            {
                // A null field always counts as a change. Otherwise ordinal String.Equals decides
                // whether a dirty event is sent.
                if ((_sExpenseReportComment == null) || !_sExpenseReportComment.Equals(value))
                {
                    _sExpenseReportComment = value;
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
            // A null LineItemID is carried over to the clone as null.
            var toReturn = new ccExpenseReportComment(LineItemID == null ? null : new ccID(LineItemID.ToString()), DescriptorID, IAmADummy);
            // The clone gets a comment ID newly built from the object type, replacing any ID that
            // load read for the same line item and descriptor.
            toReturn.CommentID = new ccID(enumObjectTypes.ExpenseReportComment);

            if (_sExpenseReportComment != null)
            {
                // Assigned through the setter, so a dirty event is sent on the clone when the text
                // differs from what load left.
                toReturn.ExpenseReportComment = (String)_sExpenseReportComment.Clone();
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
            info.AddValue("sExpenseReportComment", _sExpenseReportComment);
        }

        public override String getWhoIAm()
        {
            return lookupCommentName(ObjectType);
        }

        protected override void load()
        {
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            // Slots 1 and 3 of the blank row carry the line item ID and the descriptor ID as the
            // two lookup criteria.
            oWhereCriteria[1] = _oLineItemID;
            oWhereCriteria[3] = DescriptorID;
            var oResults = _commentDataStore.Get(oWhereCriteria);

            if (oResults != null)
            {
                // Only the first returned row is read. If it is not an object array, the text
                // keeps its earlier value.
                var oResultSet = oResults[0] as Object[];
                if (oResultSet != null)
                {
                    _iColumnCount = oResultSet.Length;
                    CommentID = new ccID(oResultSet[(int)enumExpenseReportComment_TableColumns.CommentID].ToString());
                    LineItemID = new ccID(oResultSet[(int)enumExpenseReportComment_TableColumns.LineItemID].ToString());
                    // The unboxing cast needs the column value to be a boxed short; any other
                    // boxed numeric type throws InvalidCastException.
                    DescriptorID = (short)oResultSet[(int)enumExpenseReportComment_TableColumns.DescriptorID];
                    _sExpenseReportComment = ccSanitize.getString(oResultSet[(int)enumExpenseReportComment_TableColumns.ExpenseReportComment]);
                }
            }
            else
            {
                // No result: a new comment ID is built and the text starts empty, without a dirty
                // event.
                CommentID = new ccID(enumObjectTypes.ExpenseReportComment);
                _sExpenseReportComment = "";
            }
        }

        public override void save()
        {
            // Writes only when dirty. The descriptor is stored alongside the text so that a later
            // load with the same pair finds this row.
            if (DirtyEvents.getDirtyBitStatus())
            {
                var records = _commentDataStore.GetBlankDataArray();
                records[(int)enumExpenseReportComment_TableColumns.CommentID] = CommentID;
                records[(int)enumExpenseReportComment_TableColumns.LineItemID] = LineItemID;
                records[(int)enumExpenseReportComment_TableColumns.DescriptorID] = DescriptorID;
                records[(int)enumExpenseReportComment_TableColumns.ExpenseReportComment] = ExpenseReportComment;

                _commentDataStore.Save(records);
            }
        }

        public override void clear()
        {
            // Bypasses the setter, then sends one dirty event even if the text was already empty.
            _sExpenseReportComment = "";
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public override bool isEmpty()
        {
            // Whitespace-only text counts as empty.
            if (_sExpenseReportComment.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(acComment oComment)
        {
            if (oComment is ccExpenseReportComment)
            {
                var oEntity = (ccExpenseReportComment)oComment;
                // Needs the same concrete type, equal base data and an ordinal, case-sensitive
                // match of the text.
                if (base.Equals(oComment) &&
                    _sExpenseReportComment.Equals(oEntity.ExpenseReportComment))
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
            // A comment matches the focus by descriptor ID alone; the line item ID is not
            // compared.
            if (oHasFocus.DescriptorID == DescriptorID)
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
            // An existing ccExpenseReportPanel in the shared panel's first slot is reused rather
            // than replaced.
            if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
            {
                MyControl = _oCurrentCommentPanel.Controls[0] as ccExpenseReportPanel;
            }
            else
            {
                MyControl = new ccExpenseReportPanel();
            }
        }

        private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
        {
            // Controls[0] is read only after the panel is known to exist and to hold at least one
            // control.
            return (_oCurrentCommentPanel != null &&
                    _oCurrentCommentPanel.Controls.Count > 0 &&
                    _oCurrentCommentPanel.Controls[0] as ccExpenseReportPanel != null);

        }

        public override string ToString()
        {
            // Returns the raw text with no label added.
            return _sExpenseReportComment;
        }
    }
}
