/*
 * Adapters that sit between a CustomDataController and a concrete data source, turning row and
 * column handles into reads, writes, deletes, edit-state changes, filtering and sorting. The
 * abstract base holds the controller, the AllowNew flag and a ListChanged event that subclasses
 * raise through OnListChanged. InitDataSource subscribes to the source's change notifications and,
 * when the source object changes, calls Reset, which clears sorting. DataViewDataAdapter hands
 * filtering and sorting to a System.Data.DataView and exposes its table's child relations.
 * ListDataAdapter works over any IList, either passing sorting to lists that sort themselves or
 * keeping its own visibleIndexes array in step with each incoming change notification.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Resources;


namespace DevExpress.Data {
	/// <summary>
	/// Base for all adapters. The controller is fixed at construction, and subclasses supply row
	/// access, editing, notification support and sorting.
	/// </summary>
	public abstract class CustomDataAdapter : IDisposable {
		/// <summary>
		/// Backs AllowNew. It starts true and is recomputed by the subclass Reset overrides.
		/// </summary>
		protected bool fAllowNew;
		CustomDataController dataController;
		event ListChangedEventHandler listChanged;
		public CustomDataAdapter(CustomDataController controller) {
			this.dataController = controller;
			this.fAllowNew = true;
		}
		protected internal virtual void InternalReset() { }
		public virtual void Dispose() { }
		/// <summary>
		/// The accessors keep handlers in the private delegate so OnListChanged can invoke them;
		/// Delegate.Combine and Remove handle the first add and the last remove through null.
		/// </summary>
		public event ListChangedEventHandler ListChanged {
			add { listChanged = (ListChangedEventHandler)Delegate.Combine(listChanged, value); }
			remove { listChanged = (ListChangedEventHandler)Delegate.Remove(listChanged, value); }
		}
		public virtual IRelationList RelationList { get { return null; } }
		public virtual bool AllowNew { get { return fAllowNew; } }
		/// <summary>
		/// Identity mapping by default; ListDataAdapter overrides it while it keeps its own sorted
		/// order.
		/// </summary>
		public virtual int RealRowHandleToAdapterHandle(int realRow) { return realRow; }
		public virtual int GetRowHandle(int index) { return index; }
		public virtual CustomDataController DataController { get { return dataController; } }
		public abstract int TotalRowCount { get; }
		public virtual void UpdateRowSorting(int rowHandle) { }
		public virtual string RowFilter {
			get { return ""; }
			set { }
		}
		/// <summary>
		/// Any mode other than Start or End cancels the edit, and a null object is ignored.
		/// </summary>
		protected virtual void SetEditingMode(IEditableObject ed, EditingModeEnum editingMode) {
			if(ed == null) return;
			switch(editingMode) {
				case EditingModeEnum.Start: ed.BeginEdit(); break;
				case EditingModeEnum.End: ed.EndEdit(); break;
				default: ed.CancelEdit(); break;
			}
		}
		protected virtual void OnListChanged(ListChangedEventArgs e) {
			if(listChanged != null) listChanged(this, e);
		}
		/// <summary>
		/// A new source goes through Reset so that sort state built for the old source is dropped.
		/// </summary>
		protected virtual void OnDataAdapterSourceChanged() {
			Reset();
		}
		public virtual void Reset() {
			InternalClearSorting();
		}

		public abstract void DeleteRow(int rowHandle);
		public abstract object GetRow(int rowHandle);
		public abstract object GetRowValue(int rowHandle, int columnHandle);
		public abstract void SetRowValue(int rowHandle, int columnHandle, object value);
		public abstract void InitDataSource(object dataSource);
		public abstract int RowCount { get; }
		public abstract bool IsReady { get; }
		public abstract bool SupportsNotification { get; }
		public abstract bool GetRowModified(int rowHandle);
		public abstract bool GetRowEditing(int rowHandle);
		public abstract void SetRowEditing(int rowHandle, EditingModeEnum editingMode);
		public abstract void UpdateRow(int rowHandle);
		public abstract void CancelUpdateRow(int rowHandle);
		public abstract void DoSort(ArrayList sortColumns);
		public virtual void InternalClearSorting() { }
	}

	/// <summary>
	/// Row handles here are DataView positions, and the view's ListChanged events are forwarded
	/// unchanged.
	/// </summary>
	public class DataViewDataAdapter : CustomDataAdapter, IRelationList {
		System.Data.DataView dataView;
		/// <summary>
		/// Returns the row's child view over the given relation, or null when the handle resolves
		/// to no DataRowView or relationIndex is past the table's child relations.
		/// </summary>
		IList IRelationList.GetDetailList(int index, int relationIndex) {
			DataRowView dataRowView = GetDataRowView(index);
			if(dataRowView == null) return null;
			if(DataView.Table.ChildRelations.Count <= relationIndex) return null;
			DataView childView = dataRowView.CreateChildView(DataView.Table.ChildRelations[relationIndex]);
			return childView;
		}
		string IRelationList.GetRelationName(int index, int relationIndex) {
			System.Data.DataRelation relation = GetRelation(relationIndex);
			if(relation != null) return relation.RelationName;
			return "";
		}
		int IRelationList.RelationCount { get { return DataView.Table.ChildRelations.Count; } }
		/// <summary>
		/// The row counts as empty when the relation index is out of range, the row is missing or
		/// deleted, or GetChildRows finds nothing.
		/// </summary>
		bool IRelationList.IsMasterRowEmpty(int index, int relationIndex) {
			if(relationIndex >= RelationList.RelationCount) return true;
			DataRow dataRow = GetDataRow(index);
			if(dataRow != null && dataRow.RowState != DataRowState.Deleted) {
				DataRow[] rows = dataRow.GetChildRows(GetRelation(relationIndex));
				if(rows != null && rows.Length > 0) return false;
			}
			return true;
		}
		/// <summary>
		/// AllowNew is true while no view is attached.
		/// </summary>
		public override void Reset() {
			fAllowNew = (DataView == null || DataView.AllowNew);
			base.Reset();
		}

		public override string RowFilter {
			get { if(IsReady) return DataView.RowFilter; return ""; }
			// If the view rejects the expression, the previous filter is restored before
			// rethrowing, so a bad filter leaves the view as it was.
			set { 
				if(!IsReady) return;
				string oldValue = DataView.RowFilter;
				try {
					DataView.RowFilter = value;
				}
				catch {
					DataView.RowFilter = oldValue;
					throw;
				}
			}
		}

		/// <summary>
		/// Bounds are checked against RelationList.RelationCount, which is the table's own count
		/// when the table implements IRelationList.
		/// </summary>
		public System.Data.DataRelation GetRelation(int n) {
			if(n < 0 || n >= RelationList.RelationCount) return null;
			return DataView.Table.ChildRelations[n];
		}

		public virtual System.Data.DataView DataView { get { return dataView; } }
		/// <summary>
		/// The table's own IRelationList implementation is preferred over this adapter.
		/// </summary>
		public override IRelationList RelationList { 
			get {
				if(DataView != null && DataView.Table is IRelationList)
					return DataView.Table as IRelationList;
				return this;
			}
		}

		public DataViewDataAdapter(CustomDataController c) : base(c) {}

		public DataRowView GetDataRowView(int rowHandle) {
			return GetRow(rowHandle) as DataRowView;
		}
		public DataRow GetDataRow(int rowHandle) {
			DataRowView dv = GetDataRowView(rowHandle);
			if(dv == null) return null;
			return dv.Row;
		}
		public override int TotalRowCount { get { return DataView.Count; } }

		public override bool SupportsNotification { get { return true;} }

		public override void DeleteRow(int rowHandle) {
			if(!IsReady) return;
			DataView.Delete(rowHandle);
		}

		/// <summary>
		/// Returns null for the -999999 handle, for handles the controller treats as new rows, and
		/// for handles outside 0..Count-1.
		/// </summary>
		public override object GetRow(int rowHandle) {
			if(rowHandle == -999999) return null;
			if(DataController.IsNewRow(rowHandle)) return null;
			if(rowHandle < 0) return null;
			if(rowHandle >= DataView.Count) return null;
			return DataView[rowHandle];
		}

		/// <summary>
		/// Unlike GetRow, the view is indexed directly, so rowHandle must be a valid view position.
		/// </summary>
		public override object GetRowValue(int rowHandle, int columnHandle) {
			if(columnHandle < 0) return null;
			if(rowHandle == -999999) return null;
			return DataView[rowHandle][columnHandle];
		}
		public override bool GetRowEditing(int rowHandle) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			if(row == null) return false;
			return row.IsEdit;
		}
		public override void SetRowEditing(int rowHandle, EditingModeEnum editingMode) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			if(row == null) return;
			SetEditingMode(row, editingMode);
		}
		/// <summary>
		/// Only RowState Modified counts, so Added or Unchanged rows report false.
		/// </summary>
		public override bool GetRowModified(int rowHandle) {
			DataRowView dataRowView = GetRow(rowHandle) as DataRowView;
			if(dataRowView == null) return false;
			System.Data.DataRow row = dataRowView.Row;
			if(row == null) return false;
			if(row.RowState == DataRowState.Modified) return true;
			return false;
		}

		public override void SetRowValue(int rowHandle, int columnHandle, object value) {
			// DataRow columns hold missing values as DBNull.Value, not null.
			if(value == null) value = DBNull.Value;
			DataView[rowHandle][columnHandle] = value;
		}

		public override int RowCount { 
			get {
				if(DataView != null) return DataView.Count;
				return 0;
			}
		}
		public override bool IsReady { get { return DataView != null; } }

		public override void Dispose() {
			if(DataView != null) DataView.ListChanged -= new ListChangedEventHandler(OnDataView_ListChanged);
			base.Dispose ();
		}
		/// <summary>
		/// The handler is removed from the old view before the field is replaced, so the old view
		/// stops forwarding events. A source that is not a DataView leaves IsReady false, and Reset
		/// runs only when the reference changes.
		/// </summary>
		public override void InitDataSource(object dataSource) {
			if(DataView != null) DataView.ListChanged -= new ListChangedEventHandler(OnDataView_ListChanged);
			object old = dataView;
			dataView = dataSource as System.Data.DataView;
			if(DataView != null) DataView.ListChanged += new ListChangedEventHandler(OnDataView_ListChanged);
			if(old != dataView) OnDataAdapterSourceChanged();
		}
		/// <summary>
		/// AcceptChanges commits the row's pending values; CancelUpdateRow reverts them with
		/// RejectChanges.
		/// </summary>
		public override void UpdateRow(int rowHandle) {
			System.Data.DataRow view = GetDataRow(rowHandle);
			if(view != null) view.AcceptChanges();
		}
		public override void CancelUpdateRow(int rowHandle) {
			System.Data.DataRow view = GetDataRow(rowHandle);
			if(view != null) view.RejectChanges();
		}
		private void OnDataView_ListChanged(object sender, ListChangedEventArgs e) {
			OnListChanged(e);
		}
		/// <summary>
		/// Builds a DataView.Sort expression from the converted column names, for example "[x],[y]
		/// DESC" for x ascending and y descending. The finally block closes the controller's update
		/// bracket even when Sort throws.
		/// </summary>
		public override void DoSort(ArrayList sortColumns) {
			if(!IsReady) return;
			string sortString = "";
			foreach(DataColumnInfo column in sortColumns) {
				if(sortString != "") sortString += ",";
				sortString += string.Format("[{0}]{1}", DataController.ConvertColumnName(column.Name, false, false), column.SortOrder == ColumnSortOrder.Descending ? " DESC" : "");
			}
			DataController.InternalBeginUpdateCore();
			try {
				DataView.Sort = sortString;
			}
			finally {
				DataController.InternalEndUpdateCore();
			}
		}
	}


	/// <summary>
	/// Adapter over any IList, where row handles are sorted positions whenever visibleIndexes is
	/// set.
	/// </summary>
	public class ListDataAdapter : CustomDataAdapter {
		/// <summary>
		/// When non-null, entry p is the list index of the row shown at sorted position p; null
		/// means list order is used directly. Example: values [C,A,B] sorted ascending give
		/// [1,2,0].
		/// </summary>
		ArrayList visibleIndexes;
		IBindingList bindingList;
		IXtraList xtraList;
		IList list;
		/// <summary>
		/// Raised by DoSort so the Reset notification it sends doesn't rebuild the indexes it has
		/// just built.
		/// </summary>
		int internalResetLock = 0;
		public IList List { get { return list; } }
		public IBindingList BindingList { get { return bindingList; } }
		/// <summary>
		/// The optional capabilities below are found by casting the current list, so they change
		/// whenever the source changes.
		/// </summary>
		public override IRelationList RelationList { get { return List as IRelationList;  } }
		public IXtraRowFilter XtraRowFilter { get { return List as IXtraRowFilter;  } }
		public IXtraSortable XtraSortable { get { return List as IXtraSortable;  } }
		public IXtraListNotify XtraListNotify { get { return List as IXtraListNotify; } }
		public IXtraSortableEx XtraSortableEx { get { return List as IXtraSortableEx; } }
		public IXtraList XtraList { get { return xtraList; } }
		public ListDataAdapter(CustomDataController c) : base(c) {
			visibleIndexes = null;
			bindingList = null;
			list = null;
			xtraList = null;
		}
		protected internal override void InternalReset() {
			this.visibleIndexes = null;
		}
		public override void Reset() {
			fAllowNew = (BindingList != null && BindingList.AllowNew);
			base.Reset ();
		}
		public override int TotalRowCount { get { return List.Count; } }
		public override string RowFilter {
			get { return (XtraRowFilter != null ? XtraRowFilter.RowFilter : ""); }
			set {
				// Applied only when the list filters itself and the value differs. Lists without
				// IBindingList raise no events, so the data manager is refreshed directly.
				if(XtraRowFilter != null && RowFilter != value) {
					XtraRowFilter.RowFilter = value;
					if(BindingList == null) DataController.DataManager.ForceRefresh();
				}
			}
		}
		/// <summary>
		/// Inverse of GetRowHandle by linear search; returns -1 when the list index is not in the
		/// sorted array.
		/// </summary>
		public override int RealRowHandleToAdapterHandle(int realRow) {
			if(visibleIndexes == null) return realRow;
			return visibleIndexes.IndexOf(realRow);
		}
		/// <summary>
		/// Negative values pass through, and positions past the array map to -999999. With [1,2,0]:
		/// GetRowHandle(0)=1 and GetRowHandle(3)=-999999.
		/// </summary>
		public override int GetRowHandle(int index) {
			if(index < 0 || visibleIndexes == null) return index;
			if(index >= visibleIndexes.Count) return -999999;
			return (int)visibleIndexes[index];
		}

		/// <summary>
		/// The handle is a sorted position and is translated to a list index before the list is
		/// read.
		/// </summary>
		public override object GetRow(int rowHandle) {
			if(rowHandle < 0 || DataController.IsNewRow(rowHandle)) return null;
			if(visibleIndexes != null) rowHandle = GetRowHandle(rowHandle);
			if(rowHandle == -999999) return null;
			return List[rowHandle];
		}

		public override object GetRowValue(int rowHandle, int columnHandle) {
			if(columnHandle < 0) return null;
			// IXtraList rows are read by translated index; other lists are read through the
			// column's PropertyDescriptor.
			if(XtraList != null) {
				if(visibleIndexes != null) rowHandle = GetRowHandle(rowHandle);
				return XtraList.GetRowValue(rowHandle, columnHandle);
			}
			object row = GetRow(rowHandle);
			if(row == null) return null;
			return DataController.Columns[columnHandle].PropertyDescriptor.GetValue(row);
		}

		public override void SetRowValue(int rowHandle, int columnHandle, object value) {
			// The IXtraList write comes first. Only a NotImplementedException falls through to the
			// descriptor path below; other exceptions propagate.
			if(XtraList != null) {
				int realHandle = rowHandle;
				bool process = true;
				if(visibleIndexes != null) realHandle = GetRowHandle(realHandle);
				try {
					XtraList.SetRowValue(realHandle, columnHandle, value);
				} catch(Exception e) {
					if(e is NotImplementedException) process = false;
					else throw e;
				}
				if(process) return;
			}
			object row = GetRow(rowHandle); 
			if(row == null) return;
			Type rowType = row.GetType();
			// Read-only columns are skipped silently.
			if(!DataController.Columns[columnHandle].ReadOnly) {
				DataColumnInfo col = DataController.Columns[columnHandle];
				Type colType = col.Type;
				Type valType = value != null ? value.GetType() : null;
				object convertedValue;
				// The value is kept when null, when the column type is unknown, or when it is
				// assignable. Otherwise the descriptor's TypeConverter is tried, then
				// Convert.ChangeType; for example, "5" into an int column becomes 5.
				if(value == null || colType == null || colType.IsAssignableFrom(valType))
					convertedValue = value;
				else
				{
					TypeConverter cnv = col.PropertyDescriptor != null ? col.PropertyDescriptor.Converter : null;
					if(cnv != null && cnv.CanConvertFrom(valType))
						convertedValue = cnv.ConvertFrom(value);
					else
						convertedValue = Convert.ChangeType(value, colType);
				}
				DataController.Columns[columnHandle].PropertyDescriptor.SetValue(row, convertedValue);
			}
			// Lists without notifications get a synthetic ItemChanged carrying the list index,
			// which OnListChanged maps back to a sorted position.
			if(!SupportsNotification)
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, GetRowHandle(rowHandle), GetRowHandle(rowHandle)));
		}
		/// <summary>
		/// Shifts stored list indexes greater than stopIndex by one after an insert or removal.
		/// Example: an insert at list index 2 passes stopIndex 1, so entries 2,3 become 3,4.
		/// </summary>
		private void RenumberIndexes(int stopIndex, bool increment) {
			if(visibleIndexes == null) return;
			int count = visibleIndexes.Count;
			for(int i = 0; i < visibleIndexes.Count; i++) {
				int index = (int)visibleIndexes[i];
				if(increment) { if(index > stopIndex) visibleIndexes[i] = index + 1; }
				else { if(index > stopIndex) visibleIndexes[i] = index - 1; }
			}
		}
		/// <summary>
		/// The affected list index is OldIndex, or NewIndex when OldIndex is -1.
		/// </summary>
		private int GetIndex(ListChangedEventArgs e) {
			if(e.OldIndex == -1) return e.NewIndex;
			else return e.OldIndex;
		}
		/// <summary>
		/// Re-places one row, given by sorted position, after its values change. ItemMoved (new,
		/// old) goes through base.OnListChanged so this override doesn't process it again.
		/// </summary>
		public override void UpdateRowSorting(int rowIndex) {
			if(visibleIndexes == null) return;
			int realIndex = GetRowHandle(rowIndex);
			ListChangedEventArgs newE = new ListChangedEventArgs(ListChangedType.ItemMoved, realIndex, realIndex);
			int index = realIndex;
			int i = visibleIndexes.IndexOf(index);
			if(i == -1) return;
			visibleIndexes.RemoveAt(i);
			int newIndex = FindInsertIndex(visibleIndexes, DataController.SortColumns, index);
			visibleIndexes.Insert(newIndex, index);
			if(i != newIndex) {
				newE = new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, i);
				base.OnListChanged(newE);
			}
			i = newIndex;
		}
		/// <summary>
		/// Translates list-index events into sorted-position events while keeping visibleIndexes in
		/// step. Without sorted indexes, events pass through unchanged.
		/// </summary>
		protected override void OnListChanged(ListChangedEventArgs e) {
			bool sort = false;
			bool newItem = false;
			if(visibleIndexes != null) {
				switch (e.ListChangedType) {
					case ListChangedType.Reset:
						// A Reset raised by DoSort is forwarded without rebuilding the indexes.
						if(internalResetLock > 0) break;
						this.visibleIndexes = null;
						this.visibleIndexes = CreateSortedIndexes(DataController.SortColumns);
						sort = true;
						break;
					case ListChangedType.ItemChanged:
					{
						int index = GetIndex(e);
						int i = visibleIndexes.IndexOf(index);
						// The row is re-placed unless it is the current row in editing mode, so a
						// row being edited doesn't move. The event is then forwarded with position
						// i, or -1 when the row was not found.
						if(i != -1 && !(DataController.DataManager.IsEditingMode && i == DataController.DataManager.CurrentRow)) {
							visibleIndexes.RemoveAt(i);
							int newIndex = this.FindInsertIndex(visibleIndexes, DataController.SortColumns, index);
							visibleIndexes.Insert(newIndex, index);
							if(i != newIndex) { 
								e = new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, i);
								base.OnListChanged(e);
							}
							i = newIndex;
						}
						e = new ListChangedEventArgs(e.ListChangedType, i, i);
						break;
					}
					case ListChangedType.ItemAdded:
					{
						newItem = true;
						sort = true;
						int index = GetIndex(e);
						int i = -1;
						if(index != -1) {
							// Existing entries at or above the inserted list index shift up first.
							// A row added through AddNewRow goes to the end; any other row goes to
							// its sorted place.
							RenumberIndexes(index - 1, true);
							if(DataController.InAddNewRow)
								i = visibleIndexes.Count;
							else
								i = FindInsertIndex(visibleIndexes, DataController.SortColumns, index);
							visibleIndexes.Insert(i, index);
						}
						e = new ListChangedEventArgs(e.ListChangedType, i, -1);
						break;
					}
					case ListChangedType.ItemDeleted:
					{
						// The entry is dropped and higher list indexes shift down; the event is
						// rewritten only when the index was found.
						sort = true;
						int index = GetIndex(e);
						int i = visibleIndexes.IndexOf(index);
						if(i != -1) {
							visibleIndexes.RemoveAt(i);
							RenumberIndexes(index, false);
							e = new ListChangedEventArgs(e.ListChangedType, i, -1);
						}
						break;
					}
				}
			}
			base.OnListChanged (e);
			// Reset, add and delete while sorted also tell the controller that the visible list
			// changed.
			if(sort) DataController.RaiseVisibleListChanged();
		}
		public override void DeleteRow(int rowHandle) {
			if(!IsReady) return;
			// The sorted position is turned into a list index before removal.
			// UpdateCurrentPosition is called before, and if it returned true, called again with
			// -888888 afterwards.
			rowHandle = GetRowHandle(rowHandle);
			bool updPosition = DataController.DataManager.UpdateCurrentPosition(rowHandle);
			List.RemoveAt(rowHandle);
			if(!SupportsNotification) OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, rowHandle, rowHandle)); 
			if(updPosition)
				DataController.DataManager.UpdateCurrentPosition(-888888);
		}
		public override bool SupportsNotification { 
			get {
				return BindingList != null || XtraListNotify != null;
			}
		}

		/// <summary>
		/// Plain lists track no edit or modified state, so this, GetRowModified, UpdateRow and
		/// CancelUpdateRow report false or do nothing.
		/// </summary>
		public override bool GetRowEditing(int rowHandle) {
			GetRow(rowHandle);
			return false;
		}
		public override void SetRowEditing(int rowHandle, EditingModeEnum editingMode) {
			IEditableObject row = GetRow(rowHandle) as IEditableObject;
			if(row == null) return;
			SetEditingMode(row, editingMode);
		}
		public override bool GetRowModified(int rowHandle) {
			return false;
		}
		public override void UpdateRow(int rowHandle) {
		}
		public override void CancelUpdateRow(int rowHandle) {
		}
		public override void Dispose() {
			if(XtraListNotify != null) {
				XtraListNotify.ListChanged -= new ListChangedEventHandler(OnXtraListNotify_ListChanged);
			} else if(BindingList != null) {
				BindingList.ListChanged -= new ListChangedEventHandler(OnBindingList_ListChanged);
			}
			base.Dispose ();
		}
		public override void InitDataSource(object dataSource) {
			// IXtraListNotify is preferred over IBindingList and never both are used, so each
			// change arrives once. Unsubscribing checks the same order before the fields change,
			// and a non-IList source leaves IsReady false.
			if(XtraListNotify != null) {
				XtraListNotify.ListChanged -= new ListChangedEventHandler(OnXtraListNotify_ListChanged);
			} else if(BindingList != null) {
				BindingList.ListChanged -= new ListChangedEventHandler(OnBindingList_ListChanged);
			}
			object old = list;
			list = dataSource as IList;
			bindingList = list as IBindingList;
			xtraList = list as IXtraList; 
			if(XtraListNotify != null) {
				XtraListNotify.ListChanged += new ListChangedEventHandler(OnXtraListNotify_ListChanged);
			} else if(BindingList != null) {
				BindingList.ListChanged += new ListChangedEventHandler(OnBindingList_ListChanged);
			}
			if(old != list) OnDataAdapterSourceChanged();
		}
		public override bool IsReady { get { return List != null; } }

		public override int RowCount { 
			get {
				if(!IsReady) return 0;
				if(List == null) return 0;
				return List.Count;
			}
		}
		protected override void OnDataAdapterSourceChanged() {
			base.OnDataAdapterSourceChanged ();
		}
		protected void OnXtraListNotify_ListChanged(object sender, ListChangedEventArgs e) {
			OnListChanged(e);
		}
		private void OnBindingList_ListChanged(object sender, ListChangedEventArgs e) {
			OnListChanged(e);
		}
		public override void InternalClearSorting() {
			visibleIndexes = null;
		}

		protected virtual ArrayList CreateSortedIndexes(ArrayList sortColumns) {
			// Returns null when there is nothing to sort by, so list order is used. Otherwise the
			// identity list 0..count-1 is sorted by row values.
			if(sortColumns.Count == 0 || !IsReady)  return null;
			ArrayList res = new ArrayList(List.Count);
			int count = RowCount;
			if(count == 0) return res;
			for(int n = 0; n < count; n++) {
				res.Add(n);
			}
			res.Sort(new MyListComparer(this, sortColumns));
			return res;
		}
		/// <summary>
		/// Finds the first position whose row does not sort before realIndex. Example: sorted
		/// values [A,C,E] and new value D give 2. visibleIndexes is nulled during the scan so the
		/// comparer reads list indexes untranslated, and finally restores it.
		/// </summary>
		protected virtual int FindInsertIndex(ArrayList oldVisibleIndexes, ArrayList sortColumns, int realIndex) {
			int n = oldVisibleIndexes.Count;
			if(sortColumns.Count == 0 || RowCount == 0) return n;
			MyListComparer comparer = new MyListComparer(this, sortColumns);
			ArrayList oldIndex = visibleIndexes;
			visibleIndexes = null;
			try {
				for(int i = 0; i < n; i++) {
					int res = comparer.Compare(realIndex, oldVisibleIndexes[i]);
					if(res < 1) return i;
				}
			}
			finally {
				visibleIndexes = oldIndex;
			}
			return n;
		}

		/// <summary>
		/// Compares two list indexes column by column; the first unequal column decides, with the
		/// sign flipped for descending. A tie on every column is broken by list index, so equal
		/// rows keep list order, or reverse order when the last column is descending.
		/// </summary>
		protected class MyListComparer : IComparer {
			CustomDataAdapter dataAdapter;
			ArrayList sortColumns;
			int sortColumnsCount;
			public MyListComparer(CustomDataAdapter adapter, ArrayList sortColumns) {
				dataAdapter = adapter;
				this.sortColumns = sortColumns;
				sortColumnsCount = sortColumns.Count;
			}
			public int Compare(object x, object y) {
				int result = 0;
				for(int i = 0; i < sortColumnsCount; i++) {
					DataColumnInfo column = sortColumns[i] as DataColumnInfo;
					int colHandle = column.Handle;
					object xValue = dataAdapter.GetRowValue((int)x, colHandle);
					object yValue = dataAdapter.GetRowValue((int)y, colHandle);
					result = CustomDataController.comparer.Compare(xValue, yValue);
					if(result == 0) {
						if(i == sortColumnsCount - 1) result = Comparer.Default.Compare(x, y);
						if(result == 0) continue;
					}
					if(column.SortOrder == ColumnSortOrder.Ascending) return result;
					result = result > 0 ? -1 : 1;
					return result;
				}
				return result;
			}
		}
		/// <summary>
		/// Lists that sort themselves get a name string such as "a,b DESC" (IXtraSortable) or a
		/// SortColumnInfoCollection (IXtraSortableEx), and no local indexes are kept. Otherwise
		/// indexes are built and a Reset is raised with the lock held, so it is passed on without a
		/// rebuild.
		/// </summary>
		public override void DoSort(ArrayList sortColumns) {
			visibleIndexes = null;
			if(XtraSortable != null || XtraSortableEx != null) {
				if(!IsReady) return;
				string sortString = "";
				if(XtraSortable != null) {
					foreach(DataColumnInfo column in sortColumns) {
						if(sortString != "") sortString += ",";
						sortString += column.Name + (column.SortOrder == ColumnSortOrder.Descending ? " DESC" : "");
					}
				}
				DataController.InternalBeginUpdateCore();
				try {
					if(XtraSortable != null) XtraSortable.Sort = sortString;
					else XtraSortableEx.SortCollection = new SortColumnInfoCollection(sortColumns);
				}
				finally {
					DataController.InternalEndUpdateCore();
				}
				return;
			}
			visibleIndexes = CreateSortedIndexes(sortColumns);
			internalResetLock ++;
			try {
				DataController.InternalBeginUpdateCore();
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
			} finally {
				internalResetLock --;
				DataController.InternalEndUpdateCore();
			}
		}
	}
}
