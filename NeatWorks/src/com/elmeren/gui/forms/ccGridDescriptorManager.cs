/*
 * Holds one set of grid column descriptors for a manager type, keeps them in several orders, and
 * saves or deletes them as a unit. Both public constructors collect descriptors, either by loading
 * them or by cloning another manager's, and pass them to SetupDescriptorManager. That method
 * registers each descriptor in a static registry shared by all instances, hooks the column-change
 * callback, and builds three arrays: one sorted by visible name, one sorted by column order, and
 * the visible subset. The comparison mode is a static setting on ccGridDescriptor, so each sort
 * sets it immediately before sorting. The visible array is a cache: only setup, VisibleCount,
 * ResetVisibleFields and the column callbacks rebuild it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.datamodel;
using com.elmeren.documents;
using System.Runtime.Serialization;

namespace com.elmeren.gui.forms
{
	[Serializable()]
	internal class ccGridDescriptorManager : acNRBase, IEnumerable
	{
		/// <summary>
		/// Sorted by column order after setup and after ResetVisibleFields; Clone copies from this
		/// array.
		/// </summary>
		private ccGridDescriptor[] aoAllOriginalOrderFields;
		/// <summary>
		/// Sorted by visible name; Count, the indexer, GetDescriptor(int), the enumerator, save and
		/// delete all use this array.
		/// </summary>
		private ccGridDescriptor[] aoAllSortedFields;
		/// <summary>
		/// Cached visible subset in column order; GetVisibleDescriptor and IsFieldVisible read it
		/// without refreshing it.
		/// </summary>
		private ccGridDescriptor[] aoVisibleFields;
	    private Dictionary<string, ccGridDescriptor> _gridDescriptors = new Dictionary<string, ccGridDescriptor>();
		/// <summary>
		/// Static, so it is shared by every manager; a later setup that has the same ID replaces
		/// the earlier entry.
		/// </summary>
		private static readonly Dictionary<ccID, ccGridDescriptor> _allGridDescriptors = new Dictionary<ccID, ccGridDescriptor>();
        /// <summary>
        /// Maps a menu position to a descriptor; SetMenuItemAssociation keeps the first descriptor
        /// added for each position.
        /// </summary>
        private readonly Dictionary<int, ccGridDescriptor> _menuTable = new Dictionary<int, ccGridDescriptor>();
        private readonly enumObjectTypes _descriptorType;

        /// <summary>
        /// Chains with a null profile ID and the current user ID as the last argument.
        /// </summary>
        public ccGridDescriptorManager(ccID oMyID, enumObjectTypes eObjectTypesManager, enumObjectTypes eObjectTypes)
            : this(null, oMyID, eObjectTypesManager, eObjectTypes, ccObjectManager.getCurrentUserID())
        {
        }

        /// <summary>
        /// Builds the descriptors from another manager's column-order array, so the new manager
        /// never shares descriptor objects with the source.
        /// </summary>
        private ccGridDescriptorManager(ccID oUserProfileID, ccID oMyID, enumObjectTypes eObjectTypesManager, enumObjectTypes eObjectTypes, ccGridDescriptor[] aoAllOriginalOrderFields)
            : base(oMyID, eObjectTypesManager)
        {
            _descriptorType = eObjectTypes;
            List<ccGridDescriptor> tempGridDescriptors = new List<ccGridDescriptor>(aoAllOriginalOrderFields.Length);
            foreach (ccGridDescriptor original in aoAllOriginalOrderFields)
            {
                ccGridDescriptor clone = original.Clone();
                // Recomputed for this manager instead of copied, and GroupID is replaced by the
                // new profile ID, which is null when Clone() is used.
                clone.IsVisibleInVisibilityContextMenu = DetermineIsVisibleInVisiblityContextMenu(clone);
                clone.GroupID = oUserProfileID;
                tempGridDescriptors.Add(clone);
            }
            SetupDescriptorManager(tempGridDescriptors, oUserProfileID, ccObjectManager.getCurrentUserID());
        }

        public ccGridDescriptorManager(ccID oUserProfileID, ccID oMyID, enumObjectTypes eObjectTypesManager, enumObjectTypes objectType, ccID oUserID)
            : base(oMyID, eObjectTypesManager)
{
    _descriptorType = objectType;
    // The profile ID, manager type and user ID are passed to DataStore in this order before load
    // reads them; load returns the IDs of the stored descriptors.
    ArrayList oHashtable = new ArrayList();
    oHashtable.Add(oUserProfileID);
    oHashtable.Add(eObjectTypesManager);
    oHashtable.Add(oUserID);
    DataStore.setData(oHashtable);
    ArrayList originalGridDescriptorIDs = load(enumObjectTypes.SYSTEM);
    List<ccGridDescriptor> tempGridDescriptors = new List<ccGridDescriptor>(originalGridDescriptorIDs.Count);
    ccGridDescriptor descriptor;

    // Each ID becomes a new descriptor of objectType; if nothing was loaded,
    // SetupDescriptorManager may seed defaults.
    foreach (ccID id in originalGridDescriptorIDs)
    {
        descriptor = new ccGridDescriptor(id, objectType);
        descriptor.IsVisibleInVisibilityContextMenu = DetermineIsVisibleInVisiblityContextMenu(descriptor);
        tempGridDescriptors.Add(descriptor);
    }

    SetupDescriptorManager(tempGridDescriptors, oUserProfileID, oUserID);
}

        /// <summary>
        /// The overall number of visible fields
        /// </summary>
        public int VisibleCount
	    {
			// Reading this count also rebuilds aoVisibleFields and leaves the static sort mode at
			// BY_ORDER.
			get
			{
                aoVisibleFields = ExtractVisibleFields();
                return aoVisibleFields.Length;
            }
		}

	    /// <summary>
	    /// Returns Dictionary of ccGridDescriptor objects, keyed by FieldName
	    /// </summary>
	    public Dictionary<string, ccGridDescriptor> GridDescriptors
	    {
		    get { return _gridDescriptors; }
	    }

		public ccGridDescriptorManager Clone()
		{
            // Passes a null ID, so the copy is not tied to this manager's identity or to a
            // profile.
            return new ccGridDescriptorManager(null, null, this.ObjectType, _descriptorType, aoAllOriginalOrderFields);
		}

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Only the name-sorted array is written here, under "oSortedDescriptorList", after the
            // base data.
            info.AddValue("oSortedDescriptorList", new ArrayList(aoAllSortedFields));
        }

		public override object delete(bool bHardDelete)
		{
			try
			{
				// All descriptor deletes run in one transaction, and each descriptor is passed
				// true. Any exception rolls back the whole batch, and the bare throw keeps the
				// original stack trace.
				MiraTro.Components.Database.DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                for (int i = 0; i < aoAllSortedFields.Length; i++)
                    aoAllSortedFields[i].delete(true);
                MiraTro.Components.Database.DBConnection.CommitCurrentTransaction();
				return this;
			}
			catch
			{
				MiraTro.Components.Database.DBConnection.RollBackCurrentTransaction();
				throw;
			}
		}

		public override void save()
		{
			try
			{
				// The saves are all-or-nothing in the same way: one failing descriptor rolls back
				// those already saved.
				MiraTro.Components.Database.DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);
                for (int i = 0; i < aoAllSortedFields.Length; i++)
                    aoAllSortedFields[i].save();
                MiraTro.Components.Database.DBConnection.CommitCurrentTransaction();
			}
			catch
			{
				MiraTro.Components.Database.DBConnection.RollBackCurrentTransaction();
				throw;
			}
		}

        private void SetupDescriptorManager(List<ccGridDescriptor> gridDescriptorList, ccID userProfileID, ccID userID)
        {
            columnChangedDelegate changeCallBack = ColumnChangedCallBack;
            // A user-profile manager with no loaded descriptors is seeded with 19 defaults. Their
            // sixth argument runs from 0 to 18, and each is created with true.
            if (_descriptorType == enumObjectTypes.UserProfileDescriptor && gridDescriptorList.Count == 0)
            {
                gridDescriptorList.Add(new ccGridDescriptor(43, 3, userID, userProfileID, 100, 0, true, new ccID("22")));
                gridDescriptorList.Add(new ccGridDescriptor(44, 3, userID, userProfileID, 100, 1, true, new ccID("25")));
                gridDescriptorList.Add(new ccGridDescriptor(50, 3, userID, userProfileID, 100, 2, true, new ccID("41")));
                gridDescriptorList.Add(new ccGridDescriptor(52, 3, userID, userProfileID, 100, 3, true, new ccID("8")));
                gridDescriptorList.Add(new ccGridDescriptor(53, 3, userID, userProfileID, 100, 4, true, new ccID("40")));
                gridDescriptorList.Add(new ccGridDescriptor(55, 3, userID, userProfileID, 100, 5, true, new ccID("55")));
                gridDescriptorList.Add(new ccGridDescriptor(51, 3, userID, userProfileID, 100, 6, true, new ccID("31")));
                gridDescriptorList.Add(new ccGridDescriptor(54, 3, userID, userProfileID, 100, 7, true, new ccID("11")));
                gridDescriptorList.Add(new ccGridDescriptor(62, 3, userID, userProfileID, 100, 8, true, new ccID("38")));
                gridDescriptorList.Add(new ccGridDescriptor(57, 3, userID, userProfileID, 100, 9, true, new ccID("10")));
                gridDescriptorList.Add(new ccGridDescriptor(58, 3, userID, userProfileID, 100, 10, true, new ccID("43")));
                gridDescriptorList.Add(new ccGridDescriptor(60, 3, userID, userProfileID, 100, 11, true, new ccID("26")));
                gridDescriptorList.Add(new ccGridDescriptor(56, 3, userID, userProfileID, 100, 12, true, new ccID("53")));
                gridDescriptorList.Add(new ccGridDescriptor(61, 3, userID, userProfileID, 100, 13, true, new ccID("17")));
                gridDescriptorList.Add(new ccGridDescriptor(59, 3, userID, userProfileID, 100, 14, true, new ccID("23")));
                gridDescriptorList.Add(new ccGridDescriptor(45, 3, userID, userProfileID, 100, 15, true, new ccID("54")));
                gridDescriptorList.Add(new ccGridDescriptor(47, 3, userID, userProfileID, 100, 16, true, new ccID("7")));
                gridDescriptorList.Add(new ccGridDescriptor(48, 3, userID, userProfileID, 100, 17, true, new ccID("21")));
                gridDescriptorList.Add(new ccGridDescriptor(49, 3, userID, userProfileID, 100, 18, true, new ccID("16")));
            }

            // create arrays to sort the fields
            aoAllSortedFields = new ccGridDescriptor[gridDescriptorList.Count];
            aoAllOriginalOrderFields = new ccGridDescriptor[gridDescriptorList.Count];
            int index = 0;
            foreach (ccGridDescriptor currentDescriptor in gridDescriptorList)
            {
                // Removing first lets Add replace an entry with the same ID without throwing.
                if (_allGridDescriptors.ContainsKey(currentDescriptor.ID))
                {
                    _allGridDescriptors.Remove(currentDescriptor.ID);
                }

                _allGridDescriptors.Add(currentDescriptor.ID, currentDescriptor);
                // The array slots receive the same object that was just stored in the registry.
                aoAllSortedFields[index] = _allGridDescriptors[currentDescriptor.ID];
                aoAllSortedFields[index].setDelegate(changeCallBack);
                aoAllOriginalOrderFields[index] = _allGridDescriptors[currentDescriptor.ID];
                index++;
            }
            // setSortType changes a static mode, so each sort must follow its own setSortType
            // call. Swapping these pairs would sort both arrays the same way.
            ccGridDescriptor.setSortType(enumGridDescriptor_SortTypes.BY_VISIBLENAME);
            Array.Sort(aoAllSortedFields);
            ccGridDescriptor.setSortType(enumGridDescriptor_SortTypes.BY_ORDER);
            Array.Sort(aoAllOriginalOrderFields);

            // Dictionary.Add throws ArgumentException if two descriptors share a FieldName.
            _gridDescriptors.Clear();
            foreach (ccGridDescriptor descriptor in aoAllSortedFields)
            {
                _gridDescriptors.Add(descriptor.FieldName, descriptor);
            }

            aoVisibleFields = ExtractVisibleFields();
        }

        /// <summary>
        /// Decides whether a descriptor is offered in the column visibility menu. This depends on
        /// the manager's ObjectType and the descriptor's DescriptorId.
        /// </summary>
        private bool DetermineIsVisibleInVisiblityContextMenu(ccGridDescriptor oGridDescriptor)
	    {
	        int id = oGridDescriptor.DescriptorId;

	        switch (ObjectType)
	        {
	            // For this manager type, any ID listed in the private enum below is hidden from
	            // the menu; for example, ID 29 (Image) returns false.
	            case enumObjectTypes.CMInfoDescriptor:
	                var enumValues = Enum.GetValues(typeof (enumNonVisibilityContextMenuCMInfoDescriptorIds));
	                foreach (int nonVisibilityContextMenuValue in enumValues)
	                {
	                    if (id == nonVisibilityContextMenuValue)
	                        return false;
	                }
	                return true;
	            default:
	                if (id == 10 ||
	                    id == 10 ||
	                    id == 29)
	                    return false;
	                return true;
	        }
	    }

		/// <summary>
		/// Rebuilds the visible cache and restores column order in aoAllOriginalOrderFields,
		/// leaving the static sort mode at BY_ORDER.
		/// </summary>
		public void ResetVisibleFields()
		{
			//Get the visible Fields
            aoVisibleFields = ExtractVisibleFields();

			// sort to original order
			ccGridDescriptor.setSortType(enumGridDescriptor_SortTypes.BY_ORDER);
            Array.Sort(aoAllOriginalOrderFields);
		}

        /// <summary>
        /// Extracts the visible fields
        /// </summary>
        private ccGridDescriptor[] ExtractVisibleFields()
        {
            // Filters from the name-sorted array, then sorts the copy by column order. If no field
            // is visible, an empty array is returned instead of null.
            ArrayList visibleFields = new ArrayList();

            foreach (ccGridDescriptor field in aoAllSortedFields)
                if (field.IsVisible)
                    visibleFields.Add(field);

            ccGridDescriptor[] values = new ccGridDescriptor[visibleFields.Count];
            visibleFields.CopyTo(values);
            ccGridDescriptor.setSortType(enumGridDescriptor_SortTypes.BY_ORDER);
            Array.Sort(values);
            return values;
        }

		public List<ccGridDescriptor> GetUserControlledGridDescriptors()
		{
			List<ccGridDescriptor> userControlledDescriptors = new List<ccGridDescriptor>(_gridDescriptors.Count);
			foreach (ccGridDescriptor descriptor in _gridDescriptors.Values)
			{
				// Excludes system descriptors and the two fields named here; all other descriptors
				// are returned.
				if (!(descriptor.IsSystem || descriptor.FieldName == "nr_cb_select" ||
                    descriptor.FieldName == "row_counter"))
					userControlledDescriptors.Add(descriptor);
			}
			return userControlledDescriptors;
		}

        /// <summary>
        /// Non-system descriptors are always returned. A system descriptor is returned only if it
        /// is visible and its FieldName is not a name in SystemFieldNames.
        /// </summary>
        public List<ccGridDescriptor> GetSearchableGridDescriptors()
        {
            List<ccGridDescriptor> result = new List<ccGridDescriptor>();
            bool excludeSystem = false;
            foreach (ccGridDescriptor descriptor in _gridDescriptors.Values)
            {
                if (descriptor.IsSystem)
                {
                    if (!descriptor.IsVisible)
                        excludeSystem = true;
                    else 
                    {
                        foreach (string name in Enum.GetNames(typeof(SystemFieldNames)))
                        {
                            if (descriptor.FieldName.Equals(name))
                            {
                                excludeSystem = true;
                                break;
                            }
                        }
                    }
                }

                if (!excludeSystem)
                    result.Add(descriptor);

                // Reset for each descriptor so that one exclusion does not carry over to the next.
                excludeSystem = false;
            }

            return result;
        }
        /// <summary>
        /// The overall number of fields
        /// </summary>
        public int Count
        {
            get { return aoAllSortedFields.Length; }
        }

        /// <summary>
        /// Returns the item by index
        /// </summary>
        public ccGridDescriptor this[int index]
        {
	        // Indexes the name-sorted array, not column order; an index out of range throws
	        // IndexOutOfRangeException.
	        get { return aoAllSortedFields[index]; }
        }


		/// <summary>
        /// Gets an ordered Descriptor
		/// </summary>
		/// <param name="iPosition"></param>
		/// <returns>the ccGridDescriptor at the position</returns>
		public ccGridDescriptor GetDescriptor(int iPosition)
		{
            return aoAllSortedFields[iPosition];
		}

        /// <summary>
        /// Gets a Descriptor with the specified column name
        /// </summary>
        /// <param name="sFieldName">Actual field name of descriptor</param>
        /// <returns>The ccGridDescriptor</returns>
        public ccGridDescriptor GetDescriptor(string sFieldName)
        {
            // Returns null for an unknown field name instead of throwing.
            return GridDescriptors.ContainsKey(sFieldName) ? GridDescriptors[sFieldName] : null;
        }

        public IEnumerator GetEnumerator()
		{
            return aoAllSortedFields.GetEnumerator();
        }
        
        public ccGridDescriptor GetDescriptorByID(int iDescriptorID)
		{
			// Linear search by DescriptorId; returns null when no descriptor matches.
			foreach (ccGridDescriptor descriptor in aoAllSortedFields)
				if (descriptor.DescriptorId == iDescriptorID)
					return descriptor;
			return null;
		}

        /// <summary>
        /// Gets the descriptor by visible/original order
        /// </summary>
        /// <param name="iPosition"></param>
        /// <returns>The ccGridDescriptor</returns>
        public ccGridDescriptor GetDescriptorSortedByVisibleIndex(int iPosition)
		{
            // Indexes the column-order array, despite the word "visible" in the name, so hidden
            // descriptors are included.
            return aoAllOriginalOrderFields[iPosition];
		}

		/// <summary>
        /// Gets visible Descritor
		/// </summary>
		/// <param name="iPosition"></param>
		/// <returns>ccGridDescriptor</returns>
        public ccGridDescriptor GetVisibleDescriptor(int iPosition)
		{
            // Reads the cached visible array, which can be stale if visibility changed since the
            // last refresh.
            return aoVisibleFields[iPosition];
		}

		public void SetMenuItemAssociation(int iMenuPosition, ccGridDescriptor oGridDescriptor)
		{
			if (!_menuTable.ContainsKey(iMenuPosition))
				_menuTable.Add(iMenuPosition, oGridDescriptor);
		}

		public ccGridDescriptor GetMenuItemAssociation(int iMenuPosition)
		{
			// Throws KeyNotFoundException for a position that was never associated.
			return _menuTable[iMenuPosition];
		}

		public int GetMenuItemIndex(ccGridDescriptor oDescriptor)
		{
			// Compares descriptors with == and returns the first matching menu position, or -1 if
			// there is none.
			foreach	(int key in _menuTable.Keys)
				if (_menuTable[key] == oDescriptor)
					return key;
			return -1;
		}

		public bool IsFieldVisible(string sFieldName)
		{
			bool bResult = false;
			// Uses the cached visible array, so it is only as current as the last refresh.
			foreach (ccGridDescriptor descriptor in aoVisibleFields)
			{
			    if (descriptor.FieldName == sFieldName)
				{
					bResult = true;
						break;
					}
			}
			return bResult;
		}

        /// <summary>
        /// Returns a clone of this ccDescriptorManager
        /// </summary>
        /// <returns></returns>
        public object Clone(ccID oUserProfileID)
        {
            // Same as Clone() except that every copied descriptor gets this profile ID as its
            // GroupID.
            return new ccGridDescriptorManager(oUserProfileID, null, this.ObjectType, _descriptorType, aoAllOriginalOrderFields);
        }

        /// <summary>
        /// Each descriptor receives this callback in SetupDescriptorManager. Only
        /// VisibleIndexChanged is handled; other change types do nothing.
        /// </summary>
        public void ColumnChangedCallBack(enumColumnChangeType eColumnChangeType, ccGridColumn oGridColumn)
		{
			switch (eColumnChangeType)
			{
				case enumColumnChangeType.VisibleIndexChanged:
                    foreach (ccGridDescriptor descriptor in aoAllSortedFields)
						descriptor.resetVisibleIndex();
					ResetVisibleFields();
                    break;
			}
        }

        /// <summary>
        /// Shifts the other descriptors' ColumnOrder before assigning the new one. For example,
        /// with orders A=0, B=1, C=2, D=3, hiding B (-1) moves C to 1 and D to 2. With A=0, B=-1,
        /// C=1, D=2, showing B at 1 moves C to 2 and D to 3, then sets B to 1.
        /// </summary>
        public void ResetColumnOrder(string sFieldName, short shColumnOrder)
        {
            // An unknown field name throws KeyNotFoundException before anything is changed.
            ccGridDescriptor  descriptor = _gridDescriptors[sFieldName];
            int oldOrder = descriptor.ColumnOrder;
            foreach (ccGridDescriptor listDescriptor in aoAllSortedFields)
            {
                if (shColumnOrder == -1)
                {
                    if (listDescriptor.ColumnOrder > 0 && listDescriptor.ColumnOrder > oldOrder)
                        listDescriptor.ColumnOrder--;
                }
                else
                {
                    if (shColumnOrder > -1 && listDescriptor.ColumnOrder > -1 && listDescriptor.ColumnOrder >= shColumnOrder)
                        listDescriptor.ColumnOrder++;
                }
            }

            descriptor.ColumnOrder = shColumnOrder;
            ResetVisibleFields();
        }

		public static string GetVisibleFieldName(string sDBFieldName)
		{
			// Searches every manager's descriptors through the static registry and returns the
			// DisplayName of the first matching FieldName, or "" when none matches.
			foreach (ccGridDescriptor descriptor in _allGridDescriptors.Values)
			{
				if (descriptor.FieldName == sDBFieldName)
					return descriptor.DisplayName;
			}
			return "";
		}

        /// <summary>
        /// DescriptorIds that DetermineIsVisibleInVisiblityContextMenu hides from the visibility
        /// menu for a CMInfoDescriptor manager.
        /// </summary>
        private enum enumNonVisibilityContextMenuCMInfoDescriptorIds : int
        {
            NR_Row_ID = 8,
            ER_Sort_Column = 9,
            Row_Counter = 10,
            NR_CB_Select = 11,
            Image = 29,
            FullName = 149,
            PrefixId = 93,
            FirstName = 94,
            MiddleName = 95,
            LastName = 96,
            SuffixId = 97,
            AddressID = 101,
            PhoneID1 = 102,
            PhoneID2 = 103,
            PhoneID3 = 104,
            EmailID = 107,
            Street1 = 118,
            Street2 = 119,
            CityId = 120,
            StateId = 121,
            CountryId = 122,
            Zip = 123,
            Email = 127,
            PhoneTypeId = 130,
            Url = 138,
            Comment = 141,
            ActionTypeId = 144,
            ActionDate = 145,
            ActionComment = 146
        }
	}
}
