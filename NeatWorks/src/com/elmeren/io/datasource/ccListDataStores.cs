/*
 * Pick-list data stores. ccListDataStore works either as a list, giving the IDs of a list's
 * entries, or as an entry, giving one { text, deleted } row; it builds table and column names from
 * the upper-cased entry type name. User and contact lists are read from their own tables instead.
 * Lookup table numbers are read once per name and then kept in a static dictionary that every
 * instance shares under a lock. Saving calls DBPSP_Save{Type}Lookup, takes the entry ID back from
 * the ID parameter, makes it the store's ID and then records a deletion by the current user.
 * ccListManagerDataStore reads every synonym row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// The pick lists. A list store gives the IDs of a list's entries; an entry store gives and
    /// writes one entry as { text, deleted }. Each entry type has its lookup table ({TYPE}LOOKUP,
    /// or {TYPE}LOOKUP_SYSTEM for the fixed lists) with the columns {TYPE}ID and {TYPE}; whether
    /// the current user deleted an entry is kept in LOOKUPTABLEDELETEDUSERACCESSLINK. Users and
    /// contacts are lists read from their own tables.
    /// </summary>
    internal class ccListDataStore : acCoreDynamicDataStore
    {
        /// <summary>
        /// Maps an upper-case lookup name to its table number, caching 0 for names with no row so
        /// they are not queried again.
        /// </summary>
        private static readonly Dictionary<string, int> oLookupTableIds = new Dictionary<string, int>();

        private readonly enumObjectTypes _eItemType;
        /// <summary>
        /// True makes LoadFromDatabase return the list's IDs; false makes it return one entry's
        /// row.
        /// </summary>
        private readonly bool _bIsList;

        public ccListDataStore(enumObjectTypes eItemType, bool bIsList)
        {
            _eItemType = eItemType;
            _bIsList = bIsList;
        }

        #region Tables

        private static bool IsContactList(enumObjectTypes eItemType)
        {
            return eItemType == enumObjectTypes.SentTo || eItemType == enumObjectTypes.ReceivedFrom ||
                   eItemType == enumObjectTypes.ContactName || eItemType == enumObjectTypes.ContactFirstName ||
                   eItemType == enumObjectTypes.ContactLastName;
        }

        /// <summary>
        /// For example, Country gives "COUNTRY", which yields the table COUNTRYLOOKUP_SYSTEM and
        /// the ID column COUNTRYID.
        /// </summary>
        private string Name
        {
            get { return _eItemType.ToString().ToUpper(); }
        }

        private string Table
        {
            get
            {
                switch (_eItemType)
                {
                    case enumObjectTypes.Country:
                    case enumObjectTypes.State:
                    case enumObjectTypes.TaxSchedule:
                        return Name + "LOOKUP_SYSTEM";
                    default:
                        return Name + "LOOKUP";
                }
            }
        }

        private string ValueColumn
        {
            // Tax schedules keep their text in a column of their own; every other type's text
            // column is named like the type.
            get { return _eItemType == enumObjectTypes.TaxSchedule ? "NRTAXPREPCATEGORYNAME" : Name; }
        }

        /// <summary>
        /// The lookup table number of an entry type (LOOKUPTABLELOOKUP_SYSTEM); 0 for types that
        /// have none.
        /// </summary>
        public static int LookupTableId(enumObjectTypes eItemType)
        {
            // Users are registered under USERNAME, not under their type name.
            string sName = eItemType == enumObjectTypes.User ? "USERNAME" : eItemType.ToString().ToUpper();
            // The check, the query and the insert all run under one lock, so concurrent callers
            // for the same name do not both insert.
            lock (oLookupTableIds)
            {
                int iId;
                if (!oLookupTableIds.TryGetValue(sName, out iId))
                {
                    List<object[]> oRows = ReadRows("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = @NAME", "@NAME", sName);
                    iId = oRows.Count > 0 ? Convert.ToInt32(oRows[0][0]) : 0;
                    oLookupTableIds[sName] = iId;
                }
                return iId;
            }
        }

        #endregion

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            return _bIsList ? LoadListIDs() : LoadEntry(oID);
        }

        /// <summary>
        /// The IDs of the list's entries, the "none" entry (ID 0) left out.
        /// </summary>
        private ArrayList LoadListIDs()
        {
            if (_eItemType == enumObjectTypes.User)
                return ReadIDs("SELECT USERID FROM USERACCESS");
            if (IsContactList(_eItemType))
                return ReadIDs("SELECT CONTACTID FROM CONTACT WHERE DELETED = 0");
            // For State this reads "SELECT STATEID FROM STATELOOKUP_SYSTEM WHERE STATEID <> 0".
            return ReadIDs("SELECT " + Name + "ID FROM " + Table + " WHERE " + Name + "ID <> 0");
        }

        private ArrayList LoadEntry(ccID oID)
        {
            string sValue;
            bool bDeleted = false;
            if (_eItemType == enumObjectTypes.User)
            {
                // A user's text is "LASTNAME, FIRSTNAME" from the main profile; without one, the
                // login name is used.
                List<object[]> oNames = ReadRows("SELECT LASTNAME, FIRSTNAME FROM USERPROFILE WHERE USERID = @ID AND MAINPROFILE = 1", "@ID", oID);
                sValue = oNames.Count > 0
                    ? oNames[0][0] + ", " + oNames[0][1]
                    : Convert.ToString(ReadRows("SELECT LOGINNAME FROM USERACCESS WHERE USERID = @ID", "@ID", oID)[0][0]);
            }
            else if (IsContactList(_eItemType))
            {
                object[] aoContact = ReadRows("SELECT DISPLAYNAME, FIRSTNAME, LASTNAME, DELETED FROM CONTACT WHERE CONTACTID = @ID", "@ID", oID)[0];
                sValue = Convert.ToString(aoContact[0]);
                // The first-name and last-name lists take those columns. The other contact lists
                // use the display name, and a blank display name becomes "first last" trimmed.
                if (_eItemType == enumObjectTypes.ContactFirstName)
                    sValue = Convert.ToString(aoContact[1]);
                else if (_eItemType == enumObjectTypes.ContactLastName)
                    sValue = Convert.ToString(aoContact[2]);
                else if (sValue.Trim().Length == 0)
                    sValue = (aoContact[1] + " " + aoContact[2]).Trim();
                // A contact's deleted flag is the contact row's own column, the same for every
                // user, unlike the per-user flag of lookup entries.
                bDeleted = Convert.ToBoolean(aoContact[3]);
            }
            else
            {
                object[] aoEntry = ReadRows("SELECT " + ValueColumn + " FROM " + Table + " WHERE " + Name + "ID = @ID", "@ID", oID)[0];
                sValue = Convert.ToString(aoEntry[0]);
                if (_eItemType == enumObjectTypes.TaxSchedule)
                    sValue = TaxFormName(oID) + ccList.FORM_ITEM_SEPERATOR + sValue;
                // The entry counts as deleted when a link row exists for this table number, this
                // entry and the current user.
                bDeleted = ReadRows("SELECT LOOKUPNAMEID FROM LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @TABLE AND LOOKUPNAMEID = @ID AND USERID = @USER",
                                    "@TABLE", LookupTableId(_eItemType), "@ID", oID, "@USER", ccObjectManager.getCurrentUserID()).Count > 0;
            }
            ArrayList alData = new ArrayList();
            alData.Add(new object[] { sValue, bDeleted });
            return alData;
        }

        /// <summary>
        /// The name of the tax form a tax category is reported on.
        /// </summary>
        private static string TaxFormName(ccID oTaxScheduleID)
        {
            List<object[]> oForms = ReadRows("SELECT TAXFORM.TAXFORMNAME FROM TAXSCHEDULEINFO INNER JOIN TAXFORM ON TAXSCHEDULEINFO.TAXFORMID = TAXFORM.TAXFORMID WHERE TAXSCHEDULEINFO.TAXSCHEDULEID = @ID",
                                             "@ID", oTaxScheduleID);
            // With no form, the empty name leaves the entry's text starting with the separator.
            return oForms.Count > 0 ? Convert.ToString(oForms[0][0]) : "";
        }

        /// <summary>
        /// Writes the entry's text (a new entry gets its number here, which becomes the store's
        /// ID) and records whether the current user deleted it.
        /// </summary>
        public override void save(ArrayList oDataArray, ccID oID)
        {
            // Only single entries of lookup tables can be written; lists, users and contacts raise
            // NotSupportedException.
            if (_bIsList || _eItemType == enumObjectTypes.User || IsContactList(_eItemType))
                throw new NotSupportedException(_eItemType + " entries are not kept in a lookup table.");

            string sText = Convert.ToString(oDataArray[0]);
            if (_eItemType == enumObjectTypes.TaxSchedule)
            {
                string[] asParts = sText.Split(new string[] { ccList.FORM_ITEM_SEPERATOR }, StringSplitOptions.None);
                sText = asParts[asParts.Length - 1];
            }
            bool bDeleted = Convert.ToBoolean(oDataArray[1]);
            // The names come from the enum's own spelling, so Country gives "@CountryId",
            // "@Country" and the procedure DBPSP_SaveCountryLookup.
            string sIdName = "@" + _eItemType + "Id";
            // A non-integer ID is passed as DBNull; the number is read back from the same
            // parameter after execution.
            MiraTro.Components.Database.NeatCommand oCommand = NewCommand("DBPSP_Save" + _eItemType + "Lookup",
                sIdName, oID.IsInt() ? (object)oID.ToInt() : DBNull.Value,
                "@" + _eItemType, sText,
                "@UserId", ccObjectManager.getCurrentUserID());
            oCommand.ExecuteNonQuery();
            ccID oSavedID = new ccID(Convert.ToInt32(oCommand.Parameters[sIdName].Value));
            // Later loads and deletes of this store then use the saved number.
            setID(oSavedID);
            // Only a true flag writes anything; a false flag leaves any existing deletion record
            // as it is.
            if (bDeleted)
            {
                // The procedure takes the table number as a byte.
                Execute("DBPSP_LogicalDeleteLookupTableValue",
                        "@LookupTableId", (byte)LookupTableId(_eItemType), "@LookupNameId", oSavedID, "@UserId", ccObjectManager.getCurrentUserID());
            }
        }
    }

    /// <summary>
    /// The list manager's store: the synonyms of list entries (table, entry ID, synonym).
    /// </summary>
    internal class ccListManagerDataStore : acCoreDynamicDataStore
    {
        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            // Returns every synonym, whatever the given ID.
            return new ArrayList(ReadRows("SELECT LOOKUPSYNONYMID, LOOKUPTABLEID, LOOKUPITEMID, LOOKUPSYNONYM FROM LOOKUPSYNONYMS"));
        }
    }
}
