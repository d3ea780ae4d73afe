using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.user.contacts
{
    /// <summary>
    /// One of a contact's phone numbers and its type (a phone type list ID; each of the contact's
    /// five slots starts with its own type).
    /// </summary>
    [Serializable]
    internal class ccContactPhone : acNRBase, ICloneable
    {
        private int iPhoneTypeId;
        private string sSimpleNumber = "";

        public ccContactPhone(int iPhoneTypeId)
            : base(null, enumObjectTypes.ContactPhone)
        {
            this.iPhoneTypeId = iPhoneTypeId;
        }

        /// <summary>
        /// Opens the stored phone number.
        /// </summary>
        public ccContactPhone(ccID oID)
            : base(oID, enumObjectTypes.ContactPhone)
        {
            object[] aoRow = (object[])load(enumObjectTypes.Contact)[0];
            iPhoneTypeId = ccSanitize.getInt(aoRow[(int)enumContactPhone_TableColumns.PhoneTypeId], 0);
            sSimpleNumber = ccSanitize.getString(aoRow[(int)enumContactPhone_TableColumns.SimpleNumber]);
        }

        protected ccContactPhone(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            iPhoneTypeId = info.GetInt32("iPhoneTypeId");
            sSimpleNumber = info.GetString("sSimpleNumber");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("iPhoneTypeId", iPhoneTypeId);
            info.AddValue("sSimpleNumber", sSimpleNumber);
        }

        public ccID ContactPhoneID
        {
            get { return ID; }
        }

        public int PhoneTypeId
        {
            get { return iPhoneTypeId; }
            set
            {
                if (iPhoneTypeId != value)
                {
                    iPhoneTypeId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string SimpleNumber
        {
            get { return sSimpleNumber; }
            set
            {
                value = value ?? "";
                if (!sSimpleNumber.Equals(value))
                {
                    sSimpleNumber = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// True when there is no number.
        /// </summary>
        public bool IsEmpty
        {
            get { return sSimpleNumber.Trim().Length == 0; }
        }

        /// <summary>
        /// Writes the phone number when it has changed.
        /// </summary>
        public override void save()
        {
            if (!DirtyEvents.getDirtyBitStatus())
                return;
            object[] aoRow = new object[(int)enumContactPhone_TableColumns.LAST_ELEMENT];
            aoRow[(int)enumContactPhone_TableColumns.ContactPhoneID] = ID;
            aoRow[(int)enumContactPhone_TableColumns.PhoneTypeId] = iPhoneTypeId;
            aoRow[(int)enumContactPhone_TableColumns.SimpleNumber] = sSimpleNumber;
            DataStore.save(new ArrayList { aoRow }, ID);
            DirtyEvents.ClearDirtyBit();
        }

        /// <summary>
        /// A new phone number with the same value.
        /// </summary>
        public object Clone()
        {
            ccContactPhone oClone = new ccContactPhone(iPhoneTypeId);
            oClone.SimpleNumber = sSimpleNumber;
            return oClone;
        }
    }
}
