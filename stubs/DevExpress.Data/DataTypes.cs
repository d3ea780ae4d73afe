// Stand-in for the DevExpress.Data types that DevExpress.Data (the product's own partial copy of DevExpress.Data)
// uses but does not hold; compiled into the DevExpress.Data assembly by DevExpress.Data/DevExpress.Data.csproj.
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	/// <summary>
	/// A list whose rows may have detail lists, one per relation.
	/// </summary>
	public interface IRelationList {
		IList GetDetailList(int index, int relationIndex);
		string GetRelationName(int index, int relationIndex);
		int RelationCount { get; }
		bool IsMasterRowEmpty(int index, int relationIndex);
	}

	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

	/// <summary>
	/// What a controller column is built from.
	/// </summary>
	public class DataColumnInitInfo {
		public PropertyDescriptor PropertyDescriptor;
		public string Name, Caption;
		public Type Type;
		public bool ReadOnly, Visible;
		public int Handle;
		public DataColumnInitInfo(PropertyDescriptor descriptor, string name, string caption, Type type, bool readOnly, int handle, bool visible) {
			this.PropertyDescriptor = descriptor;
			this.Name = name;
			this.Caption = caption;
			this.Type = type;
			this.ReadOnly = readOnly;
			this.Handle = handle;
			this.Visible = visible;
		}
	}

	/// <summary>
	/// One column of a data controller: its name, type, handle and sort order.
	/// </summary>
	public class DataColumnInfo {
		DataColumnsInfo owner;
		DataColumnInitInfo info;
		ColumnSortOrder sortOrder = ColumnSortOrder.None;
		public DataColumnInfo(DataColumnsInfo owner) { this.owner = owner; }
		public virtual void Init(DataColumnInitInfo info) { this.info = info; }
		public string Name { get { return info == null ? "" : info.Name; } }
		public string Caption { get { return info == null ? "" : info.Caption; } }
		public Type Type { get { return info == null ? typeof(object) : info.Type; } }
		public bool ReadOnly { get { return info != null && info.ReadOnly; } }
		public bool Visible { get { return info != null && info.Visible; } }
		public PropertyDescriptor PropertyDescriptor { get { return info == null ? null : info.PropertyDescriptor; } }
		public int Handle {
			get {
				for(int i = 0; i < owner.Count; i++)
					if(owner[i] == this) return i;
				return -1;
			}
		}
		public ColumnSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; } }
	}

	/// <summary>
	/// The sort columns handed to a list that sorts itself.
	/// </summary>
	public class SortColumnInfoCollection : CollectionBase {
		public SortColumnInfoCollection(ICollection columns) {
			if(columns != null) InnerList.AddRange(columns);
		}
		public DataColumnInfo this[int index] { get { return (DataColumnInfo)InnerList[index]; } }
	}

	public class CustomSummaryExistEventArgs : EventArgs {
		int groupRowHandle, groupLevel;
		object item;
		bool exists;
		public CustomSummaryExistEventArgs(int groupRowHandle, int groupLevel, object item, bool exists) {
			this.groupRowHandle = groupRowHandle;
			this.groupLevel = groupLevel;
			this.item = item;
			this.exists = exists;
		}
		public int GroupRowHandle { get { return groupRowHandle; } }
		public int GroupLevel { get { return groupLevel; } }
		public object Item { get { return item; } }
		public bool Exists { get { return exists; } set { exists = value; } }
	}

	public class CustomSummaryEventArgs : EventArgs {
		internal int rowHandle, groupRowHandle, groupLevel;
		internal object fieldValue, item;
		internal CustomSummaryProcess summaryProcess;
		object totalValue;
		public CustomSummaryEventArgs(int rowHandle, object totalValue, object fieldValue, int groupRowHandle, CustomSummaryProcess summaryProcess, object item, int groupLevel) {
			this.rowHandle = rowHandle;
			this.totalValue = totalValue;
			this.fieldValue = fieldValue;
			this.groupRowHandle = groupRowHandle;
			this.summaryProcess = summaryProcess;
			this.item = item;
			this.groupLevel = groupLevel;
		}
		public int RowHandle { get { return rowHandle; } }
		public int GroupRowHandle { get { return groupRowHandle; } }
		public int GroupLevel { get { return groupLevel; } }
		public object FieldValue { get { return fieldValue; } }
		public object Item { get { return item; } }
		public CustomSummaryProcess SummaryProcess { get { return summaryProcess; } }
		public object TotalValue { get { return totalValue; } set { totalValue = value; } }
	}

	public class DataMasterRowEventArgs : EventArgs {
		int rowHandle, relationIndex;
		object detailInfo;
		public DataMasterRowEventArgs(int rowHandle, int relationIndex, object detailInfo) {
			this.rowHandle = rowHandle;
			this.relationIndex = relationIndex;
			this.detailInfo = detailInfo;
		}
		public int RowHandle { get { return rowHandle; } }
		public int RelationIndex { get { return relationIndex; } }
		public object DetailInfo { get { return detailInfo; } }
	}
}

namespace DevExpress.XtraExport {
	public class ProviderProgressEventArgs : EventArgs {
		int position;
		public ProviderProgressEventArgs(int position) { this.position = position; }
		public int Position { get { return position; } }
	}
}
