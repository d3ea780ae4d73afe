using System;
using System.Collections;

using com.elmeren.documents;
using com.elmeren.utilities;

namespace com.elmeren.gui.forms
{
	#region ccDescriptorName
	/// <summary>
	/// The name a field (grid column) is shown under: its default name, or the user's custom
	/// name when UseDefault is off. Owned by the ccDescriptorNameManager. Its data store row is
	/// { DescriptorNameId, DefaultName, CustomName, UseDefault, IsEditable }, for load and save.
	/// </summary>
	[Serializable()]
	internal class ccDescriptorName : acNRBase, ICloneable
	{
		#region Enums
		public enum enumSortTypes
		{
			BY_VISIBLENAME
		}
		#endregion

		#region data members
		private string sDefaultName = "";
		private string sCustomName = "";
		private bool bUseDefault = true;
		private bool bIsEditable;
		#endregion

		#region construction
		/// <summary>
		/// Loads the name with the given ID from its data store.
		/// </summary>
		public ccDescriptorName(ccID oDescriptorNameID)
			: base(oDescriptorNameID, enumObjectTypes.DescriptorName)
		{
			ArrayList oList = load(enumObjectTypes.SYSTEM);
			if (oList != null && oList.Count > 0)
			{
				object[] aoRow = (object[])oList[0];
				sDefaultName = aoRow[1] as string ?? "";
				sCustomName = aoRow[2] as string ?? "";
				bUseDefault = aoRow[3] == null || aoRow[3] == DBNull.Value || Convert.ToBoolean(aoRow[3]);
				bIsEditable = aoRow[4] != null && aoRow[4] != DBNull.Value && Convert.ToBoolean(aoRow[4]);
			}
		}

		private ccDescriptorName(ccDescriptorName oSource)
			: base(new ccID(oSource.ID.ToString()), enumObjectTypes.DescriptorName)
		{
			sDefaultName = oSource.sDefaultName;
			sCustomName = oSource.sCustomName;
			bUseDefault = oSource.bUseDefault;
			bIsEditable = oSource.bIsEditable;
		}
		#endregion

		#region properties
		public string DefaultName
		{
			get { return sDefaultName; }
		}

		public string CustomName
		{
			get { return sCustomName; }
			set
			{
				value = value ?? "";
				if (!sCustomName.Equals(value))
				{
					sCustomName = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool UseDefault
		{
			get { return bUseDefault; }
			set
			{
				if (bUseDefault != value)
				{
					bUseDefault = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool IsEditable
		{
			get { return bIsEditable; }
		}

		/// <summary>
		/// The default name, or the custom name when the user chose one.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (bUseDefault || sCustomName.Length == 0)
				{
					return sDefaultName;
				}
				return sCustomName;
			}
		}
		#endregion

		#region persistence
		/// <summary>
		/// Writes a changed name; the manager runs this inside its database transaction.
		/// </summary>
		public override void save()
		{
			if (DirtyEvents.getDirtyBitStatus())
			{
				ArrayList oList = new ArrayList();
				DataStore.setID(ID);
				oList.Add(new object[] { ID, sDefaultName, sCustomName, bUseDefault, bIsEditable });
				DataStore.save(oList, ID);
				DirtyEvents.produceDirtyBitClearedEvent(this);
			}
		}

		public object Clone()
		{
			return new ccDescriptorName(this);
		}
		#endregion

		#region ccDescriptorNameSorter
		/// <summary>
		/// Sorts descriptor names ascending or descending by the name the user sees.
		/// </summary>
		public class ccDescriptorNameSorter : IComparer
		{
			private readonly enumSortTypes eSortType;
			private readonly bool bAscendingSortOrder;

			public ccDescriptorNameSorter(enumSortTypes eSortType, bool bAscendingSortOrder)
			{
				this.eSortType = eSortType;
				this.bAscendingSortOrder = bAscendingSortOrder;
			}

			public int Compare(object oData1, object oData2)
			{
				ccDescriptorName oName1 = oData1 as ccDescriptorName;
				ccDescriptorName oName2 = oData2 as ccDescriptorName;
				int iReturnValue;
				if (oName1 == null || oName2 == null)
				{
					iReturnValue = (oName1 == null ? 0 : 1) - (oName2 == null ? 0 : 1);
				}
				else
				{
					iReturnValue = String.Compare(oName1.DisplayName, oName2.DisplayName, StringComparison.CurrentCultureIgnoreCase);
				}
				return bAscendingSortOrder ? iReturnValue : -iReturnValue;
			}
		}
		#endregion
	}
	#endregion
}
