using System.Collections;
using System.Collections.Generic;
using com.elmeren.database.sql;
using com.elmeren.database.utilities;
using com.elmeren.utilities;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// Contacts: the contact row as the contact view gives it (names, parts' IDs, lists, flags,
    /// image database) and the rows of the contact's action items. The contact's line item
    /// writes the row; the contact deletes it.
    /// </summary>
    internal class ccContactDataStore : acCoreDynamicDataStore
    {
        public static readonly string sSELECT_CONTACTS =
            "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.CompleteContactView, false)
                .Replace("DocImageLink.DatabaseName", "CompleteContactView.DatabaseName") +
            " FROM CompleteContactView";

        private static readonly string[] asSAVE_NAMES =
            {
                "@ContactID", "@PrefixId", "@FirstName", "@MiddleName", "@LastName", "@SuffixId", "@DisplayName",
                "@TitleId", "@Company", "@AddressID", "@PhoneID1", "@PhoneID2", "@PhoneID3", "@PhoneID4", "@PhoneID5",
                "@EmailID", "@UrlID", "@ProjectNameId", "@ClientNameId", "@MeetingPointId", "@ContactTypeId",
                "@DateCreated", "@DateModified", "@Deleted", "@Other", "@UserID", "@IsPublic", "@ColumnComments", "@Favorite"
            };

        private readonly bool _bIsLineItem;

        public ccContactDataStore(bool bIsLineItem)
        {
            _bIsLineItem = bIsLineItem;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            ArrayList alData = new ArrayList();
            alData.Add(ReadRows(sSELECT_CONTACTS + " WHERE CompleteContactView.ContactID = @ID", "@ID", oID)[0]);
            alData.Add(new ArrayList(ccActionItemDataStore.ReadActionItems("DocID", oID)));
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            if (oDataArray.Count > 0)
                SaveRow("DBPSP_SaveContact", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            if (_bIsLineItem)
                return;
            if (bHardDelete)
                ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.Contact, oID, true);
            else
                ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.Contact, oID, true);
        }

        public override void restore(ccID oID)
        {
            if (!_bIsLineItem)
                ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.Contact, oID, false);
        }
    }

    /// <summary>
    /// A contact's action item; the action item and its line item share the row, which the line
    /// item writes.
    /// </summary>
    internal class ccActionItemDataStore : acCoreDynamicDataStore
    {
        private static readonly string sSELECT_ACTION_ITEMS =
            "SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.ActionItem, false) + " FROM ActionItem";

        private static readonly string[] asSAVE_NAMES =
            { "@ActionItemID", "@DocID", "@ActionTypeId", "@ActionDate", "@Other", "@IsCompleted" };

        public static List<object[]> ReadActionItems(string sKeyColumn, ccID oID)
        {
            return ReadRows(sSELECT_ACTION_ITEMS + " WHERE ActionItem." + sKeyColumn + " = @ID", "@ID", oID);
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            return new ArrayList(ReadActionItems("ActionItemID", oID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            if (oDataArray.Count > 0)
                SaveRow("DBPSP_SaveActionItem", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        /// <summary>
        /// An action item has no deleted flag in its row: a deleted one is removed.
        /// </summary>
        public override void delete(bool bHardDelete, ccID oID)
        {
            if (bHardDelete)
                Execute("DBPSP_PhysicalDeleteActionItem", "@ActionItemID", oID);
        }
    }

    /// <summary>
    /// A part of a contact kept in its own table (address, phone, e-mail, web address, sync
    /// link): one row by its ID, written by the procedure named for the table, removed by ID.
    /// </summary>
    internal class ccContactPartDataStore : acCoreDynamicDataStore
    {
        private readonly string _sTable;
        private readonly ccSQLFactory.enumTables _eTable;
        private readonly string[] _asSaveNames;

        public ccContactPartDataStore(string sTable, ccSQLFactory.enumTables eTable, params string[] asSaveNames)
        {
            _sTable = sTable;
            _eTable = eTable;
            _asSaveNames = asSaveNames;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            return new ArrayList(ReadRows("SELECT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(_eTable, false) +
                                          " FROM " + _sTable + " WHERE " + _asSaveNames[0].Substring(1) + " = @ID", "@ID", oID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            SaveRow("DBPSP_Save" + _sTable, _asSaveNames, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            if (bHardDelete)
                Execute("DBPSP_PhysicalDelete" + _sTable, _asSaveNames[0], oID);
            else if (_eTable == ccSQLFactory.enumTables.ContactSync)
                Execute("UPDATE ContactSync SET Deleted = 1 WHERE ContactSyncID = @ID", "@ID", oID);
        }
    }
}
