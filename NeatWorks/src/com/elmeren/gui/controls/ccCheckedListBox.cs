/*
 * A checked list control that shows the items of the list named by a grid descriptor's field,
 * checking the IDs passed in. Deleted and disabled items are hidden, and most list types get a
 * "MISSING DATA" item at the end. setList builds a candidate collection and replaces Items only
 * when it differs from the current one in count, item values or check states. getCheckedIDs and
 * getIDsForMatchingText read IDs back. A list set through ListOverride before setList replaces the
 * sorted source for both display and text matching.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.elmeren.state;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace com.elmeren.gui.controls {
    class ccCheckedListBox : CheckedListBoxControl {
        #region Member Declarations
        /// <summary>
        /// Set by setList, and null when the field has no list. Without an override,
        /// getIDsForMatchingText reads it, so setList must run first.
        /// </summary>
        private ccList _itemList;
        private ArrayList _overrideList = null;			//can override the list that lists are drawn from if need to
        private readonly IListManager _listManager;
        #endregion

        public ArrayList ListOverride
        {
            set
            {
                _overrideList = value;
            }
        }

        /// <summary>
        /// Field initializer, so both constructors load the disabled IDs once per control.
        /// </summary>
        private readonly List<int> _disabledListItemIDs = ccListManager.GetDisabledListItemIDs();

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ccCheckedListBox"/> class.
        /// </summary>
        public ccCheckedListBox() {
            _listManager = ccObjectManager.getListManager();
        }

        /// <summary>
        /// Lets the caller supply the list manager instead of taking the one from ccObjectManager.
        /// </summary>
        public ccCheckedListBox(IListManager listManager)
        {
            _listManager = listManager;
        }
        #endregion

        #region Public Methods
        public void setList(ccGridDescriptor gridDescriptor, ArrayList preCheckedItems) {
            _itemList = _listManager.getList(gridDescriptor.FieldName);
            // An unknown field leaves Items as they were and _itemList null.
            if (_itemList == null) {
                return;
            }
            // Get the sorted list
            ArrayList sortedList;
            if (_overrideList != null) {
                // The override is used in its own order and is not sorted.
                sortedList = _overrideList;
            }
            else {
                sortedList = GetSortedList(gridDescriptor);
            }

            var listToCompare = BuildListForComparison(sortedList, preCheckedItems);

            if (ListsAreDifferent(Items, listToCompare)) {
                RepopulateList(listToCompare);
            }

            if (ListSupportsMissingDataPlaceholder(_itemList.ObjectType)) {
                var missingDataPlaceholder = GetMissingDataPlaceholder(gridDescriptor);
                // The placeholder is appended after the comparison and is not part of the compared
                // list. A copy of sortedList is passed so the override list is never changed, and
                // the extra entry makes the next call rebuild Items instead of adding to it.
                AddPlaceholderItemToList(new ArrayList(sortedList), preCheckedItems, missingDataPlaceholder);
            }
        }

        private void AddPlaceholderItemToList(ArrayList sortedList, ArrayList preCheckedItems, ccListItem missingDataPlaceholder)
        {
            sortedList.Add(missingDataPlaceholder);

            var checkState = preCheckedItems.Contains(missingDataPlaceholder.ID)
                                 ? CheckState.Checked
                                 : CheckState.Unchecked;

            Items.Add(new CheckedListBoxItem(missingDataPlaceholder, checkState));
        }

        /// <summary>
        /// Users, tax schedules and cabinet names get no placeholder; every other list type does.
        /// </summary>
        private static bool ListSupportsMissingDataPlaceholder(enumObjectTypes listType)
        {
            bool rv = true;
            if (listType.Equals(enumObjectTypes.UserId) ||
                listType.Equals(enumObjectTypes.TaxScheduleId) ||
                listType.Equals(enumObjectTypes.CabinetNameId))
            {
                rv = false;
            }

            return rv;
        }

        private ccListItem GetMissingDataPlaceholder(ccGridDescriptor gridDescriptor)
        {
            ccListItem missingDataPlaceholder;
            // ID-typed columns ("id" in any case) use the null GUID ID for the placeholder; all
            // other columns use ID "0".
            if (gridDescriptor.DBDataTypeName.ToLower().Equals("id"))
            {
                missingDataPlaceholder = new ccListItem(ccID.NULL_GUID_ID, "MISSING DATA");
            }
            else
            {
                missingDataPlaceholder = new ccListItem(new ccID("0"), "MISSING DATA");
            }
            return missingDataPlaceholder;
        }

        private void RepopulateList(CheckedListBoxItemCollection listToCompare)
        {
            Items.Clear();
            foreach(CheckedListBoxItem item in listToCompare)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// Returns true (rebuild) when the counts differ or the new list is empty. Otherwise it
        /// compares item by item: Value with != on object, which is reference equality, and
        /// CheckState. Example: three items each, with only the second check state different,
        /// returns true.
        /// </summary>
        private static bool ListsAreDifferent(CheckedListBoxItemCollection currentList, CheckedListBoxItemCollection listToCompare)
        {
            bool shouldRepopulateList = true;
            if (currentList.Count == listToCompare.Count && listToCompare.Count > 0) {
                //this is here because if you update a document, the item list should now contain the previously
                //selected items plus a newly added item, but there would still
                //be the same number of items that a light check would see
                shouldRepopulateList = false;
                for (int i = 0; i < listToCompare.Count; i++) {
                    if (currentList[i].Value != listToCompare[i].Value ||
                        currentList[i].CheckState != listToCompare[i].CheckState) {
                        shouldRepopulateList = true;
                        break;
                    }
                }
            }
            return shouldRepopulateList;
        }

        private CheckedListBoxItemCollection BuildListForComparison(ArrayList sortedList, ArrayList preCheckedItems)
        {
            // A standalone collection; RepopulateList moves its items into Items only when a
            // rebuild is needed.
            var itemsList = new CheckedListBoxItemCollection();
            // Populate each item
            foreach (ccListItem item in sortedList)
            {
                if (ThisItemShouldBeShown(item))
                {
                    CheckState eChecked = preCheckedItems.Contains(item.ID) ? CheckState.Checked : CheckState.Unchecked;
                    itemsList.Add(new CheckedListBoxItem(item, eChecked));
                }
            }
            return itemsList;
        }

        private bool ThisItemShouldBeShown(ccListItem item)
        {
            // Disabled IDs are held as ints, so the ID is converted with ToInt before the lookup.
            return !item.Deleted && !_disabledListItemIDs.Contains(item.ID.ToInt());
        }

        private ArrayList GetSortedList(ccGridDescriptor oDescriptor)
        {
            ArrayList aoSortedItems;
            //if we are looking at a tax schedule list, we need to sort by the Form and category id property (but not the form name)
            if (oDescriptor.FieldName.Equals(enumObjectTypes.TaxScheduleId.ToString())) {
                aoSortedItems = _itemList.GetSortedItems(new ccListItem.ccTaxCategoryListItemComparer(null));
            }
            else {
                aoSortedItems = _itemList.GetSortedItems(new ccListItem.ccListItemComparer(null));
            }
            return aoSortedItems;
        }

        public ArrayList getCheckedIDs() {
            ArrayList aoIDs = new ArrayList();
            // The placeholder's ID is included when it is checked.
            foreach (int iIndex in CheckedIndices) {
                ccListItem oItem = Items[iIndex].Value as ccListItem;
                aoIDs.Add(oItem.ID);
            }
            return aoIDs;
        }

        /// <summary>
        /// A case-insensitive substring match over the unfiltered source, so deleted and disabled
        /// items that are not shown can still match. An empty sText matches every item.
        /// </summary>
        public ArrayList getIDsForMatchingText(string sText) {
            ArrayList aoIDs = new ArrayList();
            ArrayList aoIterator = null;
            if (_overrideList != null) {
                aoIterator = _overrideList;
            }
            else {
                aoIterator = _itemList.SortedItems;
            }
            for (int i = 0; i < aoIterator.Count; i++) {
                ccListItem oItem = aoIterator[i] as ccListItem;
                string sItemValue = oItem.ItemValue.ToUpper();
                if (sItemValue.IndexOf(sText.ToUpper()) != -1) {
                    aoIDs.Add(oItem.ID);
                }
            }
            return aoIDs;
        }

        public void SetCheckedStateForAll(bool bChecked)
        {
            // Covers every item in Items, including the placeholder.
            for (int i = 0; i < Items.Count; i++)
            {
                SetItemChecked(i, bChecked);
            }
        }
        #endregion
    }
}
