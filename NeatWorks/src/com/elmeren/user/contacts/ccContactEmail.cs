/*
 * Holds one contact e-mail address. It loads from the first stored row, serializes the value under
 * the key "sEmail", and reports edits through DirtyEvents so that save writes only after a change.
 * Clone gives an address with no ID.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.user.contacts
{
    /// <summary>
    /// A contact's e-mail address.
    /// </summary>
    [Serializable]
    internal class ccContactEmail : acNRBase, ICloneable
    {
        private string sEmail = "";

        public ccContactEmail()
            : base(null, enumObjectTypes.ContactEmail)
        {
        }

        /// <summary>
        /// Opens the stored e-mail address.
        /// </summary>
        public ccContactEmail(ccID oID)
            : base(oID, enumObjectTypes.ContactEmail)
        {
            object[] aoRow = (object[])load(enumObjectTypes.Contact)[0];
            // Reads the address from the first row returned by load.
            sEmail = ccSanitize.getString(aoRow[(int)enumContactEmail_TableColumns.Email]);
        }

        protected ccContactEmail(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one GetObjectData writes.
            sEmail = info.GetString("sEmail");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sEmail", sEmail);
        }

        public ccID ContactEmailID
        {
            get { return ID; }
        }

        public string Email
        {
            get { return sEmail; }
            set
            {
                // A null becomes "", so sEmail is never null once it is set here. A change is
                // reported only when the text differs.
                value = value ?? "";
                if (!sEmail.Equals(value))
                {
                    sEmail = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// True when there is no address.
        /// </summary>
        public bool IsEmpty
        {
            // The text is trimmed, so an address made only of spaces counts as empty.
            get { return sEmail.Trim().Length == 0; }
        }

        /// <summary>
        /// Writes the e-mail address when it has changed.
        /// </summary>
        public override void save()
        {
            // An unchanged address writes nothing.
            if (!DirtyEvents.getDirtyBitStatus())
                return;
            object[] aoRow = new object[(int)enumContactEmail_TableColumns.LAST_ELEMENT];
            aoRow[(int)enumContactEmail_TableColumns.ContactEmailID] = ID;
            aoRow[(int)enumContactEmail_TableColumns.Email] = sEmail;
            DataStore.save(new ArrayList { aoRow }, ID);
            // The bit is cleared only after DataStore.save returns without an exception.
            DirtyEvents.ClearDirtyBit();
        }

        /// <summary>
        /// A new e-mail address with the same value.
        /// </summary>
        public object Clone()
        {
            // The copy has a null ID. A non-empty value set through the setter reports a change on
            // the copy.
            ccContactEmail oClone = new ccContactEmail();
            oClone.Email = sEmail;
            return oClone;
        }
    }
}
