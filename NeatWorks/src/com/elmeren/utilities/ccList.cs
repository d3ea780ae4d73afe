/*
 * Keeps one named pick-list of ccListItem values in a dictionary keyed by each item's ID string,
 * loads it from the database and remembers which item was picked last. While in transaction mode,
 * every read and edit goes through a cloned copy of the dictionary. EndTransactionManagement
 * either saves that copy and makes it the live set or discards it. Outside transaction mode, edits
 * such as SetItem and DeleteItem write to the database at once. Saving re-keys items whose ID
 * changed on save, and vendor, payment type and expense category lists are also mirrored to an XML
 * file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Utilities;
using MiraTro.Components.Branding;
using com.elmeren.gui.forms;

namespace com.elmeren.utilities
{
    class ccList : acNRBase, ITransactionable, IEnumerable
    {
        public const int NO_ITEM_SELECTED = 0;
        public const int UNITED_STATES_INDEX = -865;
        public const int NON_DEDUCTIBLE_INDEX = -2367;
        public const String FORM_ITEM_SEPERATOR = "::";

        public static readonly ccListItem EmptyListItem = new ccListItem(new ccID(0), "");

        /// <summary>
        /// Only the ID of the last picked item is kept; the LastItemSelected getter looks the item
        /// up again on every read.
        /// </summary>
        private ccID oLastItemSelectedID;
        /// <summary>
        /// Committed items, keyed by ID string. An item created by SetItem keeps its upper-case
        /// GUID key until a save re-keys it under the ID it has after save.
        /// </summary>
        private Dictionary<String, ccListItem> _listItems = new Dictionary<String, ccListItem>();
        /// <summary>
        /// The type of the items themselves, e.g. PaymentType; used to build each item and to
        /// choose the XML file and the comparer.
        /// </summary>
        private readonly enumObjectTypes _listItemObjectType;
        /// <summary>
        /// Holds the list's own type passed to the constructor (e.g. PaymentTypeId); used for the
        /// user session's last value, default picks and delete checks.
        /// </summary>
        private readonly enumObjectTypes _listItemIdObjectType;
        private bool bInTransaction = false;
        /// <summary>
        /// Working copy used only between StartTransactionManagement and EndTransactionManagement;
        /// it is set to null once the transaction ends.
        /// </summary>
        private Dictionary<String, ccListItem> _listItemsCopy = new Dictionary<String, ccListItem>();
        private bool bIsManageable = true;


        /// <summary>
        /// Loads the list from the database as soon as it is built, so a new list is already filled
        /// and has a last selected item.
        /// </summary>
        public ccList(ccID oID, enumObjectTypes listObjectType, enumObjectTypes listItemObjectType)
            : base(oID, listObjectType)
        {
            _listItemIdObjectType = listObjectType;
            _listItemObjectType = listItemObjectType;
            LoadList();
        }

        /// <summary>
        /// Rebuilds the active dictionary from the rows returned by load. When the same ID appears
        /// twice, a later row that is not deleted replaces the earlier one, and a later deleted row
        /// is ignored. Afterwards the last selected item is picked from the user session, or else
        /// from a per-type fallback.
        /// </summary>
        public void LoadList()
        {
            ArrayList alList = load(enumObjectTypes.SYSTEM);
            int iUserSessionLastValueId = ccObjectManager.getUserSession().getLastValueId(_listItemIdObjectType);

            ListItems.Clear();

            for (int idx = 0; idx < alList.Count; idx++)
            {
                // Rows that are not a ccID are skipped.
                ccID oListItemID = alList[idx] as ccID;
                if (oListItemID != null)
                {
                    // Rebuilds the ID with the item object type, so the key and the item both use
                    // the item type rather than whatever the loaded ID carried.
                    ccID oID = new ccID(alList[idx].ToString(), _listItemObjectType);
                    ccListItem oLoadListItem = new ccListItem(oID, _listItemObjectType);
                    bool bAdd = true;
                    
                    if (ListItems.ContainsKey(oID.ToString()))
                    {
                        if (!oLoadListItem.Deleted)
                        {
                            ListItems.Remove(oID.ToString());    // overwrite the previous with the new one if this is not deleted.
                        }
                        else
                        {
                            bAdd = false;    // Do not overwrite the previous with the new one because the new one is deleted.
                        }
                    }

                    if (bAdd)
                    {
                        ListItems.Add(oID.ToString(), oLoadListItem);

                        // A stored value of 0 means the session has no last value, so it never
                        // matches the empty item.
                        if (iUserSessionLastValueId != 0 && iUserSessionLastValueId == oLoadListItem.ID.ToInt())
                        {
                            LastItemSelected = oLoadListItem;
                        }
                    }
                }
            }

            if (LastItemSelected == null)
            {
                if (_listItemIdObjectType == enumObjectTypes.PaymentTypeId)
                {
                    // The dictionary indexer throws KeyNotFoundException if the default payment
                    // type ID is not among the loaded items.
                    LastItemSelected = ListItems[ccObjectManager.getUserRules().DefaultPaymentTypeID.ToString()];
                }
                else if (_listItemIdObjectType == enumObjectTypes.CabinetNameId)
                {
                    LastItemSelected = ListItems["-2392"]; ; // HDSK_CABINET_NAME_ID
                }
                else
                {
                    // LastItemSelected is still null here, so SortedItems sorts with a null
                    // last-selected ID, and the first non-deleted item in that order wins.
                    foreach (ccListItem oSortedListItem in SortedItems)
                    {
                        if (!oSortedListItem.Deleted)
                        {
                            LastItemSelected = oSortedListItem;
                            break;
                        }
                    }
                }
            }

            // Runs after the items are loaded so that a missing XML file is created with the
            // current contents.
            CheckForXmlFileAndCreateIfMissing();
        }

        #region public ArrayList GetSortedItems(IComparer comparer)
        public ArrayList GetSortedItems(IComparer comparer)
        {
            ArrayList oRetVal = new ArrayList(ListItems.Values);
            oRetVal.Sort(comparer);
            return oRetVal;
        }
        #endregion

        #region private Dictionary<String, ccListItem> ListItems
        /// <summary>
        /// Every member that reads or edits items goes through this property, so during a
        /// transaction they all see the working copy and leave the committed items untouched.
        /// </summary>
        private Dictionary<String, ccListItem> ListItems
        {
            get
            {
                if (bInTransaction)
                {
                    return _listItemsCopy;
                }
                else
                {
                    return _listItems;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads _listItems directly, so during a transaction it reports the committed count, not
        /// the working copy's.
        /// </summary>
        public Int32 Count
        {
            get
            {
                return _listItems.Count;
            }
        }

        #region public ArrayList SortedItems
        /// <summary>
        /// Builds and sorts a new ArrayList on every read, so callers get a snapshot they may
        /// change without affecting the list. Tax schedule items use their own comparer. Outside a
        /// transaction, each comparer is given the ID of the last selected item that is not
        /// deleted.
        /// </summary>
        public ArrayList SortedItems
        {
            get
            {
                ArrayList oRetVal = new ArrayList(ListItems.Values);
                IComparer oComparer;
                if(_listItemObjectType.Equals(enumObjectTypes.TaxSchedule))
                {
                    if (bInTransaction)
                    {
                        oComparer = new ccListItem.ccTaxCategoryListItemComparer(null); // No need to nest the last item selected.
                    }
                    else
                    {
                        oComparer = new ccListItem.ccTaxCategoryListItemComparer(GetLastItemSelectedID());
                    }
                }
                else
                {
                    if (bInTransaction)
                    {
                        oComparer = new ccListItem.ccListItemComparer(null);
                    }
                    else
                    {
                        oComparer = new ccListItem.ccListItemComparer(GetLastItemSelectedID());
                    }
                }
                oRetVal.Sort(oComparer);
                return oRetVal;

            }
        }
        #endregion

        #region IsItemDeleted(ccID id)
        public bool IsItemDeleted(ccID id)
        {
            return IsItemDeleted(id.ToString());
        }
        #endregion

        #region IsItemDeleted(String id)
        /// <summary>
        /// Throws KeyNotFoundException when the ID is not in the active dictionary.
        /// </summary>
        public bool IsItemDeleted(String id)
        {
            return ListItems[id.ToString()].Deleted;
        }
        #endregion

        #region bool IsManageable { get; set; }
        public bool IsManageable
        {
            get
            {
                return bIsManageable;
            }
            set
            {
                bIsManageable = value;
            }
        }
        #endregion

        #region public bool InTransactionMode
        public bool InTransactionMode
        {
            get
            {
                return bInTransaction ? true : false;
            }
        }
        #endregion

        #region public void StartTransactionManagement()
        /// <summary>
        /// Clones every item, so edits made during the transaction change the clones and not the
        /// committed objects.
        /// </summary>
        public void StartTransactionManagement()
        {
            bInTransaction = true;
            _listItemsCopy = DuplicateListItems(_listItems);
        }
        #endregion

        #region public void EndTransactionManagement(Boolean bSave)
        /// <summary>
        /// With bSave true, saves every item in the working copy inside one database transaction
        /// and then clones the copy into the committed set. With bSave false, the copy is simply
        /// dropped.
        /// </summary>
        public void EndTransactionManagement(Boolean bSave)
        {
            if (bSave)
            {
                try
                {
                    // The keys are copied first because the loop removes and adds dictionary
                    // entries, which would break a live enumeration.
                    ArrayList alListItems = new ArrayList(_listItemsCopy.Keys);
                    DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                    for (int i = 0; i < alListItems.Count; i++)
                    {
                        Object oKey = alListItems[i];
                        ccListItem oTempListItem = _listItemsCopy[oKey.ToString()];
                        if (oTempListItem != null)
                        {
                            oTempListItem.save();
                            // After save, an item whose ID is not "0" is re-filed under that ID;
                            // for example an item added under a GUID key is moved to whatever key
                            // its saved ID gives.
                            if (!oTempListItem.ID.ToString().Equals(NO_ITEM_SELECTED.ToString()))
                            {
                                _listItemsCopy.Remove(oKey.ToString());
                                _listItemsCopy.Add(oTempListItem.ID.ToString(), oTempListItem);
                            }
                            else
                            {
                                // An item whose ID is still "0" after save stays only if its old
                                // key is an integer; a GUID-keyed entry like that is dropped.
                                if (!(new ccID(oKey as String)).IsInt())
                                {
                                    _listItemsCopy.Remove(oKey.ToString());
                                }
                            }
                        }
                    }
                    DBConnection.CommitCurrentTransaction();

                    // Clones again, so the committed set and any later working copy never share
                    // item objects.
                    _listItems = DuplicateListItems(_listItemsCopy);
                }
                catch (Exception)
                {
                    // After a failed save the code below is not reached, so the list stays in
                    // transaction mode with its working copy.
                    DBConnection.RollBackCurrentTransaction();
                    throw;
                }
            }
            _listItemsCopy = null;
            bInTransaction = false;
        }
        #endregion
        #region public override void save()
        /// <summary>
        /// In transaction mode, commits the working copy and opens a new one so editing can go on.
        /// Otherwise saves every active item in one database transaction, re-keys it by its ID
        /// after save, and clears the last selection if that item is now deleted. Both paths then
        /// rewrite the XML file.
        /// </summary>
        public override void save()
        {
            try
            {
                if (InTransactionMode)
                {
                    EndTransactionManagement(true);
                    StartTransactionManagement();
                }
                else
                {
                    // A snapshot of the values, because the loop removes and re-adds dictionary
                    // entries.
                    ArrayList alListItems = new ArrayList(ListItems.Values);
                    DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                    foreach (ccListItem oListItem in alListItems)
                    {
                        // The key is captured before save because save may change the item's ID,
                        // and the old entry must be removed by its old key.
                        ccID tempListID = new ccID(oListItem.ID.ToString());
                        oListItem.save();
                        if (LastItemSelected != null && oListItem.ID.Equals(LastItemSelected.ID) && oListItem.Deleted)
                        {
                            LastItemSelected = null;
                        }
                        ListItems.Remove(tempListID.ToString());
                        ListItems.Add(oListItem.ID.ToString(), oListItem);
                    }
                    DBConnection.CommitCurrentTransaction();
                }
                SaveToXmlFile();
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }

        }
        #endregion

        /// <summary>
        /// Only vendor names, payment types and expense categories have an XML file; every other
        /// item type writes nothing.
        /// </summary>
        private void SaveToXmlFile()
        {
            switch (_listItemObjectType)
            {
                case enumObjectTypes.VendorName:
                    WriteToXmlFile(ccNameFactory.VENDOR_LIST_XML_FILE, XmlFileTemplates.VendorListTemplate);
                    break;
                case enumObjectTypes.PaymentType:
                    WriteToXmlFile(ccNameFactory.PAYMENTTYPE_LIST_XML_FILE, XmlFileTemplates.PaymentTypeListTemplate);
                    break;
                case enumObjectTypes.ExpenseCategory:
                    WriteToXmlFile(ccNameFactory.EXPENSECATEGORY_LIST_XML_FILE, XmlFileTemplates.ExpenseCategoryListTemplate);
                    break;
			}
        }

        /// <summary>
        /// Overwrites the file with one element per entry, holding its dictionary key and
        /// ItemValue. Deleted items are written too, and during a transaction the working copy is
        /// written. A null encoding makes XmlTextWriter write UTF-8, and disposing the writer
        /// closes any open elements.
        /// </summary>
        internal void WriteToXmlFile( String fullFileName, XmlFileTemplate xmlFileTemplate )
        {
            using( XmlTextWriter writer = new XmlTextWriter( fullFileName, null ) )
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument( true );
                writer.WriteStartElement( xmlFileTemplate.RootTagName );
                foreach( KeyValuePair<String, ccListItem> pair in ListItems )
                {
                    writer.WriteStartElement( xmlFileTemplate.ItemTagName );
                    writer.WriteElementString( xmlFileTemplate.IdTagName, pair.Key );
                    writer.WriteElementString( xmlFileTemplate.ValueTagName, pair.Value.ItemValue );
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the file only when the file for this item type does not exist yet; an existing
        /// file is left as it is until the next save.
        /// </summary>
        internal void CheckForXmlFileAndCreateIfMissing()
        {
            if ((_listItemObjectType == enumObjectTypes.VendorName && !File.Exists(ccNameFactory.VENDOR_LIST_XML_FILE)) ||
                (_listItemObjectType == enumObjectTypes.PaymentType && !File.Exists(ccNameFactory.PAYMENTTYPE_LIST_XML_FILE)) ||
                (_listItemObjectType == enumObjectTypes.ExpenseCategory && !File.Exists(ccNameFactory.EXPENSECATEGORY_LIST_XML_FILE)))
            {
                SaveToXmlFile();
            }
        }

        #region public override object delete(Boolean bHardDelete)
        /// <summary>
        /// Lists cannot be deleted as a whole; items are removed with DeleteItem or RemoveItem.
        /// </summary>
        public override object delete(Boolean bHardDelete)
        {
            throw new NotImplementedException("Cannot delete a list");
        }
        #endregion

        /// <summary>
        /// Clones every item and keys each clone by its own ID string rather than by its old key.
        /// Add throws ArgumentException if two items have the same ID.
        /// </summary>
        private static Dictionary<String, ccListItem> DuplicateListItems(IDictionary<String, ccListItem> original)
        {
            Dictionary<String, ccListItem> oRetVal = new Dictionary<String, ccListItem>();
            foreach (ccListItem sourceListItem in original.Values)
            {
                oRetVal.Add(sourceListItem.ID.ToString(), (ccListItem)sourceListItem.Clone());
            }
            return oRetVal;
        }

        /// <summary>
        /// Returns 0 (NO_ITEM_SELECTED) when the item may be deleted; DeleteItem treats any other
        /// value as a refusal and passes it back to its caller. The empty item with ID 0 returns 0
        /// without a database check.
        /// </summary>
        private Int32 VerifyListItemCanBeDeleted(ccID oListItemID)
        {
            Int32 iListItemID = oListItemID.ToInt();

            if (iListItemID == NO_ITEM_SELECTED)
            {
                return iListItemID;
            }
            else
            {
                return ccListManagementUtil.CheckIfListItemCanBeDeleted(ccObjectManager.getCurrentUserID(), _listItemObjectType, _listItemIdObjectType, iListItemID);
            }
        }
        /// <summary>
        /// Skips the empty item (ID 0) and deleted items.
        /// </summary>
        public Dictionary<int, String> ConvertToIntKeyedDictionary()
        {
            Dictionary<int, String> oRetVal = new Dictionary<int, String>();
            foreach (ccListItem oListItem in ListItems.Values)
            {
                if ((oListItem.ID.ToInt() != 0) && (!oListItem.Deleted))
                {
                    oRetVal.Add(oListItem.ID.ToInt(), oListItem.ItemValue);
                }
            }
            return oRetVal;
        }

        #region public void RemoveItem(ccID oID)
        /// <summary>
        /// Clears the last selection first so that it never points at a removed item. Removing a
        /// key that is not present does nothing.
        /// </summary>
        public void RemoveItem(ccID oID)
        {
            if (LastItemSelected != null && LastItemSelected.ID.Equals(oID))
            {
                LastItemSelected = null;
            }
            ListItems.Remove(oID.ToString());
        }
        #endregion
        #region public ArrayList GetSortedItemList(Boolean excludeDeleted)
        /// <summary>
        /// Copies the active items, optionally drops deleted ones, and sorts the copy with the
        /// given comparer.
        /// </summary>
        public ArrayList GetSortedItemList(Boolean excludeDeleted, ccListItem.ccListItemComparer comparer)
        {
            ArrayList oRetVal = new ArrayList(ListItems.Values);
            if (excludeDeleted)
            {
                for (int i = 0; i < oRetVal.Count; i++)
                {
                    ccListItem oListItemValue = (ccListItem)oRetVal[i];
                    if (oListItemValue.Deleted)
                    {
                        oRetVal.RemoveAt(i);
                        // Steps back after RemoveAt because the next element shifts into slot i;
                        // with items [A deleted, B deleted, C], both A and B are removed and C is
                        // kept.
                        i--;
                    }
                }
            }
            oRetVal.Sort(comparer);
            return oRetVal;
        }
        #endregion
        #region public Boolean DeleteItem(int position, Int32& returnValue)
        /// <summary>
        /// The position is an index into SortedItems, so it has to come from the same ordering the
        /// caller showed. Returns true only when the item was deleted, and returnValue gets the
        /// delete check's result whenever an item is found at that position.
        /// </summary>
        public Boolean DeleteItem(int position, ref Int32 returnValue)
        {
            try
            {
                ArrayList itemList = SortedItems;
                int itemCount = itemList.Count;

                if (position >= itemCount || position < 0)   // can't delete if position >= number of items in list or position is < 0.
                {
                    return false;
                }

                ccListItem item = itemList[position] as ccListItem;

                if (item != null)
                {
                    returnValue = VerifyListItemCanBeDeleted(item.ID);
                    if (returnValue == NO_ITEM_SELECTED)
                    {
                        // Outside a transaction the item is soft-deleted in the database right
                        // away. Inside one, only its Deleted flag is set, and the deletion is
                        // written when the transaction is saved.
                        if (!bInTransaction)
                        {
                            DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                            item.delete(false);
                            if (item.Deleted && LastItemSelected != null && item.ID.Equals(LastItemSelected.ID))
                            {
                                LastItemSelected = null;
                            }
                            DBConnection.CommitCurrentTransaction();
                        }
                        else
                        {
                            item.Deleted = true;
                        }
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }
        #endregion
        #region public void SetItem(object oListItem)
        /// <summary>
        /// Adds or revives the value and marks it as the last selected item.
        /// </summary>
        public void SetItem(object oListItem)
        {
            SetItem(oListItem, true);
        }
        #endregion

        #region public void SetItem(Object oListItem, Boolean bMarkAsLastSelected)
        /// <summary>
        /// Accepts either a ccListItem or any object whose ToString gives the value text. An
        /// existing item that matches is revived and reused instead of adding a duplicate. Outside
        /// a transaction the item is saved and the XML file rewritten at once.
        /// </summary>
        public void SetItem(Object oListItem, Boolean bMarkAsLastSelected)
        {
            // An object whose text is empty is ignored, so no blank item is ever added.
            if (oListItem.ToString() == "")
            {
                return;
            }

            ArrayList oTheArray = new ArrayList(ListItems.Values);
            int ix1 = oTheArray.Count;

            ccListItem setItem;
            if (oListItem is ccListItem)
            {
                setItem = oListItem as ccListItem;
            }
            else
            {
                // A new value gets an upper-case GUID as a temporary key until a save gives it its
                // stored ID.
                setItem = new ccListItem(new ccID(Guid.NewGuid().ToString().ToUpper()), _listItemObjectType, oListItem.ToString());
            }

            for (Int32 iEnumeratorIndex = 0; iEnumeratorIndex < ix1; iEnumeratorIndex++)
            {
                ccListItem oCheckLI = (ccListItem)oTheArray[iEnumeratorIndex];

                if (oCheckLI.Equals(setItem))
                {    // Matching strings

                    oCheckLI.ItemValue = setItem.ItemValue;    // Just in case cases/spacing changed
                    oCheckLI.Deleted = false;
                    setItem = oCheckLI;
                    break;
                }
            }

            if (!bInTransaction)
            {
                setItem.save();
            }
            AddItem(setItem);
            if (!bInTransaction)
            {
                SaveToXmlFile();
            }

            if (bMarkAsLastSelected)
            {
                LastItemSelected = setItem;
            }
        }
        #endregion

        public void AddItem(ccListItem oListItem)
        {
            // Assigning through the indexer replaces any entry with the same key instead of
            // throwing.
            ListItems[oListItem.ID.ToString()] = oListItem;
        }

        /// <summary>
        /// Merges an item from an export into this list and returns the local object that now
        /// stands for it. A negative ID marks a system value, which is matched by ID. A positive or
        /// non-integer ID is matched by value text, because that ID may come from another machine.
        /// Any other ID (e.g. 0) is returned as it came, without changes.
        /// </summary>
        public ccListItem ImportItem(ccListItem oListItem, Boolean bAllowSystemValueUpdates)
        {
            if (oListItem.ID.ToInt() < 0)   // Importing an exported system list item.
            {
                ccListItem oLocalSystemValue = getValueById(oListItem.ID);
                if (oLocalSystemValue != null)
                {
                    if (bAllowSystemValueUpdates)
                    {
                        oLocalSystemValue.ItemValue = oListItem.ItemValue;
                    }
                    oLocalSystemValue.Deleted = false;

                    oLocalSystemValue.save();
                    ccObjectManager.DeletedListItemCache.Reload();    // Must save before the reload.
                    AddItem(oLocalSystemValue);

                    oListItem = oLocalSystemValue;
                }
                else
                {
                    oListItem.save();
                    if (oListItem.ObjectType.Equals(enumObjectTypes.TaxSchedule))
                    {
                        // A new tax schedule value gets the "No Form" prefix and the separator,
                        // e.g. "X" becomes "No Form::X"; GetObjectListValueForExport strips that
                        // part again on export.
                        oListItem.ItemValue = "No Form" + FORM_ITEM_SEPERATOR + oListItem.ItemValue;
                    }
                    // Add is safe here because getValueById found no entry with this key.
                    ListItems.Add(oListItem.ID.ToString(), oListItem);
                }
            }
            else if (oListItem.ID.ToInt() > 0 || !oListItem.ID.IsInt())   // Importing a list item that isn't a system value (not negative), it may have originated on another machine.
            {
                ccID oListItemID = GetIDByValue(oListItem.ItemValue);
                if (oListItemID == null)
                {
                    // Creates the missing value without changing the last selection.
                    SetItem(oListItem.ItemValue, false);
                }

                // A second lookup by value, so that the object returned is the one stored in this
                // list, whether just created or already there.
                oListItem = getValueById(GetIDByValue(oListItem.ItemValue)); // use existing related list item value object.
                // Must have been previously deleted, since we found it in this computer's local database.
                if (oListItem.Deleted)
                {
                    oListItem.Deleted = false;
                    oListItem.save();
                    ccObjectManager.DeletedListItemCache.Reload();
                }
                AddItem(oListItem);
            }

            return oListItem;
        }

        #region public ccListItem LastItemSelected
        /// <summary>
        /// Stores only the ID, so a later read returns null once the item is removed, returns
        /// EmptyListItem for ID "0", and during a transaction returns the working copy's clone.
        /// </summary>
        public ccListItem LastItemSelected
        {
            get
            {
                if (oLastItemSelectedID == null)
                {
                    return null;
                }
                else
                {
                    return getValueById(oLastItemSelectedID);
                }
            }
            set
            {
                if (value == null)
                {
                    oLastItemSelectedID = null;
                }
                else
                {
                    oLastItemSelectedID = value.ID;
                }
            }
        }
        #endregion
        #region public ccID GetLastItemSelectedID()
        /// <summary>
        /// Returns null when nothing is selected or the selected item is deleted; SortedItems
        /// passes this to its comparer.
        /// </summary>
        public ccID GetLastItemSelectedID()
        {
            ccListItem oLastItemSelected = LastItemSelected;
            if (oLastItemSelected == null)
            {
                return null;
            }
            else if (LastItemSelected.Deleted)
            {
                return null;
            }
            return oLastItemSelected.ID;
        }
        #endregion
        #region public ccListItem this[int index]
        /// <summary>
        /// Returns null when the index is past the end. Each access sorts the list again, and a
        /// negative index is passed straight to ArrayList and throws.
        /// </summary>
        public ccListItem this[int index]
        {
            get
            {
                if (index + 1 > SortedItems.Count)
                {
                    return null;
                }
                else
                {
                    return SortedItems[index] as ccListItem;
                }
            }
        }
        #endregion
        #region public String GetValue(int id)
        /// <summary>
        /// Throws KeyNotFoundException for an unknown ID; the text comes from the item's ToString.
        /// </summary>
        public String GetValue(int id)
        {
            return ListItems[id.ToString()].ToString();
        }
        #endregion
        #region public ccID GetIDByValue(String sValue)
        public ccID GetIDByValue(String sValue)
        {
            return GetIDByValue(sValue, false);
        }
        #endregion

        #region public ccID GetIDByValue(String sValue, Boolean bAddIfMissing)
        /// <summary>
        /// Finds the first item whose Equals accepts the string. A deleted match is revived only
        /// when bAddIfMissing is true; otherwise its ID is returned anyway. An empty string always
        /// maps to the empty item's ID.
        /// </summary>
        public ccID GetIDByValue(String sValue, Boolean bAddIfMissing)
        {

            if (sValue == "")
            {
                return EmptyListItem.ID;
            }

            foreach (ccListItem oListItem in ListItems.Values)
            {

                if (oListItem.Equals(sValue))
                {    // Matching strings
                    if (oListItem.Deleted)
                    {
                        if (bAddIfMissing)
                        {
                            oListItem.Deleted = false;
                            oListItem.save();
                        }
                    }
                    return oListItem.ID;
                }
            }
            if (bAddIfMissing)
            {
                // SetItem marks the new item as last selected, which is how its ID is read back on
                // the next line.
                SetItem(sValue);

                return GetLastItemSelectedID();
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Unlike getValueById, an unknown ID throws instead of returning null.
        /// </summary>
        public ccListItem GetItemById(int iValueId)
        {
            if (iValueId == NO_ITEM_SELECTED)
            {
                return EmptyListItem;
            }
            if (ListItems.ContainsKey(iValueId.ToString()))
            {
                return ListItems[iValueId.ToString()];
            }
            throw new Exception("List Id " + iValueId + " not.");
        }

        /// <summary>
        /// Compares by ID string, so "0" gives EmptyListItem and an unknown ID gives null.
        /// </summary>
        public ccListItem getValueById(ccID oValueId)
        {
            if (oValueId.ToString().Equals(NO_ITEM_SELECTED.ToString()))
            {
                return EmptyListItem;
            }
            if (ListItems.ContainsKey(oValueId.ToString()))
            {
                return ListItems[oValueId.ToString()];
            }

            return null;
        }

        #region public Boolean Contains(ccID valueId)
        public Boolean Contains(ccID valueId)
        {
            if (ListItems.ContainsKey(valueId.ToString()))
            {
                return true;
            }
            return false;
        }
        #endregion
        #region public Boolean ExistsInList(String sValue, Boolean bIncludeDeleted)
        /// <summary>
        /// Compares upper-cased texts, so "abc" and "ABC" count as the same value.
        /// </summary>
        public Boolean ExistsInList(String sValue, Boolean bIncludeDeleted)
        {
            foreach (ccListItem oListItem in ListItems.Values)
            {
                if ((oListItem.ItemValue.ToUpper()).Equals((sValue.ToUpper())))
                {
                    if (bIncludeDeleted || !oListItem.Deleted)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region public IEnumerator GetEnumerator()
        /// <summary>
        /// Enumerates a sorted snapshot, so the list may be changed inside a foreach over it
        /// without breaking the loop.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return SortedItems.GetEnumerator();
        }
        #endregion
    }
}
