/*
 * Single shared registry of ccList objects, one per list type in aoListObjectTypes, built lazily
 * and keyed by the enum name. On construction it reloads a shared synonyms table. save writes
 * every list that has been loaded in one database transaction and then refreshes the table rows of
 * all cached expense report, contact and digital document containers and their documents. Static
 * maps convert between item types and list types, and an export helper writes a list value and its
 * item into serialization data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;
using MiraTro.Components.Branding;

namespace com.elmeren.utilities
{
    class ccListManager : acNRBase, IListManager
    {
        /// <summary>
        /// Only these list types can be created through getList; any other type or name gives null.
        /// </summary>
        public static enumObjectTypes[] aoListObjectTypes = new enumObjectTypes[] {
            enumObjectTypes.ClientNameId,       enumObjectTypes.CountryId,              enumObjectTypes.ExpenseCategoryId, 
            enumObjectTypes.LocationNameId,     enumObjectTypes.PaymentTypeId,          enumObjectTypes.ProjectNameId,
            enumObjectTypes.PurposeNameId,      enumObjectTypes.StateId,                enumObjectTypes.VendorNameId,
            enumObjectTypes.UserId,             enumObjectTypes.ActionTypeId,           enumObjectTypes.CityId,
            enumObjectTypes.ContactTypeId,      enumObjectTypes.MeetingPointId,         enumObjectTypes.PhoneTypeId,
            enumObjectTypes.PrefixId,           enumObjectTypes.SuffixId,               enumObjectTypes.TitleId,
			enumObjectTypes.CabinetNameId,      enumObjectTypes.DrawerNameId,           enumObjectTypes.TaxScheduleId,
			enumObjectTypes.DigDocConUserLookup1Id, enumObjectTypes.DigDocConUserLookup2Id,
			enumObjectTypes.DigitalDocTypeId,       enumObjectTypes.DigitalDocTopicId,  enumObjectTypes.AuthorId,
			enumObjectTypes.DigDocUserLookup1Id,    enumObjectTypes.DigDocUserLookup2Id,enumObjectTypes.SentToId, enumObjectTypes.ReceivedFromId,
            enumObjectTypes.QuickenAccountId
        };

		private static ccListManager oListManager;
		/// <summary>
		/// Merged with aoSystemLists into olstConstantLists, whose lists are marked not manageable.
		/// </summary>
		private readonly enumObjectTypes[] aoConstantListsProfessional =
			new enumObjectTypes[] {
									enumObjectTypes.QuickenAccountId
							  };
        private readonly enumObjectTypes[] aoSystemLists =
            new enumObjectTypes[] {
                                    enumObjectTypes.PhoneTypeId, enumObjectTypes.UserId, enumObjectTypes.SentToId, enumObjectTypes.ReceivedFromId
                              };
        /// <summary>
        /// Read only through GetDisabledListItemIDs.
        /// </summary>
        private readonly static int[] aiDISABLED_LIST_ITEMS = { -2368, -2369, -2370, -2373, -2374, -2376, -2379, -2380, -2386, -2387 };
        public const Int32 iPUERTO_RICO_STATE_ID = -820;
        public const Int32 iUSA_COUNTRY_ID = ccList.UNITED_STATES_INDEX;
        public const String sPUERTO_RICO = "PUERTO_RICO";
        /// <summary>
        /// Lists built so far, keyed by the list type's enum name, e.g. "PaymentTypeId".
        /// </summary>
        private readonly Hashtable oListTable = new Hashtable();
        /// <summary>
        /// Static, so it outlives Reset; every new manager clears and reloads it in its
        /// constructor.
        /// </summary>
        private readonly static ccMultiValueHashTable mvhtListItemSynonyms = new ccMultiValueHashTable();

        private readonly static object singletonLock = new object();
		private readonly ArrayList olstConstantLists = new ArrayList();
        #region private ccListManager()
        /// <summary>
        /// Private, so instances come only from Instance. It clears the shared tables before
        /// reloading synonyms, which stops a manager built after Reset from adding them twice.
        /// </summary>
        private ccListManager()
            : base(new ccID(enumObjectTypes.ListManager), enumObjectTypes.ListManager)
        {
            clear();
            olstConstantLists.AddRange(aoSystemLists);
            olstConstantLists.AddRange(aoConstantListsProfessional);

            ArrayList alSynonyms = load(enumObjectTypes.SYSTEM);
            for (int i = 0; i < alSynonyms.Count; i++)
            {
                Object[] aoSynonym = alSynonyms[i] as Object[];
                if (aoSynonym != null)
                {
                    // Each synonym row is an object array whose element 2 is the int key and
                    // element 3 the string value; rows of any other shape are skipped.
                    ListItemSynonymsTable.Add((int)aoSynonym[2], aoSynonym[3] as String);
                }
            }
        }
        #endregion

        public static ccMultiValueHashTable ListItemSynonymsTable
        {
            get
            {
                return mvhtListItemSynonyms;
            }
        }

        #region public static ccListManager Instance
        /// <summary>
        /// The lock makes sure concurrent first calls build only one manager; later calls return
        /// the same instance.
        /// </summary>
        public static IListManager Instance
        {
            get
            {
                lock (singletonLock)
                {
                    if (oListManager == null)
                    {
                        oListManager = new ccListManager();
                    }
                }
                return oListManager;
            }
        }
        #endregion

        /// <summary>
        /// Drops the instance so the next Instance call builds a new manager that reloads synonyms
        /// and recreates lists on demand.
        /// </summary>
        public static void Reset()
        {
            oListManager = null;
        }

        #region public Boolean isListManageable(enumObjectTypes eObjectType)
        /// <summary>
        /// False for the system and constant list types, true for all others.
        /// </summary>
        public Boolean isListManageable(enumObjectTypes eObjectType)
        {
            for (int i = 0; i < olstConstantLists.Count; i++)
            {
                if (eObjectType.Equals(olstConstantLists[i]))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region public override void save()
        /// <summary>
        /// Only lists already in oListTable are saved. The cached rows are refreshed after the
        /// commit, so a failed save leaves them unchanged and the transaction is rolled back.
        /// </summary>
        public override void save()
        {
            try
            {
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                IDictionaryEnumerator oDictionaryEnumerator = oListTable.GetEnumerator();
                while (oDictionaryEnumerator.MoveNext())
                {
                    ccList oList = (ccList)oDictionaryEnumerator.Value;
                    oList.save();
                }
                DBConnection.CommitCurrentTransaction();

                // Each container's row is filled from the container and then from its line item,
                // and the same is done for every document inside it.
                enumObjectTypes[] oContainersToRefresh = new enumObjectTypes[] {enumObjectTypes.ExpenseReport, enumObjectTypes.Contact, enumObjectTypes.DigitalDocContainer};
                foreach (enumObjectTypes oContainerType in oContainersToRefresh)
                {
                    ccContainerCache oCache = ccObjectManager.getContainerCache(oContainerType);
                    ArrayList oContainers = oCache.getAllContainers();
                    for (int oCacheContainerIndex = 0; oCacheContainerIndex < oContainers.Count; oCacheContainerIndex++)
                    {
                        acContainer oContainer = oContainers[oCacheContainerIndex] as acContainer;
                        if (oContainer != null && oContainer.getLineItem() != null)
                        {
                            oContainer.getLineItem().TableDataRow.populateDataRow(oContainer);
                            oContainer.getLineItem().TableDataRow.populateDataRow(oContainer.getLineItem());
                            ArrayList oContainerDocuments = oContainer.getAllDocuments();
                            for (int oCacheDocumentIndex = 0; oCacheDocumentIndex < oContainerDocuments.Count; oCacheDocumentIndex++)
                            {
                                acDocument oDocument = oContainerDocuments[oCacheDocumentIndex] as acDocument;
                                if (oDocument != null && oDocument.getLineItem() != null)
                                {
                                    oDocument.getLineItem().TableDataRow.populateDataRow(oDocument);
                                    oDocument.getLineItem().TableDataRow.populateDataRow(oDocument.getLineItem());
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }
        #endregion
        #region public ccList getList(String sListName)
        /// <summary>
        /// An unknown name returns null instead of throwing.
        /// </summary>
        public ccList getList(String sListName)
        {
            if (oListTable.ContainsKey(sListName))
            {
                return (ccList)oListTable[sListName];
            }
            else
            {
                return CreateList(sListName);
            }
        }
        private ccList CreateList(String sListName)
        {
            enumObjectTypes? eObjectType = CanHaveListOfThatType(sListName);
            if (!eObjectType.HasValue)
            {
                return null;
            }
            return CreateList(eObjectType.Value);
        }

        /// <summary>
        /// Matches the exact enum name among aoListObjectTypes and returns null when there is no
        /// match.
        /// </summary>
        public enumObjectTypes? CanHaveListOfThatType(String sListName)
        {
            foreach (enumObjectTypes oObjectType in aoListObjectTypes)
            {
                if (oObjectType.ToString() == sListName)
                {
                    return oObjectType;
                }
            }
            return null;
        }
        #endregion
        #region public ccList getList(enumObjectTypes eObjectTypes)
        /// <summary>
        /// Builds and caches the list on first use; a type outside aoListObjectTypes returns null.
        /// </summary>
        public ccList getList(enumObjectTypes eObjectTypes)
        {
            if (oListTable.ContainsKey(eObjectTypes.ToString()))
            {
                return (ccList)oListTable[eObjectTypes.ToString()];
            }
            else
            {
                if (!CanHaveListOfThatType(eObjectTypes))
                {
                    return null;
                }
                return CreateList(eObjectTypes);
            }
        }
        #endregion
        #region private ccList CreateList(enumObjectTypes eListObjectType)
        private ccList CreateList(enumObjectTypes eListObjectType)
        {
            // The item type is found by removing trailing 'I' and 'd' characters and parsing the
            // rest while ignoring case, e.g. "PaymentTypeId" becomes "PaymentType".
            enumObjectTypes objectItemType = (enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), eListObjectType.ToString().TrimEnd("Id".ToCharArray()), true);
            ccList oNewList = new ccList(null, eListObjectType, objectItemType);
            oNewList.IsManageable = isListManageable(eListObjectType);
            // Callers reach this only after finding no entry, so the key is not there yet and Add
            // does not throw.
            oListTable.Add(eListObjectType.ToString(), oNewList);
            return oNewList;
        }
        #endregion
        private Boolean CanHaveListOfThatType(enumObjectTypes eListObjectType)
        {
            foreach (enumObjectTypes oObjectType in aoListObjectTypes)
            {
                if (oObjectType == eListObjectType)
                {
                    return true;
                }
            }
            return false;
        }
        #region public ccID GetListAutoPopulateID(enumObjectTypes eListObjectType)
        /// <summary>
        /// eListObjectType must be in aoListObjectTypes, because getList returns null otherwise.
        /// When nothing usable is selected, cabinet lists fall back to the fixed ID and all others
        /// to the empty item's ID.
        /// </summary>
        public ccID GetListAutoPopulateID(enumObjectTypes eListObjectType)
        {
            ccListItem oListItem = getList(eListObjectType).LastItemSelected;
            if (oListItem != null && !oListItem.Deleted)
            {
                return oListItem.ID;
            }
            else
            {
                if (eListObjectType.Equals(enumObjectTypes.CabinetNameId))
                {
                    return new ccID("-2392"); // HDSK_CABINET_NAME_ID
                }
                else
                {
                    return new ccID(ccList.NO_ITEM_SELECTED.ToString());
                }
            }
        }
        #endregion
        private void clear()
        {
            oListTable.Clear();
            ListItemSynonymsTable.Clear();
        }


        /// <summary>
        /// Types without a case return NOTHING. The three contact name item types all map to
        /// ContactNameId.
        /// </summary>
        public static enumObjectTypes getListTypeFromItemType(enumObjectTypes eItemObjectType)
        {
            switch (eItemObjectType)
            {
                case enumObjectTypes.ActionType: return enumObjectTypes.ActionTypeId;
                case enumObjectTypes.CabinetName: return enumObjectTypes.CabinetNameId;
                case enumObjectTypes.City: return enumObjectTypes.CityId;
                case enumObjectTypes.ClientName: return enumObjectTypes.ClientNameId;
                case enumObjectTypes.ContactType: return enumObjectTypes.ContactTypeId;
                case enumObjectTypes.Country: return enumObjectTypes.CountryId;
                case enumObjectTypes.DrawerName: return enumObjectTypes.DrawerNameId;
                case enumObjectTypes.ExpenseCategory: return enumObjectTypes.ExpenseCategoryId;
                case enumObjectTypes.LocationName: return enumObjectTypes.LocationNameId;
                case enumObjectTypes.MeetingPoint: return enumObjectTypes.MeetingPointId;
                case enumObjectTypes.PaymentType: return enumObjectTypes.PaymentTypeId;
                case enumObjectTypes.PhoneType: return enumObjectTypes.PhoneTypeId;
                case enumObjectTypes.Prefix: return enumObjectTypes.PrefixId;
                case enumObjectTypes.ProjectName: return enumObjectTypes.ProjectNameId;
                case enumObjectTypes.PurposeName: return enumObjectTypes.PurposeNameId;
                case enumObjectTypes.State: return enumObjectTypes.StateId;
                case enumObjectTypes.Suffix: return enumObjectTypes.SuffixId;
                case enumObjectTypes.TaxSchedule: return enumObjectTypes.TaxScheduleId;
                case enumObjectTypes.Title: return enumObjectTypes.TitleId;
                case enumObjectTypes.User: return enumObjectTypes.UserId;
                case enumObjectTypes.ContactName:
                case enumObjectTypes.ContactFirstName:
                case enumObjectTypes.ContactLastName: return enumObjectTypes.ContactNameId;
                case enumObjectTypes.VendorName: return enumObjectTypes.VendorNameId;
                case enumObjectTypes.DigDocConUserLookup1: return enumObjectTypes.DigDocConUserLookup1Id;
                case enumObjectTypes.DigDocConUserLookup2: return enumObjectTypes.DigDocConUserLookup2Id;
                case enumObjectTypes.DigitalDocType: return enumObjectTypes.DigitalDocTypeId;
                case enumObjectTypes.DigitalDocTopic: return enumObjectTypes.DigitalDocTopicId;
                case enumObjectTypes.Author: return enumObjectTypes.AuthorId;
                case enumObjectTypes.DigDocUserLookup1: return enumObjectTypes.DigDocUserLookup1Id;
                case enumObjectTypes.DigDocUserLookup2: return enumObjectTypes.DigDocUserLookup2Id;
                case enumObjectTypes.QuickenAccount: return enumObjectTypes.QuickenAccountId;
            }
            return enumObjectTypes.NOTHING;
        }

        /// <summary>
        /// Inverse of getListTypeFromItemType, except that the contact first and last name list
        /// types both map back to ContactName. Unknown types return NOTHING.
        /// </summary>
        public static enumObjectTypes getItemTypeFromListType(enumObjectTypes eListObjectType)
        {
            switch (eListObjectType)
            {
                case enumObjectTypes.ActionTypeId: return enumObjectTypes.ActionType;
                case enumObjectTypes.CabinetNameId: return enumObjectTypes.CabinetName;
                case enumObjectTypes.CityId: return enumObjectTypes.City;
                case enumObjectTypes.ClientNameId: return enumObjectTypes.ClientName;
                case enumObjectTypes.ContactTypeId: return enumObjectTypes.ContactType;
                case enumObjectTypes.CountryId: return enumObjectTypes.Country;
                case enumObjectTypes.DrawerNameId: return enumObjectTypes.DrawerName;
                case enumObjectTypes.ExpenseCategoryId: return enumObjectTypes.ExpenseCategory;
                case enumObjectTypes.LocationNameId: return enumObjectTypes.LocationName;
                case enumObjectTypes.MeetingPointId: return enumObjectTypes.MeetingPoint;
                case enumObjectTypes.PaymentTypeId: return enumObjectTypes.PaymentType;
                case enumObjectTypes.PhoneTypeId: return enumObjectTypes.PhoneType;
                case enumObjectTypes.PrefixId: return enumObjectTypes.Prefix;
                case enumObjectTypes.ProjectNameId: return enumObjectTypes.ProjectName;
                case enumObjectTypes.PurposeNameId: return enumObjectTypes.PurposeName;
                case enumObjectTypes.StateId: return enumObjectTypes.State;
                case enumObjectTypes.SuffixId: return enumObjectTypes.Suffix;
                case enumObjectTypes.TaxScheduleId: return enumObjectTypes.TaxSchedule;
                case enumObjectTypes.TitleId: return enumObjectTypes.Title;
                case enumObjectTypes.UserId: return enumObjectTypes.User;
                case enumObjectTypes.ContactNameId:
                case enumObjectTypes.ContactFirstNameId:
                case enumObjectTypes.ContactLastNameId: return enumObjectTypes.ContactName; 
                case enumObjectTypes.VendorNameId: return enumObjectTypes.VendorName;
                case enumObjectTypes.DigDocConUserLookup1Id: return enumObjectTypes.DigDocConUserLookup1;
                case enumObjectTypes.DigDocConUserLookup2Id: return enumObjectTypes.DigDocConUserLookup2;
                case enumObjectTypes.DigitalDocTypeId: return enumObjectTypes.DigitalDocType;
                case enumObjectTypes.DigitalDocTopicId: return enumObjectTypes.DigitalDocTopic;
                case enumObjectTypes.AuthorId: return enumObjectTypes.Author;
                case enumObjectTypes.DigDocUserLookup1Id: return enumObjectTypes.DigDocUserLookup1;
                case enumObjectTypes.DigDocUserLookup2Id: return enumObjectTypes.DigDocUserLookup2;
                case enumObjectTypes.QuickenAccountId: return enumObjectTypes.QuickenAccount;
            }
            return enumObjectTypes.NOTHING;
        }

        /// <summary>
        /// Writes the value text under sListItemName and the item itself under sObjectName, or null
        /// for ID 0. GetItemById throws for an ID not in the list.
        /// </summary>
        public void GetObjectListValueForExport(SerializationInfo info, String sObjectName, ref Int32 iListId, enumObjectTypes eObjectType, String sListItemName)
        {
            info.AddValue(sListItemName, getList(eObjectType.ToString()).GetItemById(iListId).ItemValue);
            if (iListId != ccList.NO_ITEM_SELECTED)
            {
                ccListItem oListItem = getList(eObjectType.ToString()).GetItemById(iListId);
                if (oListItem.ObjectType.Equals(enumObjectTypes.TaxSchedule))
                {
                    // Exports a clone, so removing the prefix does not change the stored item.
                    oListItem = oListItem.Clone() as ccListItem;
                    if (oListItem != null)
                    {
                        String[] formItemParts = oListItem.ItemValue.Split(new String[] { ccList.FORM_ITEM_SEPERATOR }, StringSplitOptions.None);
                        // Keeps the text after the first separator, e.g. "No Form::X" exports as
                        // "X". Tax schedule values must contain the separator, or the index 1
                        // lookup throws.
                        oListItem.ItemValue = formItemParts[1];
                    }
                }
                info.AddValue(sObjectName, oListItem);
            }
            else
            {
                info.AddValue(sObjectName, null);
            }
        }

        /// <summary>
        /// Returns a new list each time, so callers cannot change the static array.
        /// </summary>
        public static List<Int32> GetDisabledListItemIDs()
        {
            return new List<Int32>(aiDISABLED_LIST_ITEMS);
        }
    }
}
