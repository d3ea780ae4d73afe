/*
 * Keeps the notes, address and attendees text of one line item's comment. It fills them from a
 * comment data store looked up by line item ID and writes them back as one row only when the dirty
 * bit is set. The three property setters raise a dirty event only when a value changes, while load
 * and clear assign the fields directly. The same three values also travel through binary
 * serialization and XML, under key names that each write path and its matching read path must
 * share. ResetMyControl supplies the ccDigitalDocPanel that edits the comment, reusing the one
 * already shown when there is one.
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
using MiraTro.Components.IO;
using System.Data;

namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Serialized through GetObjectData and the protected constructor, which write and read the
    /// same three keys on top of the base data.
    /// </summary>
    [Serializable]
    internal class ccDigitalDocComment : acComment
    {
        /// <summary>
        /// The three text fields stay null when only the enumObjectTypes constructors run; the line
        /// item constructor, load and clear set them to strings.
        /// </summary>
        private String _sAddress;
        private String _sAttendees;
        private String _sNotes;
        /// <summary>
        /// Defaults to true. The deserialization constructor forces it to false, and the
        /// two-argument constructors take it from the caller.
        /// </summary>
        private readonly bool _iAmADummy = true;

        /// <summary>
        /// Restores the fields from the keys written by GetObjectData, so renaming a key on one
        /// side breaks the other. A deserialized comment is never a dummy.
        /// </summary>
        protected ccDigitalDocComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _sNotes = info.GetString("sNotes");
            _sAddress = info.GetString("sAddress");
            _sAttendees = info.GetString("sAttendees");
            _iAmADummy = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ccDigitalDocComment(enumObjectTypes objectTypes)
            : base(null, objectTypes)
        {
        }

        /// <summary>
        /// Chains to the single-argument constructor, so this class assigns no data store and loads
        /// nothing; the text fields stay null and only the dummy flag is set.
        /// </summary>
        public ccDigitalDocComment(enumObjectTypes objectTypes, bool iAmADummy)
            : this(objectTypes)
        {
            _iAmADummy = iAmADummy;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLineItemID"></param>
        public ccDigitalDocComment(ccID oLineItemID, bool bIAmADummy)
            : base(oLineItemID, enumObjectTypes.DigitalDocComment)
        {
            _iAmADummy = bIAmADummy;

            LineItemID = oLineItemID;
            // Every comment built through this constructor gets descriptor ID 10.
            DescriptorID = 10;

            // The store must be assigned before load runs, because load takes its blank row and
            // its query from _commentDataStore.
            _commentDataStore = ccCommentDataStoreFactory.GetDataStore(enumObjectTypes.DigitalDocComment);
            // A null ID skips the lookup and starts with empty strings, so isEmpty and Equals find
            // non-null text.
            if (oLineItemID != null)
            {
                load();
            }
            else
            {
                _sNotes = "";
                _sAddress = "";
                _sAttendees = "";
            }
        }

        /// <summary>
        /// Attributes
        /// </summary>
        /// 
        public String Notes
        {
            get { return _sNotes; }
            set
            {
                // A null current value always counts as a change. Otherwise String.Equals decides,
                // which is ordinal and case-sensitive: setting "a" after "A" sends a dirty event,
                // but setting "a" again does not.
                if ((_sNotes == null) || !_sNotes.Equals(value))
                {
                    _sNotes = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public String Address
        {
            get { return _sAddress; }
            set
            {
                if ((_sAddress == null) || !_sAddress.Equals(value))
                {
                    _sAddress = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public String Attendees
        {
            get { return _sAttendees; }
            set
            {
                if ((_sAttendees == null) || !_sAttendees.Equals(value))
                {
                    _sAttendees = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public bool IAmADummy
        {
            get { return _iAmADummy; }
        }


        /// <summary>
        /// Interface:  IComment & ICloneable
        /// </summary>
        public override Object Clone()
        {
            // A non-null ID is copied through its string form. A null one becomes ccID.Empty,
            // which is not null, so the constructor still runs load against the store before the
            // values below overwrite the result.
            var toReturn = new ccDigitalDocComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty, IAmADummy);
            // Replaces whatever comment ID load set with one newly built from the object type.
            toReturn.CommentID = new ccID(enumObjectTypes.DigitalDocComment);

            if (_sNotes != null)
            {
                // Assigning through the setters sends a dirty event on the clone for each value
                // that differs from what load left there.
                toReturn.Notes = (String)_sNotes.Clone();
            }

            if (_sAddress != null)
            {
                toReturn.Address = (String)_sAddress.Clone();
            }

            if (_sAttendees != null)
            {
                toReturn.Attendees = (String)_sAttendees.Clone();
            }

            // With MakeDirtyWhenCloned set, the clone's dirty event is sent even if every copied
            // value matched, with the original passed as the argument.
            if (MakeDirtyWhenCloned)
            {
                toReturn.DirtyEvents.SendDirtyEventIfClean(this);
            }

            return toReturn;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, and the key names must match the deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("sNotes", _sNotes);
            info.AddValue("sAddress", _sAddress);
            info.AddValue("sAttendees", _sAttendees);
        }

        public override void WriteCommentDataToXml(CustomXmlWriter writer)
        {
            // Element names come from the column enum names, the same names ReadCommentDataFromXml
            // registers, so renaming an enum member changes the XML format.
            writer.WriteElement(enumDigitalDocComment_TableColumns.Notes.ToString(), Notes);
            writer.WriteElement(enumDigitalDocComment_TableColumns.Address.ToString(), Address);
            writer.WriteElement(enumDigitalDocComment_TableColumns.Attendees.ToString(), Attendees);
        }

        public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
        {
            // Registers one handler per element name. Each handler casts the value to string and
            // assigns it through the property, so reading a differing value marks the comment
            // dirty; the entry argument p is not used.
            reader.SetupRead<string>(enumDigitalDocComment_TableColumns.Notes.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v)
            {
                Notes = (string)v;
            });
            reader.SetupRead<string>(enumDigitalDocComment_TableColumns.Address.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v)
            {
                Address = (string)v;
            });
            reader.SetupRead<string>(enumDigitalDocComment_TableColumns.Attendees.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v)
            {
                Attendees = (string)v;
            });
        }

        public override String getWhoIAm()
        {
            return lookupCommentName(ObjectType);
        }

        protected override void load()
        {
            // Starts from the store's blank row and puts the line item ID in slot 1 as the only
            // criterion.
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            oWhereCriteria[1] = _oLineItemID;
            var oResults = _commentDataStore.Get(oWhereCriteria);
            if (oResults != null)
            {
                // Only the first returned row is read. If it is not an object array, the fields
                // keep whatever they held before.
                var oResultSet = oResults[0] as Object[];
                if (oResultSet != null)
                {
                    // Records the row width in the base _iColumnCount, and runs each text column
                    // through ccSanitize.getString before storing it.
                    _iColumnCount = oResultSet.Length;
                    CommentID = new ccID(oResultSet[(int)enumDigitalDocComment_TableColumns.CommentID].ToString());
                    LineItemID = new ccID(oResultSet[(int)enumDigitalDocComment_TableColumns.LineItemID].ToString());
                    _sNotes = ccSanitize.getString(oResultSet[(int)enumDigitalDocComment_TableColumns.Notes]);
                    _sAddress = ccSanitize.getString(oResultSet[(int)enumDigitalDocComment_TableColumns.Address]);
                    _sAttendees = ccSanitize.getString(oResultSet[(int)enumDigitalDocComment_TableColumns.Attendees]);
                }
            }
            else
            {
                // A null result means there is no stored comment: a new comment ID is built and
                // the text starts empty, without a dirty event.
                CommentID = new ccID(enumObjectTypes.DigitalDocComment);
                _sNotes = "";
                _sAddress = "";
                _sAttendees = "";
            }
        }

        public override void save()
        {
            // Nothing is written unless the dirty bit is set, and this method does not clear the
            // bit itself.
            if (DirtyEvents.getDirtyBitStatus())
            {
                // Builds a full row keyed by the column enum, reading the values through the
                // public properties.
                var records = _commentDataStore.GetBlankDataArray();
                records[(int)enumDigitalDocComment_TableColumns.CommentID] = CommentID;
                records[(int)enumDigitalDocComment_TableColumns.LineItemID] = LineItemID;
                records[(int)enumDigitalDocComment_TableColumns.Notes] = Notes;
                records[(int)enumDigitalDocComment_TableColumns.Address] = Address;
                records[(int)enumDigitalDocComment_TableColumns.Attendees] = Attendees;

                _commentDataStore.Save(records);
            }
        }

        public override void clear()
        {
            // Fields are set directly, bypassing the setters' change checks, and one dirty event
            // is sent afterwards even if everything was already empty.
            _sNotes = "";
            _sAddress = "";
            _sAttendees = "";
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public override bool isEmpty()
        {
            // Whitespace counts as empty: notes " ", address "" and attendees "\t" give true.
            if ((_sNotes.Trim().Length == 0) && (_sAddress.Trim().Length == 0) && (_sAttendees.Trim().Length == 0))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(acComment oComment)
        {
            if (oComment is ccDigitalDocComment)
            {
                var oEntity = (ccDigitalDocComment)oComment;
                // True only for another ccDigitalDocComment whose base data matches and whose
                // three texts are identical under ordinal, case-sensitive comparison.
                if (base.Equals(oComment) &&
                    oEntity.Notes.Equals(_sNotes) &&
                    oEntity.Address.Equals(_sAddress) &&
                    oEntity.Attendees.Equals(_sAttendees))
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
            // Slot 0 of the blank row carries the comment ID as the delete criterion. The
            // hard-delete flag is passed through unchanged and the comment itself is returned.
            oWhereCriteria[0] = CommentID;
            _commentDataStore.Delete(oWhereCriteria, bHardDelete);

            return this;
        }

        public override void ResetMyControl()
        {
            // The panel field is a shared static, so a ccDigitalDocPanel already in its first slot
            // is reused instead of creating a new control.
            if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
            {
                MyControl = _oCurrentCommentPanel.Controls[0] as ccDigitalDocPanel;
            }
            else
            {
                MyControl = new ccDigitalDocPanel();
            }
        }

        private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
        {
            // The checks run in this order so that Controls[0] is read only when the panel exists
            // and holds at least one control.
            return (_oCurrentCommentPanel != null &&
                    _oCurrentCommentPanel.Controls.Count > 0 &&
                    _oCurrentCommentPanel.Controls[0] as ccDigitalDocPanel != null);
        }

        public override string ToString()
        {
            // Adds a labelled line for each non-empty field, then drops the leading newline. With
            // notes "a", empty address and attendees "b" the result is
            // "Notes:\t\ta\nAttendees:\tb"; with all fields empty it is the empty string.
            String sDDCommentString = "";
            if (!String.IsNullOrEmpty(_sNotes)) sDDCommentString += "\nNotes:\t\t" + _sNotes;
            if (!String.IsNullOrEmpty(_sAddress)) sDDCommentString += "\nAddress:\t" + _sAddress;
            if (!String.IsNullOrEmpty(_sAttendees)) sDDCommentString += "\nAttendees:\t" + _sAttendees;
            if (sDDCommentString.Length > 0) sDDCommentString = sDDCommentString.TrimStart('\n');
            return sDDCommentString;
        }

        public override string SearchIndex
        {
            // Joins address, notes and attendees with single spaces even when some are empty, so
            // an all-empty comment yields two spaces; a null field adds nothing.
            get { return _sAddress + " " + _sNotes + " " + _sAttendees; }
        }

        public override String getCommentLabel()
        {
            return "Comment: ";
        }
    }
}
