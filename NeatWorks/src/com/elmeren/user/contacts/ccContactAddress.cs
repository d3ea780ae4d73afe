/*
 * Holds one contact address as street text, a zip and three list IDs. It loads from the first
 * stored row, serializes its fields under fixed keys, and reports edits through DirtyEvents so
 * that save writes only after a change. FullAddress turns the list IDs into their text through the
 * list manager and leaves out empty parts and their separators. Clone copies the parts into an
 * address that has no ID.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.user.contacts
{
    /// <summary>
    /// A contact's postal address. City, state and country are list IDs; FullAddress joins the
    /// parts the way the contact view does ("Street1 Street2, City, State Zip Country").
    /// </summary>
    [Serializable]
    internal class ccContactAddress : acNRBase, ICloneable
    {
        /// <summary>
        /// The strings start as "" and the setters turn null into "", so IsEmpty, Join and SetText
        /// can call string members on these fields.
        /// </summary>
        private string sStreet1 = "";
        private string sStreet2 = "";
        /// <summary>
        /// These are list item IDs, and 0 means that no entry is set.
        /// </summary>
        private int iCityId;
        private int iStateId;
        private int iCountryId;
        private string sZip = "";

        public ccContactAddress()
            : base(null, enumObjectTypes.ContactAddress)
        {
        }

        /// <summary>
        /// Opens the stored address.
        /// </summary>
        public ccContactAddress(ccID oID)
            : base(oID, enumObjectTypes.ContactAddress)
        {
            // Reads the first row returned by load. ccSanitize reads each ID with 0 as its
            // default.
            object[] aoRow = (object[])load(enumObjectTypes.Contact)[0];
            sStreet1 = ccSanitize.getString(aoRow[(int)enumContactAddress_TableColumns.Street1]);
            sStreet2 = ccSanitize.getString(aoRow[(int)enumContactAddress_TableColumns.Street2]);
            iCityId = ccSanitize.getInt(aoRow[(int)enumContactAddress_TableColumns.CityId], 0);
            iStateId = ccSanitize.getInt(aoRow[(int)enumContactAddress_TableColumns.StateId], 0);
            iCountryId = ccSanitize.getInt(aoRow[(int)enumContactAddress_TableColumns.CountryId], 0);
            sZip = ccSanitize.getString(aoRow[(int)enumContactAddress_TableColumns.Zip]);
        }

        /// <summary>
        /// The keys read here must match the ones GetObjectData writes, or restoring the object
        /// fails.
        /// </summary>
        protected ccContactAddress(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            sStreet1 = info.GetString("sStreet1");
            sStreet2 = info.GetString("sStreet2");
            iCityId = info.GetInt32("iCityId");
            iStateId = info.GetInt32("iStateId");
            iCountryId = info.GetInt32("iCountryId");
            sZip = info.GetString("sZip");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sStreet1", sStreet1);
            info.AddValue("sStreet2", sStreet2);
            info.AddValue("iCityId", iCityId);
            info.AddValue("iStateId", iStateId);
            info.AddValue("iCountryId", iCountryId);
            info.AddValue("sZip", sZip);
        }

        #region Properties

        public ccID ContactAddressID
        {
            get { return ID; }
        }

        public string Street1
        {
            get { return sStreet1; }
            set { SetText(ref sStreet1, value); }
        }

        public string Street2
        {
            get { return sStreet2; }
            set { SetText(ref sStreet2, value); }
        }

        public int CityId
        {
            get { return iCityId; }
            set { SetId(ref iCityId, value); }
        }

        public int StateId
        {
            get { return iStateId; }
            set { SetId(ref iStateId, value); }
        }

        public int CountryId
        {
            get { return iCountryId; }
            set { SetId(ref iCountryId, value); }
        }

        public string Zip
        {
            get { return sZip; }
            set { SetText(ref sZip, value); }
        }

        /// <summary>
        /// True when no part is filled in.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // The text is not trimmed, so a street made only of spaces counts as filled in.
                return sStreet1.Length == 0 && sStreet2.Length == 0 && sZip.Length == 0 &&
                       iCityId == 0 && iStateId == 0 && iCountryId == 0;
            }
        }

        public string FullAddress
        {
            get
            {
                // Example: Street1 "A", Street2 "", city "C", no state, zip "Z" and no country.
                // This gives "A", then "A, C", then "A, C Z", and the empty parts add nothing.
                string sAddress = Join("", sStreet1, " ", sStreet2);
                sAddress = Join(sAddress, ", ", ListValue(enumObjectTypes.CityId, iCityId));
                sAddress = Join(sAddress, ", ", ListValue(enumObjectTypes.StateId, iStateId));
                sAddress = Join(sAddress, " ", sZip);
                return Join(sAddress, " ", ListValue(enumObjectTypes.CountryId, iCountryId));
            }
        }

        #endregion

        private static string Join(string sFirst, string sSeparator, string sSecond)
        {
            // An empty second part is dropped together with its separator. An empty first part
            // returns the second part with no leading separator.
            if (sSecond.Length == 0)
                return sFirst;
            return sFirst.Length == 0 ? sSecond : sFirst + sSeparator + sSecond;
        }

        private static string Join(string sStart, string sFirst, string sSeparator, string sSecond)
        {
            // The first part is appended to the start text with no separator.
            return Join(Join(sStart, "", sFirst), sSeparator, sSecond);
        }

        /// <summary>
        /// The text of a list entry; none for no entry or the lists' "none selected".
        /// </summary>
        private static string ListValue(enumObjectTypes eList, int iId)
        {
            // ID 0 never queries the list manager.
            if (iId == 0)
                return "";
            ccListItem oItem = ccObjectManager.getListManager().getList(eList).GetItemById(iId);
            // An unknown ID and the lists' "NONE_SELECTED" item both give "", so FullAddress
            // leaves them out.
            if (oItem == null || oItem.ItemValue == "NONE_SELECTED")
                return "";
            return oItem.ItemValue;
        }

        private void SetText(ref string sField, string sValue)
        {
            sValue = sValue ?? "";
            // A change is reported only when the text really differs, so setting the same value
            // again leaves the object clean.
            if (!sField.Equals(sValue))
            {
                sField = sValue;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        private void SetId(ref int iField, int iValue)
        {
            // A change is reported only when the ID actually changes.
            if (iField != iValue)
            {
                iField = iValue;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        /// <summary>
        /// Writes the address when it has changed.
        /// </summary>
        public override void save()
        {
            // An address with no reported change writes nothing.
            if (!DirtyEvents.getDirtyBitStatus())
                return;
            // The row is sized by LAST_ELEMENT, and any position not filled below stays null.
            object[] aoRow = new object[(int)enumContactAddress_TableColumns.LAST_ELEMENT];
            aoRow[(int)enumContactAddress_TableColumns.ContactAddressID] = ID;
            aoRow[(int)enumContactAddress_TableColumns.Street1] = sStreet1;
            aoRow[(int)enumContactAddress_TableColumns.Street2] = sStreet2;
            aoRow[(int)enumContactAddress_TableColumns.CityId] = iCityId;
            aoRow[(int)enumContactAddress_TableColumns.StateId] = iStateId;
            aoRow[(int)enumContactAddress_TableColumns.CountryId] = iCountryId;
            aoRow[(int)enumContactAddress_TableColumns.Zip] = sZip;
            DataStore.save(new ArrayList { aoRow }, ID);
            // The bit is cleared only after DataStore.save returns, so if the save throws, the
            // address stays dirty.
            DirtyEvents.ClearDirtyBit();
        }

        /// <summary>
        /// A new address with the same parts.
        /// </summary>
        public object Clone()
        {
            // The copy has a null ID. Each part goes through its setter, so any part that differs
            // from the empty default reports a change on the copy.
            ccContactAddress oClone = new ccContactAddress();
            oClone.Street1 = sStreet1;
            oClone.Street2 = sStreet2;
            oClone.CityId = iCityId;
            oClone.StateId = iStateId;
            oClone.CountryId = iCountryId;
            oClone.Zip = sZip;
            return oClone;
        }
    }
}
