using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.user.contacts
{
    /// <summary>
    /// A contact's web address.
    /// </summary>
    [Serializable]
    internal class ccContactUrl : acNRBase, ICloneable
    {
        private string sUrl = "";

        public ccContactUrl()
            : base(null, enumObjectTypes.ContactUrl)
        {
        }

        /// <summary>
        /// Opens the stored web address.
        /// </summary>
        public ccContactUrl(ccID oID)
            : base(oID, enumObjectTypes.ContactUrl)
        {
            object[] aoRow = (object[])load(enumObjectTypes.Contact)[0];
            sUrl = ccSanitize.getString(aoRow[(int)enumContactUrl_TableColumns.Url]);
        }

        protected ccContactUrl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            sUrl = info.GetString("sUrl");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sUrl", sUrl);
        }

        public ccID ContactUrlID
        {
            get { return ID; }
        }

        public string Url
        {
            get { return sUrl; }
            set
            {
                value = value ?? "";
                if (!sUrl.Equals(value))
                {
                    sUrl = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// True when there is no address.
        /// </summary>
        public bool IsEmpty
        {
            get { return sUrl.Trim().Length == 0; }
        }

        /// <summary>
        /// Writes the web address when it has changed.
        /// </summary>
        public override void save()
        {
            if (!DirtyEvents.getDirtyBitStatus())
                return;
            object[] aoRow = new object[(int)enumContactUrl_TableColumns.LAST_ELEMENT];
            aoRow[(int)enumContactUrl_TableColumns.ContactUrlID] = ID;
            aoRow[(int)enumContactUrl_TableColumns.Url] = sUrl;
            DataStore.save(new ArrayList { aoRow }, ID);
            DirtyEvents.ClearDirtyBit();
        }

        /// <summary>
        /// A new web address with the same value.
        /// </summary>
        public object Clone()
        {
            ccContactUrl oClone = new ccContactUrl();
            oClone.Url = sUrl;
            return oClone;
        }
    }
}
