/*
 * Implements every acComment member shown here as a no-op or a fixed value. Loading, saving,
 * clearing and control reset do nothing, and the text members return empty strings. The only
 * constructor shown is the protected deserialization one, which passes everything to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using com.elmeren.database;
using com.elmeren.database.utilities;
using com.elmeren.io.datasource.comments;
using com.elmeren.utilities;
using com.elmeren.state;
using com.elmeren.gui.events;


namespace com.elmeren.documents.lineitem.comment
{
    [Serializable]
    internal class ccExpenseReportApprovalComment : acComment
    {
        protected ccExpenseReportApprovalComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override Object Clone()
        {
            // Returns the same instance rather than a copy, so changes made through the result
            // reach the original.
            return this;
        }

        public override void clear()
        {
        }

        public override bool isEmpty()
        {
            // Never reports empty.
            return false;
        }

        public override String getWhoIAm()
        {
            return string.Empty;
        }

        protected override void load()
        {
        }

        public override void save()
        {
        }

        public override Object delete(bool bHardDelete)
        {
            return this;
        }

        public override bool Equals(acComment oComment)
        {
            // Always false, even when compared with itself.
            return false;
        }

        public override void ResetMyControl()
        {
        }

        public override String ToString()
        {
            return string.Empty;
        }

        public override string SearchIndex
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Empty override; the eObjectType argument is ignored.
        /// </summary>
        protected override void GetDataStore(enumObjectTypes eObjectType)
        {

        }

        public override enumObjectTypes ObjectType
        {
            // Always reports NOTHING; the setter discards whatever is assigned.
            get { return enumObjectTypes.NOTHING; }
            set { }
        }
    }
}
