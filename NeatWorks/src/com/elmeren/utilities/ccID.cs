using System;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The ID of a record: an int (list items, descriptors) or a GUID (documents, containers,
    /// comments, users), kept as its string form. Two IDs are equal when their strings are, GUIDs
    /// compared without regard to case. Immutable, so one instance can be shared.
    /// </summary>
    [Serializable()]
    internal class ccID
    {
        /// <summary>
        /// No ID: an empty string, and Guid.Empty as a GUID.
        /// </summary>
        public static readonly ccID Empty = new ccID("");

        /// <summary>
        /// Stands for a missing (NULL) GUID value in search criteria.
        /// </summary>
        public static readonly ccID NULL_GUID_ID = new ccID(Guid.Empty.ToString());

        private readonly string sID;

        public ccID(string sMyID)
        {
            sID = (sMyID == null) ? "" : sMyID.Trim();
        }

        public ccID(int iMyID)
        {
            sID = iMyID.ToString();
        }

        /// <summary>
        /// A new, unique ID for a record of the given type. It is a GUID for every type, written
        /// as a uniqueidentifier read back from the database is (a Guid's lower-case text), so
        /// the record's ID is the same text before and after it is read back; list items keep it
        /// only until their first save gives them a number.
        /// </summary>
        public ccID(enumObjectTypes eObjectType)
        {
            sID = Guid.NewGuid().ToString();
        }

        public ccID(string sMyID, enumObjectTypes eObjectType)
            : this(sMyID)
        {
        }

        #region public bool IsInt()
        public bool IsInt()
        {
            int iValue;
            return int.TryParse(sID, out iValue);
        }
        #endregion

        #region public int ToInt()
        /// <summary>
        /// The int value; 0 when the ID is not an int (a GUID or empty).
        /// </summary>
        public int ToInt()
        {
            int iValue;
            return int.TryParse(sID, out iValue) ? iValue : 0;
        }
        #endregion

        #region public Guid ToGuid()
        /// <summary>
        /// The GUID value; Guid.Empty for an empty ID. Throws FormatException for an int ID.
        /// </summary>
        public Guid ToGuid()
        {
            if (sID.Length == 0)
            {
                return Guid.Empty;
            }
            return new Guid(sID);
        }
        #endregion

        #region object overrides
        public override string ToString()
        {
            return sID;
        }

        public override bool Equals(object obj)
        {
            ccID oOther = obj as ccID;
            if (oOther == null)
            {
                return false;
            }
            return String.Equals(sID, oOther.sID, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(sID);
        }

        /// <summary>
        /// An ID against its text: equal when both are null or the texts match (a null ID never
        /// equals a text, so "id != (string)null" tests for an ID).
        /// </summary>
        public static bool operator ==(ccID oID, string sID)
        {
            if (ReferenceEquals(oID, null))
            {
                return sID == null;
            }
            return sID != null && String.Equals(oID.sID, sID, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(ccID oID, string sID)
        {
            return !(oID == sID);
        }
        #endregion
    }
}
