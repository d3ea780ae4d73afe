/*
 * Holds plain data objects: event arguments carrying the handle of a newly initialized row,
 * sort/group descriptors compared by value, and master-detail bookkeeping. A MasterRowInfo owns a
 * RowDetailInfoCollection, and AddDetailInfo creates each RowDetailInfo and links it back to its
 * master. Relation lookups treat index -1 as "the first detail in the list". MakeVisible moves a
 * detail to the front, so later -1 lookups return that detail.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.Data {
	using System;

	#region InitNewRowEventArgs
	public class InitNewRowEventArgs : EventArgs {
		private int rowHandle;

		public InitNewRowEventArgs(int rowHandle) {
			this.rowHandle = rowHandle;
		}
		public int RowHandle { get { return rowHandle; } }
	}
	#endregion
}

namespace DevExpress.Data {
	using System.Collections;

	#region Sort structs and collection 
	public class ColumnGroupSortInfo {
		int	columnHandle, groupIndex;
		object tag;
		ColumnSortOrder order;
		
		/// <summary>
		/// Defaults use -1 for both handle and group index, no sort order and no tag.
		/// </summary>
		public ColumnGroupSortInfo() : this(-1, -1, ColumnSortOrder.None, null) {}
		public ColumnGroupSortInfo(int columnHandle, int groupIndex, ColumnSortOrder order, object tag) {
			this.columnHandle = columnHandle;
			this.groupIndex = groupIndex;
			this.order = order;
			this.tag = tag;
		}
		public object Tag { get { return tag; } }
		public int ColumnHandle { get { return columnHandle; } }
		public ColumnSortOrder Order { get { return order; } }
		public int GroupIndex { get { return groupIndex; } }

		/// <summary>
		/// si must be non-null; Tag is compared by reference, so two separately boxed equal values
		/// do not match.
		/// </summary>
		public virtual bool IsEquals(ColumnGroupSortInfo si) {
			return si.ColumnHandle == ColumnHandle && 
				si.GroupIndex == GroupIndex && 
				si.Order == Order && 
				si.Tag == Tag;
		}
	}
	public class ColumnGroupSortInfoCollection : CollectionBase {
		public ColumnGroupSortInfo this[int index] { get { return List[index] as ColumnGroupSortInfo; }}
		public virtual void Add(ColumnGroupSortInfo sInfo) {
			List.Add(sInfo);
		}
		public virtual void Remove(ColumnGroupSortInfo sInfo) {
			List.Remove(sInfo);
		}
		/// <summary>
		/// Order-sensitive: both collections need the same count and pairwise-equal items at each
		/// index; coll must be non-null.
		/// </summary>
		public virtual bool IsEquals(ColumnGroupSortInfoCollection coll) {
			if(Count != coll.Count) return false;
			for(int i = 0; i < Count; i ++) {
				if(!this[i].IsEquals(coll[i])) return false;
			}

			return true;
		}
	}
	#endregion

	#region Master-detail structures and classes
	public class MasterRowInfo {
		object masterRowView;
		int masterRowHandle;
		RowDetailInfoCollection details;

		public MasterRowInfo(int masterRowHandle, object masterRowView) {
			this.masterRowHandle = masterRowHandle;
			this.masterRowView = masterRowView;
			this.details = new RowDetailInfoCollection();
		}
		public RowDetailInfoCollection Details { get { return details; } }
		/// <summary>
		/// The back-reference is set before the detail is added, so RowInfo is never null for
		/// details created here.
		/// </summary>
		public virtual RowDetailInfo AddDetailInfo(object controller, IList detailList, int relationIndex) {
			RowDetailInfo info = new RowDetailInfo(controller, detailList, relationIndex);
			info.SetRowInfo(this);
			Details.Add(info);
			return info;
		}
		public object MasterRowView { get { return masterRowView; } }
		public int MasterRowHandle { 
			get { return masterRowHandle; } 
			set {
				masterRowHandle = value;
			}
		}
		/// <summary>
		/// With -1, any existing detail counts as a match; other indexes need a detail with exactly
		/// that RelationIndex.
		/// </summary>
		public bool IsExistsRelation(int relationIndex) {
			if(relationIndex == -1 && Details.Count > 0) return true;
			return GetRelation(relationIndex) != null;
		}
		/// <summary>
		/// Controllers are matched by reference; the first match in list order wins, and the result
		/// is null if none match.
		/// </summary>
		public RowDetailInfo GetInfoByController(object controller) {
			for(int i = 0; i < Details.Count; i ++) {
				RowDetailInfo info = Details[i];
				if(info.Controller == controller) return info;
			}
			return null;
		}
		/// <summary>
		/// Example: details with relation indexes 2 then 0 give GetRelation(-1) = the first (2) and
		/// GetRelation(0) = the second; an empty list gives null.
		/// </summary>
		public RowDetailInfo GetRelation(int relationIndex) {
			if(relationIndex == -1 && Details.Count > 0) return Details[0];
			for(int i = 0; i < Details.Count; i ++) {
				RowDetailInfo info = Details[i];
				if(info.RelationIndex == relationIndex) 
					return info;
			}
			return null;
		}
		/// <summary>
		/// Does nothing when no matching relation exists.
		/// </summary>
		public virtual void MakeVisible(int relationIndex) {
			RowDetailInfo info = GetRelation(relationIndex);
			if(info == null) return;
			Details.MoveToUp(info);
		}
	}
	public class RowDetailInfo {
		MasterRowInfo rowInfo;
		object controller;
		IList detailList;
		int relationIndex;

		public RowDetailInfo(object controller, IList detailList, int relationIndex) {
			this.controller = controller;
			this.detailList = detailList;
			this.relationIndex = relationIndex;
			this.rowInfo = null;
		}
		/// <summary>
		/// Only AddDetailInfo calls this here; details built directly keep a null RowInfo.
		/// </summary>
		protected internal void SetRowInfo(MasterRowInfo rowInfo) {
			this.rowInfo = rowInfo;
		}
		public MasterRowInfo RowInfo { get { return rowInfo; } }
		public object Controller { get { return controller; } }
		public object DetailList { get { return detailList; } }
		public int RelationIndex { get { return relationIndex; } }
	}
	public class RowDetailInfoCollection : CollectionBase {
		public RowDetailInfo this[int index] { get { return List[index] as RowDetailInfo; }}
		public int Add(RowDetailInfo info) {
			return List.Add(info);
		}
		public void Remove(RowDetailInfo info) {
			List.Remove(info);
		}
		public int IndexOf(RowDetailInfo info) {
			return List.IndexOf(info);
		}
		/// <summary>
		/// Example: [A,B,C] with MoveToUp(C) becomes [C,A,B]; an item already first or absent is
		/// left alone. InnerList bypasses CollectionBase's OnRemove/OnInsert hooks.
		/// </summary>
		public void MoveToUp(RowDetailInfo info) {
			int index = InnerList.IndexOf(info);
			if(index == 0 || index < 0) return;
			InnerList.RemoveAt(index);
			InnerList.Insert(0, info);
		}
	}
	#endregion
}
