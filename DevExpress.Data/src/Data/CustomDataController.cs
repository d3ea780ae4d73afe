/*
 * Maintains a grouped, sorted and summarised view over rows held by a data adapter, addressing
 * rows through integer handles. Non-negative handles are adapter row positions, other negative
 * handles are group rows, and -999999 marks an invalid handle. DoSort sorts the adapter by
 * SortColumns, then builds a flat list of GroupRowInfo records (each parent before its children)
 * and a VisibleRows list of the handles shown through expanded groups. Adapter ListChanged
 * notifications go through OnDataAdapter_ListChanged, which patches the group list for single-row
 * adds, edits, moves and deletes instead of regrouping everything. Summaries scan contiguous
 * data-row ranges, and lock counters defer or suppress this work during batched changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DevExpress.Data {
  #region CustomDataController
	/// <summary>
	/// Subclasses supply IsReady, the adapter and column loading. CreateDataAdapter is called from
	/// this constructor, so an override runs before the subclass constructor body.
	/// LoadColumnDefinitions runs whenever DataSource changes.
	/// </summary>
	public abstract class CustomDataController : IDisposable {
		/// <summary>
		/// Lies outside both real handle ranges. IsGroupRow, IsNewRow and IsValidRowHandle exclude
		/// it explicitly, so it is never taken for a group handle even though it is negative.
		/// </summary>
		public const int InvalidRowHandle = -999999;
		/// <summary>
		/// Snapshot of one row's editable column values, taken by PushValues and consumed by
		/// PopValues; null while no snapshot is held.
		/// </summary>
		object[] valueCache = null;
		/// <summary>
		/// Culture used for string equality while grouping; every DoReset refreshes it from the
		/// current culture.
		/// </summary>
		protected System.Globalization.CultureInfo fLocale = System.Globalization.CultureInfo.CurrentCulture;
		bool caseSensitive = false;

		/// <summary>
		/// Raised by CalcSummaryInfo for Custom summaries at the start, once per row and at the
		/// finalize step. The per-row call passes the SummaryItem as sender instead of the
		/// controller.
		/// </summary>
		internal event CustomSummaryEventHandler CustomSummary = null;
		/// <summary>
		/// When a handler clears Exists, CalcSummaryInfo returns null with validResult false, and
		/// CalcGroupSummary then leaves that key out of the group's table.
		/// </summary>
		internal event CustomSummaryExistEventHandler CustomSummaryExists = null;
		public event EventHandler Reset = null;
		/// <summary>
		/// Raised after VisibleRows is rebuilt, unless fLockVisibleListChanged is non-zero.
		/// </summary>
		public event EventHandler VisibleListChanged = null;
		public event EventHandler GroupSummaryChanged = null;
		public event EventHandler TotalSummaryChanged = null;
		public event EventHandler StartSorting = null;
		public event EventHandler EndSorting = null;
		public event EventHandler StartGrouping = null;
		public event EventHandler EndGrouping = null;
		public event System.ComponentModel.ListChangedEventHandler ListChanged = null;
		public event InitNewRowEventHandler InitNewRow = null;
		public event DataMasterRowEventHandler MasterRowExpanded = null;
		public event DataMasterRowEventHandler MasterRowCollapsed = null;

		private DataManager dataManager;
		private CustomDataAdapter dataAdapter;
		private DataColumnsInfo columns;
		private object dataSource;
		/// <summary>
		/// visibleRows stays null while ungrouped, meaning visible index equals data row handle.
		/// groupRows holds GroupRowInfo records with each parent before its subgroups, indexed
		/// through RowHandle2GroupIndex.
		/// </summary>
		private System.Collections.ArrayList visibleRows, groupRows;
		/// <summary>
		/// Ordered DataColumnInfo lists. groupColumns gives the grouping levels, with index 0
		/// outermost. sortColumns gives the key priority passed to the adapter, and group columns
		/// are kept at its front.
		/// </summary>
		private System.Collections.ArrayList groupColumns, sortColumns;
		/// <summary>
		/// Nesting counters. lockSort defers DoSort to the last EndSort, lockUpdate makes DoReset
		/// return early until EndUpdate, and internalLock keeps DoReset from re-sorting.
		/// </summary>
		internal int lockSort = 0, lockUpdate = 0, internalLock = 0;

		private bool inAddNewRow = false;
		/// <summary>
		/// A row added in add-new mode that CanRowAdded rejected. The next ItemAdded removes it
		/// from the group structure, and any other list change forgets it.
		/// </summary>
		private int detachedRowHandle = InvalidRowHandle;
		/// <summary>
		/// When non-zero, adapter notifications are ignored entirely. It is raised while InitNewRow
		/// handlers run and while PopValues writes values back.
		/// </summary>
		private int lockListChanged = 0;

		public abstract bool IsReady { get; }
		protected abstract CustomDataAdapter CreateDataAdapter();
		protected abstract void LoadColumnDefinitions();
		public CustomDataController(DataManager dataManager) {
			this.valueCache = null;
			this.caseSensitive = false;
			this.fLocale = System.Globalization.CultureInfo.CurrentCulture;
			this.dataManager = dataManager;
			this.inAddNewRow = false;
			this.groupColumns = new System.Collections.ArrayList();
			this.sortColumns = new System.Collections.ArrayList();
			this.internalLock = this.lockUpdate = this.lockSort = 0;
			this.groupRows = null;
			this.visibleRows = null;
			this.dataSource = null;
			this.dataAdapter = CreateDataAdapter();
			this.columns = CreateDataColumnsInfo();
			DataAdapter.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnDataAdapter_ListChanged);
		}
		/// <summary>
		/// Details are collapsed before the controller detaches from the adapter. Removing a new
		/// delegate instance works because delegate removal matches on target and method. A
		/// repeated call skips the adapter part once it is null.
		/// </summary>
		public virtual void Dispose() {
			CollapseAllDetails();
			if(dataAdapter != null) {
				DataAdapter.ListChanged -= new System.ComponentModel.ListChangedEventHandler(OnDataAdapter_ListChanged);
				dataAdapter.Dispose();
			}
			this.dataAdapter = null;
		}
		protected object[] ValueCache {
			get { return valueCache; }
			set { valueCache = value; }
		}
		public virtual System.Globalization.CultureInfo Locale { get { return fLocale; } }
		public virtual bool CaseSensitive {
			get { return this.caseSensitive; }
			set {
				this.caseSensitive = value;
			}
		}
		public virtual string GetErrorText(int rowHandle) { return null; }
		public virtual string GetColumnErrorText(int rowHandle, int columnHandle) { return null; }

		/// <summary>
		/// Stored on the DataManager; UpdateSortGroupCollections reads it to rebuild GroupColumns
		/// and SortColumns.
		/// </summary>
		public virtual ColumnGroupSortInfoCollection GroupSortInfo {
			get {
				return DataManager.GroupSortInfo;
			}
			set {
				DataManager.GroupSortInfo = value;
			}
		}

		/// <summary>
		/// Turns one adapter notification into an incremental update. Reset rebuilds everything,
		/// the four Item kinds adjust the group list for a single row, and schema changes reload
		/// column names. Reset and schema changes return early, so only row-level kinds reach
		/// RaiseListChanged, after groups and summaries are updated.
		/// </summary>
		protected virtual void OnDataAdapter_ListChanged(object sender, ListChangedEventArgs e) {
			if(lockListChanged != 0) return;
			if(e.ListChangedType == System.ComponentModel.ListChangedType.Reset) {
				this.detachedRowHandle = InvalidRowHandle;
				DoReset();
				return;
			}
			// Any change other than an add forgets a pending detached row, so only an ItemAdded
			// that directly follows removes it.
			if(e.ListChangedType != System.ComponentModel.ListChangedType.ItemAdded)
				this.detachedRowHandle = InvalidRowHandle;
			if(e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged) {
				DoRowChanged(e.NewIndex);
			}
			if(e.ListChangedType == System.ComponentModel.ListChangedType.ItemMoved) {
				DoRowMoved(e.OldIndex, e.NewIndex);
			}
			if(e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted) {
				DoRowDeleted(e.NewIndex);
			}
			if(e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded) {
				// Visible-list events are held back while InitNewRow runs and the detached row is
				// removed, so subscribers get one VisibleListChanged from DoRowAdded.
				this.fLockVisibleListChanged ++;
				try {
					lockListChanged++;
					try {
						// InitNewRow fires only for a fresh add, not while a rejected row is
						// pending. Adapter notifications caused by the handler are swallowed
						// through lockListChanged.
						if(InAddNewRow && this.detachedRowHandle == InvalidRowHandle) {
							RaiseInitNewRow(new InitNewRowEventArgs(e.NewIndex));
						}
					} finally {
						lockListChanged --;
					}
					// The row CanRowAdded rejected during the previous add is dropped from the
					// group structure before the new row is inserted at e.NewIndex.
					if(this.detachedRowHandle != InvalidRowHandle) {
						int row = this.detachedRowHandle;
						this.detachedRowHandle = InvalidRowHandle;
						DoRowDeleted(row);
					}
				}	finally {
					this.fLockVisibleListChanged --;
				}
				DoRowAdded(e.NewIndex);
			}
			// Schema changes refresh column names and notify the DataManager, then return without
			// raising ListChanged.
			if(e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorAdded ||
				e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorChanged ||
				e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorDeleted) {
				Columns.UpdateNames();

				DataManager.OnDataSourceChanged();
			
				return;
			}
			RaiseListChanged(e);
		}
		public virtual bool AllowNew { get { return true; } }
		public virtual bool AllowEdit { get { return true; } }
		public virtual bool AllowDelete { get { return true; } }
		/// <summary>
		/// The new item row is offered only while nothing is grouped, so it never coexists with
		/// group handles.
		/// </summary>
		public virtual bool ShowNewItemRow { get { return DataManager.ShowNewItemRow && GroupColumnCount == 0 && AllowNew; } }
		public virtual DataManager DataManager { get { return dataManager; } }
		/// <summary>
		/// Reassigning the same reference does nothing. Otherwise the adapter is pointed at the new
		/// source before LoadColumnDefinitions runs.
		/// </summary>
		public virtual object DataSource {
			get { return dataSource; }
			set {
				if(DataSource == value)	return;
				dataSource = value;
				DataAdapter.InitDataSource(DataSource);
				LoadColumnDefinitions();
			}
		}
		public virtual void ReloadColumns() {
			LoadColumnDefinitions();
		}
		public virtual void BeginSort() {
			lockSort++;
		}
		public virtual int LockSort { get { return lockSort; } }
		public virtual bool IsSortLocked { get { return lockSort != 0; } }
		/// <summary>
		/// Only the call that brings lockSort back to zero rebuilds the column lists from
		/// GroupSortInfo and re-sorts.
		/// </summary>
		public virtual void EndSort() {
			if(--lockSort == 0) {
				UpdateSortGroupCollections();
				DoSort();
			}
		}
		/// <summary>
		/// A request for true becomes false when AllowNew is false.
		/// </summary>
		public virtual bool InAddNewRow {
			get { return inAddNewRow; }
			set {
				if(InAddNewRow == value) return;
				if(!AllowNew) value = false;
				inAddNewRow = value;
			}
		}
		/// <summary>
		/// Group rows and the new item row cannot be deleted. DeleteRow also requires a valid
		/// handle before asking the adapter.
		/// </summary>
		public virtual bool CanDeleteRow(int rowHandle) {
			if(!AllowDelete) return false;
			if(IsGroupRow(rowHandle)) return false;
			if(IsNewRow(rowHandle)) return false;
			return true;
		}
		public virtual void DeleteRow(int rowHandle) {
			if(!CanDeleteRow(rowHandle)) return;
			if(IsValidRowHandle(rowHandle)) {
				DataAdapter.DeleteRow(rowHandle);
			}
		}
		/// <summary>
		/// Ignored when AllowNew is false; the insertion itself is delegated to the DataManager.
		/// </summary>
		public virtual void AddNewRow(bool immediateAdd) {
			if(!AllowNew) return;
			this.DataManager.AddNewRow(immediateAdd);
		}
		protected virtual void AddNewRowCore() {
		}
		public virtual void AddNewRow() { 
			AddNewRow(false); 
		}
		public virtual CustomDataAdapter DataAdapter { get { return this.dataAdapter; } }
		public virtual DataColumnsInfo Columns { get { return columns; } }
		public virtual System.Collections.ArrayList VisibleRows { get { return visibleRows; } }
		public virtual System.Collections.ArrayList GroupRows { get { return groupRows; } }
		/// <summary>
		/// The new item row takes the handle just past the adapter's rows. For example, with 10
		/// adapter rows DataRowCount is 11 and the new item row is handle 10. Otherwise the invalid
		/// sentinel is returned.
		/// </summary>
		public virtual int NewItemRowHandle { get { if(ShowNewItemRow) return DataRowCount - 1; return -999999; } }
		/// <summary>
		/// Counts rows holding real data: DataRowCount minus the new item row and DetachedRowCount.
		/// This is the range used for grouping, total summaries and column value lists.
		/// </summary>
		public virtual int RealDataRowCount { get { 
				int r = DataRowCount;
				if(ShowNewItemRow) r = r - 1;
				r = r - DetachedRowCount;
				return r; 
			} }
		public virtual int DataRowCount { get { return DataAdapter.RowCount + (ShowNewItemRow ? 1 : 0); } }
		/// <summary>
		/// Without a visible list (ungrouped), every data row is visible, including the new item
		/// row.
		/// </summary>
		public virtual int VisibleRowCount { get { return VisibleRows != null ? VisibleRows.Count : DataRowCount; } }
		protected internal void BeginUpdate() {
			lockUpdate++;
		}
		/// <summary>
		/// When the outermost update ends, a full DoReset runs; CancelUpdate decrements without
		/// resetting.
		/// </summary>
		protected internal void EndUpdate() {
			if(--lockUpdate == 0) {
				DoReset();
			}
		}
		protected void CancelUpdate() { lockUpdate--; }
		internal void InternalBeginUpdateCore() {
			InternalBeginUpdate();
		}
		internal void InternalEndUpdateCore() {
			InternalEndUpdate();
		}
		/// <summary>
		/// internalLock only stops DoReset from clearing and re-sorting. SetRowFilter raises it so
		/// the reset run by its EndUpdate does not repeat the sort it has already done.
		/// </summary>
		protected virtual void InternalBeginUpdate() { internalLock++; }
		protected virtual void InternalEndUpdate() { internalLock--; }

		protected virtual void UpdateControllerSorting() { }
		protected virtual void UpdateLocale() {
			fLocale = System.Globalization.CultureInfo.CurrentCulture;
		}
		public virtual void ClearValueCache() {
			this.ValueCache = null;
		}
		/// <summary>
		/// Snapshots the editable column values of a row for PopValues; read-only columns stay null
		/// in the array. If any read throws, no snapshot is kept.
		/// </summary>
		public virtual void PushValues(int rowHandle) {
			this.ClearValueCache();
			if(!IsReady || !IsValidRowHandle(rowHandle)) return;
			object[] newValues = new object[Columns.Count];
			try {
				for(int n = 0; n < Columns.Count; n++) {
					if(Columns[n].ReadOnly) continue;
					newValues[n] = GetRowValue(rowHandle, n);
				}
			}
			catch {
				return;
			}
			this.ValueCache = newValues;
		}
		/// <summary>
		/// Writes back the PushValues snapshot, only for editable columns whose current value
		/// differs. The snapshot is consumed even if writing fails, and an exception is swallowed,
		/// ending the loop at that column.
		/// </summary>
		public virtual void PopValues(int rowHandle) {
			if(!IsReady || !IsValidRowHandle(rowHandle) || this.ValueCache == null) return;
			object[] newValues = this.ValueCache;
			this.ClearValueCache();
			// The column count may have changed since the snapshot, so only the shared prefix is
			// restored.
			int min = Math.Min(newValues.Length, Columns.Count);
			try {
				// Adapter notifications caused by these writes are ignored, so no incremental
				// regrouping happens here.
				this.lockListChanged ++;
				for(int n = 0; n < min; n++) {
					DataColumnInfo ci = Columns[n];
					if(ci.ReadOnly) continue;
					object val = newValues[n];
					if(!object.Equals(val, GetRowValue(rowHandle, n))) SetRowValue(rowHandle, n, newValues[n]);
				}
			} catch {}
			finally {
				this.lockListChanged --;
			}
		}
		/// <summary>
		/// Full rebuild after a data source reset. Unless updates are locked, it refreshes the
		/// locale and clears grouping and sorting when the DataManager does not control the source.
		/// It then re-sorts and regroups, recalculates totals, checks the current row and raises
		/// Reset and CurrentChanged.
		/// </summary>
		protected internal virtual void DoReset() {
			CollapseAllDetails();
			// Details are collapsed even when the reset itself is deferred by BeginUpdate.
			if(lockUpdate != 0) return;
			if(DataAdapter == null) return;
			// Raising lockUpdate makes any nested DoReset triggered while sorting return early;
			// CancelUpdate then lowers it without starting another reset.
			BeginUpdate();
			try {
				UpdateLocale();
				if(internalLock == 0) {
					if(!DataManager.ControlDataSource) {
						InternalClearGrouping();
						InternalClearSorting();
						UpdateControllerSorting();
					}
					DoSort();
				}
			}
			finally {
				CancelUpdate();
			}
			CalcTotalSummary();
			this.DataManager.CheckCurrentRow();
			this.RaiseReset();
			this.DataManager.RaiseCurrentChanged();
		}
		protected virtual DataColumnsInfo CreateDataColumnsInfo() { 
			return new DataColumnsInfo(); 
		}
		protected virtual DataColumnInfo CreateDataColumnInfo() { 
			return new DataColumnInfo(Columns); 
		}
		protected virtual System.Collections.ArrayList GroupColumns { get { return this.groupColumns; } }
		public virtual System.Collections.ArrayList SortColumns { get { return this.sortColumns; } }
		public virtual int GroupColumnCount { get { return GroupColumns.Count; } }
		public virtual int SortColumnCount { get { return SortColumns.Count; } }
		/// <summary>
		/// Maps a visible position to a row handle. Ungrouped, the position is the handle; grouped,
		/// it is looked up in VisibleRows, which mixes group and data handles.
		/// </summary>
		public virtual int GetVisibleRowHandle(int rowIndex) {
			if(!IsReady) return InvalidRowHandle;
			if(VisibleRows == null) {
				if(rowIndex >= DataRowCount) return InvalidRowHandle;
				return rowIndex;
			}
			if(rowIndex >= VisibleRowCount) return InvalidRowHandle;
			return (int)VisibleRows[rowIndex];
		}
		/// <summary>
		/// While sorting is locked, only the adapter is reset and the group list is left as it is.
		/// Otherwise it remembers expanded groups and sorts the adapter. It then rebuilds groupRows
		/// from scratch with DoGroupColumn over all real rows, restores expansion, builds
		/// VisibleRows and computes group summaries.
		/// </summary>
		protected virtual void DoSort() {
			if(IsSortLocked) {
				DataAdapter.InternalReset(); return;
			}
			if(!IsReady) return;
			DoBeforeGrouping();
			this.RaiseOnStartSorting();
			// Row handles are adapter positions, which the sort reorders, so the selection is
			// cleared first.
			this.DataManager.ClearSelection();
			try {
				UpdateSorting();
				if(DataAdapter == null) return;
				this.groupRows = new System.Collections.ArrayList();
				int recordCount = RealDataRowCount;
				// With no group columns or no rows, visibleRows becomes null, meaning the identity
				// mapping.
				if(GroupColumnCount != 0 && recordCount != 0) {
					this.RaiseOnStartGrouping();
					try {
						DoGroupColumn(0, 0, recordCount, 0);
						DoAfterGrouping();
						MakeVisibleRowList();
						CalcGroupsSummary();
					}
					finally {
						this.RaiseOnEndGrouping();
					}
				}
				else {
					this.visibleRows = null;
				}
			}
			finally {
				this.RaiseOnEndSorting();
			}
		}
		/// <summary>
		/// Expansion snapshot made by DoBeforeGrouping: the group columns at that time, and a map
		/// from each expanded group's first data row object to that group's level.
		/// </summary>
		Hashtable oldGroupsHash = null;
		ArrayList oldGrouping = null;
		protected virtual void DoBeforeGrouping() {
			this.oldGroupsHash = null;
			this.oldGrouping = null;
			if(!DataManager.SaveExpandedGroups || GroupColumnCount == 0) return;
			if(this.groupRows == null || this.groupRows.Count == 0) return;
			this.oldGrouping = GroupColumns.Clone() as ArrayList;
			int groupCount = this.groupRows.Count;
			this.oldGroupsHash = new Hashtable();
			for(int i = 0; i < groupCount; i++) {
				GroupRowInfo ri = groupRows[i] as GroupRowInfo;
				if(ri.Expanded) {
					int hr = GetDataRowHandleByGroupInfo(ri);
					if(IsValidRowHandle(hr)) {
						// The key is the underlying DataRow when the adapter returns a
						// DataRowView; DoAfterGrouping unwraps the same way so the keys match.
						object row = DataAdapter.GetRow(hr);
						if(row != null){
							if(row is DataRowView)
								row = ((DataRowView)row).Row;
							// Nested expanded groups share a first row. The subgroup comes later
							// in the list, so its deeper level overwrites the parent's entry.
							oldGroupsHash[row] = ri.Level;
						}
					}
				}
			}
			if(oldGroupsHash.Count == 0) oldGroupsHash = null;
		}
		/// <summary>
		/// Restores expansion only if the group columns are the same objects in the same order. For
		/// each mapped row, it walks from the row's leaf group up through its parents, expanding
		/// every group whose level is at most the saved level. A saved level 1 re-expands the row's
		/// level-1 and level-0 groups but not a level-2 group.
		/// </summary>
		protected virtual void DoAfterGrouping() {
			if(!DataManager.SaveExpandedGroups) return;
			if(this.oldGroupsHash == null || this.oldGrouping == null) return;
			if(oldGrouping.Count != GroupColumnCount) return;
			for(int i = 0; i < oldGrouping.Count; i++) {
				if(oldGrouping[i] != GroupColumns[i]) return;
			}
			int rowCount = DataRowCount;
			for(int rowHandle = 0; rowHandle < rowCount; rowHandle++) {
				object row = GetRow(rowHandle);
				if(row is DataRowView)
					row = ((DataRowView)row).Row;
				if(this.oldGroupsHash.ContainsKey(row)) {
					// The boxed value came from ri.Level, a byte, so it must be unboxed as byte.
					byte oldL = (byte)this.oldGroupsHash[row];
					GroupRowInfo ri = GetGroupInfoByDataRowHandle(rowHandle);
					while(ri != null) {
						if(ri.Level <= oldL) ri.Expanded = true;
						if(ri.ParentRowHandle == 0) break;
						ri = GetGroupRowInfo(ri.ParentRowHandle); 
					}
				}
			}
		}
		protected virtual void RaiseInitNewRow(InitNewRowEventArgs e) {
			if(InitNewRow != null) InitNewRow(this, e);
		}
		protected virtual void RaiseMasterRowExpanded(DataMasterRowEventArgs e) {
			if(MasterRowExpanded != null) MasterRowExpanded(this, e);
		}
		protected virtual void RaiseMasterRowCollapsed(DataMasterRowEventArgs e) {
			if(MasterRowCollapsed != null) MasterRowCollapsed(this, e);
		}
		protected virtual void RaiseOnStartSorting() {
			if(StartSorting != null) StartSorting(this, EventArgs.Empty);
		}
		protected virtual void RaiseOnEndSorting() {
			if(EndSorting != null) EndSorting(this, EventArgs.Empty);
		}
		protected virtual void RaiseOnStartGrouping() {
			if(StartGrouping != null) StartGrouping(this, EventArgs.Empty);
		}
		protected virtual void RaiseOnEndGrouping() {
			if(EndGrouping != null) EndGrouping(this, EventArgs.Empty);
		}
		/// <summary>
		/// Rebuilds VisibleRows by visiting each top-level group in list order;
		/// AddGroupToVisibleRowList adds the group and, if expanded, its children. When ungrouped
		/// the list is dropped.
		/// </summary>
		protected virtual void MakeVisibleRowList() {
			if(!IsGroupMode) { this.visibleRows = null; return; }
			int index = 0;
			int gCount = GroupRows.Count;
			if(VisibleRows != null)
				VisibleRows.Clear();
			else
				this.visibleRows = new System.Collections.ArrayList(gCount);
			for(int i = 0; i < gCount; i++) {
				GroupRowInfo ri = groupRows[i] as GroupRowInfo;
				if(ri.Level == 0) {
					AddGroupToVisibleRowList(VisibleRows, ri, index, ri.Expanded, false);
				}
				index ++;
			}
		}
		/// <summary>
		/// Appends the group's handle, computed from index, then its children if expanded or
		/// forced. A group at the deepest level adds data handles ChildRowHandle through
		/// ChildRowHandle + ChildRowCount - 1; otherwise each direct subgroup is added recursively.
		/// </summary>
		public virtual void AddGroupToVisibleRowList(System.Collections.ArrayList visibleRows, GroupRowInfo ri, int index, bool expanded, bool alwaysExpand) {
			if(ri == null) return;
			visibleRows.Add(GroupIndex2RowHandle(index));
			if(!expanded && !alwaysExpand) return;
			if(IsGroupRow(ri.ChildRowHandle)) {
				// Subgroups follow their parent in the list. Decrementing the handle moves to the
				// next group index (-2 is index 1, -3 is index 2). The walk stops at the next
				// group of the same level or past the end, and adds only groups exactly one level
				// deeper.
				int nextRowHandle = ri.ChildRowHandle;
				while(true) {
					GroupRowInfo ri2 = GetGroupRowInfo(nextRowHandle);
					if(ri2 == null) break;
					if(ri2.Level == ri.Level) return;
					// GroupIndex2RowHandle and RowHandle2GroupIndex both compute -(x+1), so
					// applying it to a handle yields the group index expected as the index
					// argument.
					if(ri2.Level == ri.Level + 1) AddGroupToVisibleRowList(visibleRows, ri2, GroupIndex2RowHandle(nextRowHandle), ri2.Expanded, alwaysExpand);
					nextRowHandle --;
				}
			} else {
				for(int i = 0; i < ri.ChildRowCount; i++) {
					visibleRows.Add(ri.ChildRowHandle + i);
				}
			}
		}
		/// <summary>
		/// Returns null for data handles (&gt;= 0) and for handles whose index lies past the end of
		/// the list.
		/// </summary>
		internal GroupRowInfo GetGroupRowInfo(int rowHandle) {
			if(rowHandle > -1) return null;
			int index = RowHandle2GroupIndex(rowHandle);
			if(GroupRows == null || index >= GroupRows.Count) return null;
			return GroupRows[index] as GroupRowInfo;
		}
		public bool IsGroupMode { get { return GroupColumnCount > 0; } }
		public bool IsGroupExpanded(int rowHandle) {
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			if(ri == null) return false;
			return ri.Expanded;
		}
		/// <summary>
		/// Only matches while ShowNewItemRow is on, because NewItemRowHandle is otherwise the
		/// sentinel, and the sentinel is rejected first.
		/// </summary>
		public bool IsNewRow(int rowHandle) {
			if(IsGroupRow(rowHandle)) return false;
			if(rowHandle == InvalidRowHandle) return false;
			return rowHandle == NewItemRowHandle;
		}
		/// <summary>
		/// A sign test only: any negative value except the sentinel counts, whether or not such a
		/// group exists; IsValidRowHandle checks that it exists.
		/// </summary>
		public bool IsGroupRow(int rowHandle) {
			return rowHandle < 0 && rowHandle != InvalidRowHandle;
		}
		public bool IsValidRowHandle(int rowHandle) {
			if(!IsReady) return false;
			if(rowHandle == InvalidRowHandle) return false;
			if(IsGroupRow(rowHandle)) {
				if(GroupRows == null) return false;
				return GroupRows.Count > 0 && RowHandle2GroupIndex(rowHandle) < GroupRows.Count;
			} else {
				// Data handles are valid up to DataRowCount - 1, which includes the new item row.
				if(rowHandle >= DataRowCount) return false;
			}
			return true;
		}
		public bool IsValidColumnName(string columnName) {
			if(!IsReady) return false;
			return Columns[columnName] != null;
		}
		public bool IsValidColumnHandle(int columnHandle) { return columnHandle > -1 && columnHandle < Columns.Count; }
		public virtual bool CanFilter { get { return false; } }
		public virtual bool CanSort { get { return false; } }
		/// <summary>
		/// -1 stands for no column; otherwise the answer depends only on CanSort, which is false in
		/// the base.
		/// </summary>
		public virtual bool CanSortColumn(int columnHandle) {
			if(columnHandle == -1) return false;
			return CanSort;
		}
		/// <summary>
		/// Applies a filter with resets deferred: the adapter change and the re-sort happen inside
		/// BeginUpdate. internalLock stops the DoReset run by EndUpdate from sorting again, so that
		/// reset only refreshes the locale, summaries, the current row and events.
		/// </summary>
		protected virtual void SetRowFilter(string newFilter) {
			InternalBeginUpdate();
			try {
				BeginUpdate();
				try {
					DataAdapter.RowFilter = newFilter;
					if(DataAdapter == null) return;
					// Old group records are discarded before DoSort rebuilds them.
					if(GroupRows != null) GroupRows.Clear();
					DoSort();
				} finally {
					EndUpdate();
				}
			} finally {
				InternalEndUpdate();
			}
		}
		/// <summary>
		/// Linear search in VisibleRows. It returns -1 when the row is hidden inside a collapsed
		/// group.
		/// </summary>
		public virtual int RowHandle2VisibleIndex(int rowHandle) {
			if(VisibleRows == null) return rowHandle;
			return VisibleRows.IndexOf(rowHandle);
		}
		/// <summary>
		/// Group index 0 is handle -1 and index 4 is handle -5. Handle 0 is therefore never a
		/// group, which lets ParentRowHandle use 0 for no parent.
		/// </summary>
		public virtual int GroupIndex2RowHandle(int groupIndex) {
			return -(groupIndex + 1);
		}
		public virtual int RowHandle2GroupIndex(int rowHandle) {
			return -rowHandle - 1;
		}
		/// <summary>
		/// Makes the i-th group column the i-th sort key, moving or inserting it and defaulting its
		/// order to Ascending. The adapter then sorts by group values first, so equal group values
		/// become contiguous for DoGroupColumn. For example, sort [C, A] with group [A] becomes [A,
		/// C].
		/// </summary>
		private void UpdateSortedList() {
			for(int i = 0; i < GroupColumnCount; i++) {
				DataColumnInfo dc = GetGroupColumn(i);
				int si = SortColumns.IndexOf(dc);
				if(si > i || si < 0) {
					if(si != -1)
						SortColumns.RemoveAt(si);
					if(dc.SortOrder == ColumnSortOrder.None)
						dc.SortOrder = ColumnSortOrder.Ascending;
					SortColumns.Insert(i, dc);
				}
			}
		}
		/// <summary>
		/// Null values show as an empty string.
		/// </summary>
		public string GetRowDisplayText(int rowHandle, int columnHandle) {
			object val = GetRowValue(rowHandle, columnHandle);
			if(val != null) 
				return val.ToString(); else
				return "";
		}
		public int GetDataRowHandleByGroupRowHandle(int groupRowHandle){
			if(this.IsGroupRow(groupRowHandle))
				return GetDataRowHandleByGroupInfo(GetGroupRowInfo(groupRowHandle));
			else
				return groupRowHandle;
		}
		/// <summary>
		/// Follows ChildRowHandle down through nested groups to the group's first data row. A
		/// level-0 group whose first subgroup starts at row 4 yields 4; a null record yields the
		/// sentinel.
		/// </summary>
		public int GetDataRowHandleByGroupInfo(GroupRowInfo ri) {
			if(ri == null) return InvalidRowHandle;
			if(IsGroupRow(ri.ChildRowHandle)) return GetDataRowHandleByGroupInfo(GetGroupRowInfo(ri.ChildRowHandle));
			return ri.ChildRowHandle;
		}
		/// <summary>
		/// A group's value is its level's group column value read from its first data row.
		/// </summary>
		public virtual object GetGroupRowValue(int rowHandle) {
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			int r = GetDataRowHandleByGroupInfo(ri);
			if(!IsValidRowHandle(r)) return null;
			return DataAdapter.GetRowValue(r, GetGroupColumnHandle(ri.Level));
		}
		public virtual object GetRow(int rowHandle) {
			return DataAdapter.GetRow(rowHandle);
		}
		/// <summary>
		/// The new item row has no data yet and yields null. A group row yields its group value
		/// whatever the columnHandle, once both handles pass validation.
		/// </summary>
		public virtual object GetRowValue(int rowHandle, int columnHandle) {
			if(IsNewRow(rowHandle)) return null;
			if(IsValidRowHandle(rowHandle) && IsValidColumnHandle(columnHandle)) {
				if(IsGroupRow(rowHandle)) return GetGroupRowValue(rowHandle);
				return DataAdapter.GetRowValue(rowHandle, columnHandle);
			}
			return null;
		}
		/// <summary>
		/// Writing into the new item row first calls AddNewRow(true); group rows are read-only.
		/// BeginEdit is called on the DataManager before each adapter write.
		/// </summary>
		public virtual void SetRowValue(int rowHandle, int columnHandle, object value) {
			if(IsNewRow(rowHandle)) AddNewRow(true);
			if(IsValidRowHandle(rowHandle) && IsValidColumnHandle(columnHandle)) {
				if(IsGroupRow(rowHandle)) return;
				DataManager.BeginEdit();
				DataAdapter.SetRowValue(rowHandle, columnHandle, value);
			}
		}

		public int GetSortColumnHandle(int sortIndex) {
			DataColumnInfo dc = GetSortColumn(sortIndex);
			return dc != null ? dc.Handle : -1;
		}
		public int GetGroupColumnHandle(int groupIndex) {
			DataColumnInfo dc = GetGroupColumn(groupIndex);
			return dc != null ? dc.Handle : -1;
		}
		public int GetGroupIndexByColumnHandle(int columnHandle) {
			if(!IsGroupMode) return -1;
			for(int n = 0; n < GroupColumnCount; n++) {
				DataColumnInfo dc = GetGroupColumn(n);
				if(dc.Handle == columnHandle) return n;
			}
			return -1;
		}
		public int GetSortIndexByColumnHandle(int columnHandle) {
			if(SortColumnCount < 1) return -1;
			for(int n = 0; n < SortColumnCount; n++) {
				DataColumnInfo dc = GetSortColumn(n);
				if(dc.Handle == columnHandle) return n;
			}
			return -1;
		}
		public ColumnSortOrder GetColumnSortOrder(int columnHandle) {
			DataColumnInfo dc = Columns[columnHandle];
			return dc == null ? ColumnSortOrder.None : dc.SortOrder;
		}
		/// <summary>
		/// Data rows sit one level below the deepest group: with two group columns a data row is
		/// level 2 and groups are level 0 or 1.
		/// </summary>
		public int GetRowLevel(int rowHandle) {
			if(!IsGroupMode) return 0;
			if(rowHandle == InvalidRowHandle) return 0;
			if(IsGroupRow(rowHandle)) {
				GroupRowInfo ri = GetGroupRowInfo(rowHandle);
				return ri == null ? 0 : ri.Level;
			}
			return GroupColumnCount;
		}
		protected DataColumnInfo GetGroupColumn(int groupIndex) {
			if(!IsGroupMode) return null;
			return GroupColumns[groupIndex] as DataColumnInfo;
		}
		protected DataColumnInfo GetSortColumn(int sortIndex) {
			return SortColumns[sortIndex] as DataColumnInfo;
		}
		/// <summary>
		/// Splits count sorted rows starting at startRow into runs of equal values in the given
		/// group column, appends one GroupRowInfo per run and returns the number of runs. A record
		/// starts with ChildRowHandle at its first data row and ChildRowCount at the run length.
		/// When deeper group columns exist, the run is grouped recursively once it ends, and these
		/// fields become the first subgroup handle and the subgroup count.
		/// </summary>
		protected virtual int DoGroupColumn(int groupColumnIndex, int startRow, int count, int parentRow) {
			int resultCount = 0;
			int lastGRow = parentRow;
			int colHandle = GetGroupColumn(groupColumnIndex).Handle;
			object prevVal = null, currVal = null;
			int sPos = startRow;
			int cgCount = GroupColumnCount;
			GroupRowInfo LastRowInfo = null;
			// The extra iteration (i == count) is a sentinel that closes the last run without
			// reading a row.
			for(int i = 0; i < count + 1; i++) {
				if(i != count) {
					currVal = DataAdapter.GetRowValue(i + startRow, colHandle);
					// With group columns [A] and values x, x, y: i=0 opens group 0 at row 0, i=1
					// makes its count 2, i=2 opens group 1 at row 2, and i=3 ends the loop,
					// returning 2.
					if(i != 0 && IsEqualValues(currVal, prevVal)) {
						LastRowInfo.ChildRowCount ++;
						continue;
					}
					prevVal = currVal;
				}
				if(i != 0 && groupColumnIndex + 1 < cgCount) {
					// The first subgroup will be appended next, so its index is the current list
					// length; sPos still marks where the finished run began.
					LastRowInfo.ChildRowHandle = GroupIndex2RowHandle(groupRows.Count);
					// The finished group is the parent; its index lastGRow becomes the parent
					// handle, and the subgroup count replaces the row count.
					LastRowInfo.ChildRowCount = DoGroupColumn(groupColumnIndex + 1, sPos, LastRowInfo.ChildRowCount, GroupIndex2RowHandle(lastGRow));
					sPos = startRow + i;
				}
				if(i == count) break;

				LastRowInfo = new GroupRowInfo((byte)groupColumnIndex, false, i + startRow, parentRow);
				lastGRow = groupRows.Add(LastRowInfo);
				resultCount++;
			}
			return resultCount;
		}
		/// <summary>
		/// Null equals only null.
		/// </summary>
		protected virtual bool IsEqualValues(object val1, object val2) {
			if(val1 == null || val2 == null) return val1 == val2;
			return IsEqualNonNullValues(val1, val2);
		}
		/// <summary>
		/// Strings compare through the locale's CompareInfo, ignoring case unless CaseSensitive, so
		/// "abc" and "ABC" share a group by default. Other values use Equals, so a boxed int 1 and
		/// a long 1 differ.
		/// </summary>
		protected virtual bool IsEqualNonNullValues(object val1, object val2) {
			if(val1 is string && val2 is string)
				return Locale.CompareInfo.Compare(val1 as string, val2 as string, CaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase) == 0;
			return val1.Equals(val2);
		}
		public virtual void UpdateSorting() {
			DoInternalSort();
		}
		/// <summary>
		/// Skipped while sorting is locked; otherwise group columns are moved to the front of
		/// SortColumns before the adapter sorts.
		/// </summary>
		protected virtual void DoInternalSort() {
			if(IsSortLocked) return;
			UpdateSortedList();
			DataAdapter.DoSort(SortColumns);
		}
		public void ClearGrouping() { 
			InternalClearGrouping(); DoSort(); 
		}
		public void ClearSorting() {
			InternalClearSorting(); DoSort();
		}
		/// <summary>
		/// Group columns stay as the only sort keys, and every other column's SortOrder is reset to
		/// None.
		/// </summary>
		protected virtual void InternalClearSorting() {
			DataAdapter.InternalClearSorting();
			SortColumns.Clear();
			SortColumns.AddRange(GroupColumns);
			foreach(DataColumnInfo dci in Columns) {
				if(!GroupColumns.Contains(dci))
					dci.SortOrder = ColumnSortOrder.None;
			}
		}
		/// <summary>
		/// Also discards the group records and the visible list; ClearGrouping and DoReset run
		/// DoSort afterwards.
		/// </summary>
		protected virtual void InternalClearGrouping() {
			groupColumns.Clear();
			this.groupRows = new System.Collections.ArrayList();
			this.visibleRows = null;
		}
		/// <summary>
		/// Only changes flags, then rebuilds the visible list once and notifies.
		/// </summary>
		public void CollapseAllGroups() {
			if(!IsGroupMode) return;
			foreach(GroupRowInfo ri in GroupRows)
				ri.Expanded = false;
			MakeVisibleRowList();
			RaiseVisibleListChanged();
		}
		public void CollapseGroup(int rowHandle, bool recursive) {
			if(SetGroupExpanded(rowHandle, false, recursive)) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
		}
		public void ExpandGroup(int rowHandle, bool recursive) {
			if(SetGroupExpanded(rowHandle, true, recursive)) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
		}
		public void ExpandAllGroups() {
			if(!IsGroupMode) return;
			foreach(GroupRowInfo ri in GroupRows)
				ri.Expanded = true;
			MakeVisibleRowList();
			RaiseVisibleListChanged();
		}
		/// <summary>
		/// If the row is not in VisibleRows, expands each ancestor group from the nearest upward.
		/// Top-level groups report parent 0, which ends the loop because 0 is not a group handle.
		/// Each ExpandGroup rebuilds the list and raises VisibleListChanged.
		/// </summary>
		public virtual void MakeRowVisible(int rowHandle) {
			if(!IsGroupMode) return;
			int index = RowHandle2VisibleIndex(rowHandle);
			if(index != -1) return;
			int nextRow = GetParentRowHandle(rowHandle);
			for( ; nextRow != InvalidRowHandle && IsGroupRow(nextRow) ; nextRow = GetParentRowHandle(nextRow))
				ExpandGroup(nextRow, false);
		}
		/// <summary>
		/// Returns true if this group, or any descendant when recursive, changed state. The first
		/// child comes from ChildRowHandle and the rest from GetChildRowHandle.
		/// </summary>
		protected bool SetGroupExpanded(int rowHandle, bool expanded, bool recursive) {
			bool result = false;
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			if(ri == null) return false;
			if(ri.Expanded != expanded) {
				result = true;
				ri.Expanded = expanded;
			}
			if(recursive) {
				for(int i = 0; i < ri.ChildRowCount; i++) {
					int nextRowHandle = ri.ChildRowHandle;
					if(i != 0)
						nextRowHandle = GetChildRowHandle(rowHandle, i);
					// Only group children recurse. The recursive call comes first in the
					// expression so it still runs when result is already true.
					if(IsGroupRow(nextRowHandle))
						result = SetGroupExpanded(nextRowHandle, expanded, recursive) || result;
				}
			}
			return result;
		}
		/// <summary>
		/// Walks up the parent chain until it reaches a group at reqLevel or shallower, or a
		/// top-level group.
		/// </summary>
		private GroupRowInfo GetParentGroupInfoByLevel(GroupRowInfo ri, int reqLevel) {
			while(ri.Level != 0) {
				ri = GroupRows[RowHandle2GroupIndex(ri.ParentRowHandle)] as GroupRowInfo;
				if(ri.Level <= reqLevel) return ri;
			}
			return ri;
		}
		/// <summary>
		/// Linear scan for the deepest-level group whose range ChildRowHandle to ChildRowHandle +
		/// ChildRowCount - 1 contains the row; a group starting at 3 with count 2 owns rows 3 and
		/// 4. Returns -1 for group handles, for rows outside every group and when no list exists.
		/// </summary>
		protected int GetGroupIndexByDataRowHandle(int rowHandle) {
			if(IsGroupRow(rowHandle) || groupRows == null) return -1;
			GroupRowInfo ri;
			for(int n = 0; n < groupRows.Count; n++) {
				ri = groupRows[n] as GroupRowInfo;
				if(ri.ChildRowHandle > -1 && ri.ChildRowHandle <= rowHandle && ri.ChildRowHandle + ri.ChildRowCount > rowHandle) {
					return n;
				}
			}
			return -1;
		}
		/// <summary>
		/// For a group, returns its ParentRowHandle (0 at top level). For a data row, returns its
		/// leaf group's handle, and InvalidRowHandle when none owns it.
		/// </summary>
		public int GetParentRowHandle(int rowHandle) {
			GroupRowInfo ri = null;
			if(rowHandle == InvalidRowHandle) return rowHandle;
			if(IsGroupRow(rowHandle)) {
				ri = GetGroupRowInfo(rowHandle);
			} else {
				int index = GetGroupIndexByDataRowHandle(rowHandle);
				if(index != -1) return GroupIndex2RowHandle(index);
			}
			if(ri == null) return InvalidRowHandle;
			return ri.ParentRowHandle;
		}
		public int GetChildRowCount(int rowHandle) {
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			if(ri == null) return 0;
			return ri.ChildRowCount;
		}
		/// <summary>
		/// For a group at the deepest level, the child is ChildRowHandle + childIndex. Otherwise it
		/// scans the following groups, counting those exactly one level deeper, until a group at
		/// its own level or shallower ends the subtree.
		/// </summary>
		public int GetChildRowHandle(int rowHandle, int childIndex) {
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			if(ri == null) return InvalidRowHandle;
			if(childIndex >= ri.ChildRowCount) return InvalidRowHandle;
			if(IsGroupRow(ri.ChildRowHandle)) {
				int myGroupIndex = GroupRows.IndexOf(ri);
				int innerIndex = 0;
				for(int i = myGroupIndex + 1; i < GroupRows.Count; i++) {
					GroupRowInfo ri2 = GroupRows[i] as GroupRowInfo;
					if(ri.Level == ri2.Level - 1) {
						if(innerIndex ++ == childIndex) return GroupIndex2RowHandle(i);
					}
					if(ri.Level >= ri2.Level) break;
				}
				return InvalidRowHandle;
			}
			return ri.ChildRowHandle + childIndex;
		}
		/// <summary>
		/// Returns -1 when the column is not grouped.
		/// </summary>
		public virtual int GetColumnGroupIndex(int columnHandle) {
			return GroupColumns.IndexOf(Columns[columnHandle]);
		}
		/// <summary>
		/// Rebuilds both lists in GroupSortInfo order. Entries with a GroupIndex other than -1
		/// become group columns, the rest sort columns, and an order of None is promoted to
		/// Ascending. Columns rejected by CanSortColumn are left out, so with the base CanSort both
		/// lists end up empty.
		/// </summary>
		public virtual void UpdateSortGroupCollections() {
			GroupColumns.Clear();
			SortColumns.Clear();
			if(!IsReady || Columns.Count == 0) return;
			foreach(ColumnGroupSortInfo columnInfo in GroupSortInfo) {
				if(CanSortColumn(columnInfo.ColumnHandle)) {
					DataColumnInfo column = Columns[columnInfo.ColumnHandle];
					if(column != null) {
						if (columnInfo.GroupIndex != -1) {
							GroupColumns.Add(column);
						}
						else {
							SortColumns.Add(column);
						}
						column.SortOrder = columnInfo.Order;
						if (column.SortOrder == ColumnSortOrder.None) column.SortOrder = ColumnSortOrder.Ascending;
					}
				}
			}
		}

		public virtual void DoUpdateGroupSort() {
			UpdateSortGroupCollections();
			DoSort();
		}

		/// <summary>
		/// Moves, adds or removes a column in GroupColumns: a negative index ungroups and an index
		/// past the end appends. A move inserts first and then removes the old entry, shifting
		/// oldIndex if the insert came before it. [A, B, C] moving C to 0 becomes [C, A, B, C],
		/// then index 3 is removed. DoSort regroups afterwards.
		/// </summary>
		public void GroupByColumn(int columnHandle, int index) {
			if(!CanSortColumn(columnHandle)) return;
			DataColumnInfo ci = Columns[columnHandle];
			if(ci == null) return;
			int oldIndex = GetColumnGroupIndex(columnHandle);
			if(index < 0) index = -1;
			if(index > GroupColumnCount) index = GroupColumnCount;
			if(index == oldIndex) return;
			if(index == -1) {
				GroupColumns.RemoveAt(oldIndex);
			} else {
				GroupColumns.Insert(index, ci);
				if(oldIndex != -1) {
					if(index < oldIndex) oldIndex ++;
					GroupColumns.RemoveAt(oldIndex);
				}
			}
			DoSort();
		}
		/// <summary>
		/// Appends the column as the lowest-priority key if absent, or removes it for None, then
		/// stores the order and re-sorts; an unchanged order does nothing.
		/// </summary>
		public void SortByColumn(int columnHandle, ColumnSortOrder order) {
			if(!CanSortColumn(columnHandle)) return;
			DataColumnInfo ci = Columns[columnHandle];
			if(ci == null) return;
			ColumnSortOrder prevOrder = GetColumnSortOrder(columnHandle);
			if(prevOrder == order) return;
			if(order == ColumnSortOrder.None) {
				SortColumns.Remove(ci);
			} else {
				if(!SortColumns.Contains(ci))
					SortColumns.Add(ci);
			}
			ci.SortOrder = order;
			DoSort();
		}
		/// <summary>
		/// Checks the DataManager's current row: it must be a valid data handle, not a group row.
		/// </summary>
		public virtual bool CanRowEdited(int rowHandle) {
			if(!IsValidRowHandle(DataManager.CurrentRow)) return false;
			if(IsGroupRow(DataManager.CurrentRow)) return false;
			return true;
		}
		public bool CurrentRowEditing {
			get { 
				if(!CanRowEdited(DataManager.CurrentRow)) return false;
				return DataAdapter.GetRowEditing(DataManager.CurrentRow);
			}
		}
		public virtual void SetEditingMode(EditingModeEnum editingMode) {
			if(!CanRowEdited(DataManager.CurrentRow)) return;
			DataAdapter.SetRowEditing(DataManager.CurrentRow, editingMode);
		}
		/// <summary>
		/// The new item row never reports as modified.
		/// </summary>
		public bool CurrentRowModified {
			get { 
				if(!IsValidRowHandle(DataManager.CurrentRow)) return false;
				if(IsGroupRow(DataManager.CurrentRow)) return false;
				if(IsNewRow(DataManager.CurrentRow)) return false;
				return DataAdapter.GetRowModified(DataManager.CurrentRow); 	
			}
		}
		protected virtual void RaiseReset() {
			if(Reset != null) Reset(this, EventArgs.Empty);
		}
		protected virtual void RaiseListChanged(System.ComponentModel.ListChangedEventArgs e) {
			if(this.ListChanged != null) ListChanged(this, e);
		}
		/// <summary>
		/// Suppresses VisibleListChanged while non-zero; OnDataAdapter_ListChanged raises it around
		/// the InitNewRow and detached-row handling.
		/// </summary>
		protected int fLockVisibleListChanged = 0;
		protected internal virtual void RaiseVisibleListChanged() {
			if(fLockVisibleListChanged != 0) return;
			if(VisibleListChanged != null) VisibleListChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Both paths cancel the DataManager edit; add-new mode is also left.
		/// </summary>
		public virtual void CancelUpdateCurrentRow() {
			if(InAddNewRow) {
				DataManager.CancelEdit();
				InAddNewRow = false;
				return;
			}
			DataManager.CancelEdit();
		}
		public virtual void UpdateCurrentRowSorting() {
			DataAdapter.UpdateRowSorting(DataManager.CurrentRow);
		}
		public virtual void UpdateCurrentRow() {
			if(InAddNewRow) {
				DataManager.EndEdit();
				InAddNewRow = false;
				return;
			}
			DataManager.EndEdit();
		}
		public static IComparer DataComparer { get { return comparer; } }
		public virtual void CalcSummary() {
			CalcGroupsSummary();
			CalcTotalSummary();
		}
		/// <summary>
		/// Replaces the group's Summary with a new table keyed by each item's Key, or by the
		/// SummaryItem itself when Key is null. Items without a column are skipped, and items
		/// vetoed through CustomSummaryExists leave no entry.
		/// </summary>
		protected virtual void CalcGroupSummary(int groupRowHandle, GroupRowInfo groupInfo, int sCount) {
			System.Collections.Hashtable gSummary = new Hashtable();
			groupInfo.Summary = gSummary;
			for(int n = 0; n < sCount; n++) {
				SummaryItem sum = this.DataManager.GroupSummary[n];
				if(sum.ColumnHandle == -1) continue;
				bool flag = true;
				object val = CalcSummaryInfo(groupRowHandle, groupInfo.Level, sum, groupInfo.ChildRowHandle, groupInfo.ChildRowCount, ref flag);
				if(flag) gSummary.Add(sum.Key == null ? sum : sum.Key, val);
			}
		}
		/// <summary>
		/// Column handles are refreshed once for all items before any group is computed. Each group
		/// then scans its own rows, so the work grows with groups times rows.
		/// </summary>
		public virtual void CalcGroupsSummary() {
			if(!ShouldCalcGroupSummary || GroupColumnCount == 0 || GroupRows == null || GroupRows.Count == 0) return;
			int groupsCount = GroupRows.Count;
			int sCount = this.DataManager.GroupSummary.Count;
			for(int m = 0; m < sCount; m++) {
				SummaryItem sum = this.DataManager.GroupSummary[m];
				sum.UpdateColumnHandleCore();
			}
			for(int n = 0; n < groupsCount; n++) {
				GroupRowInfo gi = GroupRows[n] as GroupRowInfo;
				CalcGroupSummary(GroupIndex2RowHandle(n), gi, sCount);
			}
			if(GroupSummaryChanged != null)
				GroupSummaryChanged(this, EventArgs.Empty);
		}
		public virtual void ResetTotalSummary() {
			if(this.DataManager == null || this.DataManager.TotalSummary == null) return;
			for(int i = 0; i < this.DataManager.TotalSummary.Count; i++) {
				SummaryItem sum = this.DataManager.TotalSummary[i];
				if(sum.SummaryType == SummaryItemType.None) continue;
				sum.SetSummaryValueCore(null);
			}
		}
		/// <summary>
		/// Totals cover rows 0 through RealDataRowCount - 1, excluding the new item row, and pass
		/// group handle 0 and level -1 to the events.
		/// </summary>
		public virtual void CalcTotalSummary() {
			if(!ShouldCalcTotalSummary) return;
			int recordCount = RealDataRowCount;
			for(int i = 0; i < this.DataManager.TotalSummary.Count; i++) {
				SummaryItem sum = this.DataManager.TotalSummary[i];
				if(sum.SummaryType == SummaryItemType.None) continue;
				sum.UpdateColumnHandleCore();
				bool flag = true;
				object val = CalcSummaryInfo(0, -1, sum, 0, recordCount, ref flag);
				sum.SetSummaryValueCore(val);
			}
			if(TotalSummaryChanged != null)
				TotalSummaryChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Called after each incremental row change. The base does nothing, so totals only change
		/// on a full CalcTotalSummary.
		/// </summary>
		protected virtual void UpdateTotalSummary(int rowHandle) {
		}
		/// <summary>
		/// Recomputes the summary of the group owning rowHandle (the leaf group for a data row, the
		/// group itself for a group handle), then of each ancestor, stopping after a top-level
		/// group.
		/// </summary>
		protected virtual void UpdateGroupSummary(int rowHandle) {
			if(this.DataManager.GroupSummary == null) return;
			GroupRowInfo ri = null;
			int sCount = this.DataManager.GroupSummary.Count;
			for(int m = 0; m < sCount; m++) {
				SummaryItem sum = this.DataManager.GroupSummary[m];
				sum.CheckUpdateColumnHandle();
			}
			while(true) {
				if(!IsGroupRow(rowHandle)) {
					ri = GetGroupInfoByDataRowHandle(rowHandle);
					if(ri == null) return;
					rowHandle = ri.ParentRowHandle;
				}else{
					ri = GetGroupRowInfo(rowHandle);
					if(ri != null) rowHandle = ri.ParentRowHandle;
				}
				if(ri == null) return;
				// The handle passed on is recomputed from the record's position in the list.
				rowHandle = GroupIndex2RowHandle(GroupRows.IndexOf(ri));
				CalcGroupSummary(rowHandle, ri, sCount);		
				if(ri.ParentRowHandle == 0) return;
				rowHandle = ri.ParentRowHandle;
			}
		}
		/// <summary>
		/// Aggregates one summary over rowCount rows from startRowHandle; a group handle as start
		/// is replaced by the data-row range of groupRowHandle. Count needs no values, Sum and
		/// Average add decimals, Min and Max use DataComparer, and Custom hands the work to the
		/// CustomSummary handler in three phases.
		/// </summary>
		protected virtual object CalcSummaryInfo(int groupRowHandle, int level, SummaryItem sum, int startRowHandle, int rowCount, ref bool validResult) {
			validResult = true;
			SummaryItemType summaryType = sum.SummaryType;
			int columnHandle = sum.ColumnHandle;
			// None yields a boxed int 0.
			if(summaryType == SummaryItemType.None) return 0;
			// Only Count works without a column; other types give null.
			if(columnHandle == -1 && summaryType != SummaryItemType.Count)
				return null;
			if(IsGroupRow(startRowHandle)) {
				startRowHandle = groupRowHandle;
				CalcDataRowCountInGroup(ref startRowHandle, ref rowCount);
			}
			CustomSummaryExistEventArgs eaExist = new CustomSummaryExistEventArgs(groupRowHandle, level, sum.Key == null ? sum : sum.Key, true);
			if(CustomSummaryExists != null) {
				CustomSummaryExists(this, eaExist);
				if(!eaExist.Exists) {
					validResult = false;
					return null;
				}
			}

			// Count comes from the range size, so rows with null values are counted.
			if(summaryType == SummaryItemType.Count) return rowCount;  
			CustomSummaryEventArgs ea = new CustomSummaryEventArgs(0, null, null, groupRowHandle, CustomSummaryProcess.Start, sum.Key == null ? sum : sum.Key, level);
			if(summaryType == SummaryItemType.Custom && CustomSummary != null)
				CustomSummary(this, ea);
			ea.summaryProcess = CustomSummaryProcess.Calculate;

			decimal valueToSum = new decimal(0), summaryValue = new decimal(0);
			object minValue = null;
			object newValue;
			// Sum and Average treat null, DBNull and values that fail decimal conversion as 0.
			bool mustSum = (summaryType == SummaryItemType.Average || summaryType == SummaryItemType.Sum);
			for(int i = startRowHandle; i < startRowHandle + rowCount; i++) {
				newValue = DataAdapter.GetRowValue(i, columnHandle);
				if(mustSum) {
					valueToSum = new decimal(0);
					try {
						if(newValue != null && !object.ReferenceEquals(newValue, DBNull.Value))
							valueToSum = Convert.ToDecimal(newValue);
					}
					catch {
						valueToSum = new decimal(0);
					}
				}
				switch(summaryType) {					
					case SummaryItemType.Min:
					case SummaryItemType.Max:
						// The first row seeds the result unfiltered, and later values that are not
						// IComparable become null. DataComparer ranks null and DBNull lowest, so a
						// null later in the range becomes the Min but never the Max.
						if(i == startRowHandle) {
							minValue = newValue;
							break;
						}
						if(summaryType == SummaryItemType.Min) {
							if(!(newValue is IComparable))
								newValue = null;
							if(DataComparer.Compare(minValue, newValue) > 0) {
								minValue = newValue;
							}
						}
						if(summaryType == SummaryItemType.Max) {
							if(!(newValue is IComparable))
								newValue = null;
							if(DataComparer.Compare(minValue, newValue) < 0) {
								minValue = newValue;
							}
						}
						break;
					case SummaryItemType.Custom:
						if(CustomSummary == null) break;
						ea.rowHandle = i;
						ea.fieldValue = newValue;
						// The handler's TotalValue is read back after every row, so it carries the
						// running result.
						CustomSummary(sum, ea);
						minValue = ea.TotalValue;
						break;
					default:
						summaryValue = summaryValue + valueToSum;
						break;
				}
			}
			if(mustSum) minValue = summaryValue;
			// Average divides by every row in the range, including those counted as 0: values 10,
			// null, 20 give sum 30 and average 10. With no rows the decimal sum 0 is returned.
			if(summaryType == SummaryItemType.Average && rowCount > 0) {
				minValue = summaryValue / rowCount;
			}
			ea.summaryProcess = CustomSummaryProcess.Finalize;
			if(summaryType == SummaryItemType.Custom && CustomSummary != null) {
				ea.TotalValue = minValue;
				CustomSummary(this, ea);
				minValue = ea.TotalValue;
			}
			return minValue;
		}
		/// <summary>
		/// Turns a group handle into its contiguous data-row range. It runs from the group's first
		/// data row to the first data row of the next group at the same or a shallower level, or to
		/// DataRowCount. If group x covers rows 0-1 through subgroups and group y starts at row 2,
		/// x gives start 0 and count 2.
		/// </summary>
		protected virtual void CalcDataRowCountInGroup(ref int startRowHandle, ref int rowCount) {
			int groupIndex = RowHandle2GroupIndex(startRowHandle);
			GroupRowInfo ri = GroupRows[groupIndex] as GroupRowInfo;
			int startHandle = GetDataRowHandleByGroupInfo(ri);
			int endHandle = DataRowCount;
			int cnt = GroupRows.Count;
			for(int n = groupIndex + 1; n < cnt; n++) {
				GroupRowInfo ri2 = GroupRows[n] as GroupRowInfo;
				if(ri2.Level <= ri.Level) {
					endHandle = GetDataRowHandleByGroupInfo(ri2);
					break;
				}
			}
			startRowHandle = startHandle;
			rowCount = endHandle - startHandle;
		}
		public virtual System.Collections.Hashtable GetGroupSummaryValues(int rowHandle) {
			GroupRowInfo ri = GetGroupRowInfo(rowHandle);
			if(ri == null || ri.Summary == null) return null;
			return ri.Summary as Hashtable;
		}
		/// <summary>
		/// Summaries are computed only when the controller is ready and at least one item is
		/// active.
		/// </summary>
		public virtual bool ShouldCalcGroupSummary { get { 
				return IsReady  && DataManager.GroupSummary != null && DataManager.GroupSummary.ActiveCount > 0; } }
		public virtual bool ShouldCalcTotalSummary { get { return IsReady && DataManager.TotalSummary != null && DataManager.TotalSummary.ActiveCount > 0; } }
		/// <summary>
		/// Reads up to maxCount values (-1 for no limit) in adapter row order. Null, DBNull and
		/// non-IComparable values leave null slots, so the array length equals the number of rows
		/// read.
		/// </summary>
		protected virtual object[] GetColumnValues(int columnHandle, int maxCount, bool bIncludeFilteredOut) {
			if(!IsReady) return null;
			int valCount = RealDataRowCount;
			if(maxCount != -1 && valCount > maxCount) valCount = maxCount;
			if(!IsValidColumnHandle(columnHandle) || valCount < 1) return null;
			object[] res = new object[valCount];
			for(int n = 0; n < valCount; n++) {
				object val;
				val = DataAdapter.GetRowValue(n, columnHandle);
				if(val == null || val is DBNull || !(val is IComparable)) continue;
				res[n] = val;
			}
			return res;
		}
		/// <summary>
		/// Sorts with DataComparer, nulls first, then keeps the first of each run of equal
		/// neighbours: 3, null, 1, 3 becomes null, 1, 3. Equality follows IsEqualValues, so
		/// neighbouring strings that differ only by case merge unless CaseSensitive.
		/// </summary>
		public virtual object[] GetUniqueColumnValues(int columnHandle, int maxCount, bool bIncludeFilteredOut) {
			object[] vals = GetColumnValues(columnHandle, maxCount, bIncludeFilteredOut);
			if(vals == null || vals.Length < 2) return vals;
			System.Array.Sort(vals, comparer);
			object[] newVals = new object[vals.Length];
			int nCount = 0;
			object prevVal = null;
			foreach(object val in vals) {
				if(nCount == 0 || !IsEqualValues(val, prevVal)) {
					newVals[nCount++] = val;
				}
				prevVal = val;
			}
			vals = new object[nCount];
			Array.Copy(newVals, 0, vals, 0, nCount);
			return vals;
		}
		/// <summary>
		/// Escapes ']' in a column name for use inside brackets in a filter, or undoes the escaping
		/// when backConvert is set. With forFilter every ']' becomes "\]". Without it, only a
		/// leading ']' is escaped, and only when a '[' occurs later. Names without brackets pass
		/// through unchanged.
		/// </summary>
		public virtual string ConvertColumnName(string colName, bool forFilter, bool backConvert) {
			string colName1 = colName;
			if(!backConvert) {
				colName1 = string.Empty;
				for(int i = 0; i < colName.Length; i ++) {
					colName1 = colName1 + colName[i];
				}
				if(colName1.IndexOfAny(new char[]{']', '['}) != -1) {
					if(!forFilter) {
						int n1 = colName1.IndexOf("["), n2 = colName1.IndexOf("]");
						if(n2 == 0 && n2 < n1)
							colName1 = colName1.Substring(0, n2) + @"\]" + colName1.Substring(n2 + 1);
					}
					else {
						colName1 = colName1.Replace("]", @"\]");
					}
				}
			}
			else {
				colName1 = colName1.Replace(@"\]", "]");
			}
			return colName1;
		}
		/// <summary>
		/// Builds a filter comparing a column to a value. Null or DBNull gives Is Null or Is Not
		/// Null. Strings and Guids are single-quoted, with quotes doubled and characters below 32
		/// dropped. DateTime columns use # and an invariant MM/dd/yyyy HH:mm:ss.fffff form. For
		/// example, it's in column Note gives [Note] = 'it''s'.
		/// </summary>
		public virtual string CalcColumnFilterStringByValue(int columnHandle, object columnValue, bool equal) {
			if(!IsValidColumnHandle(columnHandle)) return "";
			string colName = Columns[columnHandle].Name;
			System.Type colType = Columns[columnHandle].Type;

			// The name is escaped so a ']' inside it does not close the bracket.
			string Filter = "[" + ConvertColumnName(colName, true, false) + "]";
			string sQuote = "";
			if(columnValue == null || columnValue is DBNull) {
				Filter += " Is " + (equal ? "" : "Not ") + "Null";
			}else{
				bool needConvert = false;
				string sValue, sValue1;
				sValue = sValue1 = columnValue.ToString();
				if(colType.Equals(typeof(string)) || colType.Equals(typeof(System.Guid))) {
					sQuote = "'";
					sValue1 = "";
					for(int i = 0; i < sValue.Length; i ++) {
						if(sValue[i] == '\'') sValue1 += "'";
						if(sValue[i] >= 32) 		// ignore characters below 32
							sValue1 += sValue[i];
					}
					needConvert = true;
				}
				if(colType.Equals(typeof(DateTime))) {
					sQuote = "#";
					if(columnValue is DateTime) {
						sValue1 = ConvertDateToString(columnValue);
					}else{
						sValue1 = StringDateToUFormat(sValue1);
					}
					needConvert = true;
				}
				// Invariant formatting keeps numbers culture-independent: 1.5 stays 1.5 even under
				// a culture with a decimal comma.
				if(!needConvert) 
					sValue1 = ConvertValueToString(columnValue);
				Filter = Filter + " = " + sQuote + sValue1 + sQuote;
			}
			return Filter;
		}
		/// <summary>
		/// Falls back to plain ToString if the invariant conversion throws.
		/// </summary>
		protected virtual string ConvertValueToString(object columnValue) {
			string res = columnValue.ToString();
			try {
				res = Convert.ToString(columnValue, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch {
			}
			return res;
		}
		/// <summary>
		/// Display form of a filter: the name is not escaped, and any non-null value is quoted as a
		/// string, with the same quote doubling and control-character removal.
		/// </summary>
		public string CalcColumnFilterDisplayText(string columnName, string valueText, bool isNull, bool equal) {
			string filter = "[" + columnName + "]";
			string sQuote = "";
			if(isNull) {
				filter += " Is " + (equal ? "" : "Not ") + "Null";
			}else{
				string sValue, sValue1;
				sValue = sValue1 = valueText;
					sQuote = "'";
					sValue1 = "";
					for(int i = 0; i < sValue.Length; i ++) {
						if(sValue[i] == '\'') sValue1 += "'";
						if(sValue[i] >= 32) 		// ignore characters below 32
							sValue1 += sValue[i];
					}
				filter = filter + " = " + sQuote + sValue1 + sQuote;
			}
			return filter;
		}

		/// <summary>
		/// Non-DateTime values are first parsed with the current culture. If parsing or formatting
		/// throws, the value's own text is returned, or empty for null.
		/// </summary>
		public static string ConvertDateToString(object val) {
			string sValue = string.Empty;
			try {
				if(!(val is DateTime))
					val = DateTime.Parse(val == null ? "" : val.ToString());
				sValue = string.Format(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, "{0:MM/dd/yyyy HH:mm:ss.fffff}", val);
			}
			catch {
				sValue = val == null ? "" : val.ToString();
			}
			return sValue;
		}

		/// <summary>
		/// Input that cannot be parsed comes back unchanged.
		/// </summary>
		public static string StringDateToUFormat(string s) {
			DateTime dt;
			string res;
			try {
				dt = DateTime.Parse(s);
				res = string.Format(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, "{0:MM/dd/yyyy HH:mm:ss.fffff}", dt);
			}
			catch {
				res = s;
			}
			return res;
		}
		private GroupRowInfo GetGroupInfoByDataRowHandle(int rowHandle) {
			int index = GetGroupIndexByDataRowHandle(rowHandle);
			if(index == -1) return null;
			return GroupRows[index] as GroupRowInfo;
		}
		#region compare

		/// <summary>
		/// Orders null and DBNull before every other value and hands the rest to Comparer.Default;
		/// identical references, including two nulls, compare equal.
		/// </summary>
		internal class MyComparer : IComparer {
			public int Compare(object x,object y) {
				if(x == y) return 0;
				if(x == null || x is DBNull) return -1;
				if(y == null || y is DBNull) return 1;
				return Comparer.Default.Compare(x, y);
			}
		}
		internal static IComparer comparer = new MyComparer();
		#endregion
		#region Nested classes
		/// <summary>
		/// One group row. Level is the group column index. At the deepest level, ChildRowHandle is
		/// the first data row and ChildRowCount the number of data rows; above it, they are the
		/// first subgroup's handle and the number of direct subgroups. ParentRowHandle is 0 at top
		/// level, and Summary holds the table from CalcGroupSummary.
		/// </summary>
		public class GroupRowInfo {
			public byte Level;
			public bool Expanded;
			public int ChildRowHandle, ParentRowHandle;
			public int ChildRowCount;
			public object Summary = null;

			public GroupRowInfo() : this(0, false, 0, 0) {
			}
			public GroupRowInfo(byte level, bool expanded, int childRowHandle, int parentRowHandle) {
				this.Level = level;
				this.Expanded = expanded;
				this.ChildRowHandle = childRowHandle;
				// A new group starts with one child, the row or subgroup that created it.
				this.ChildRowCount = 1;
				this.ParentRowHandle = parentRowHandle;
			}
		}
		#endregion // Nested Classes
		/// <summary>
		/// Master-detail hooks; empty in the base.
		/// </summary>
		public virtual void CollapseAllDetails() { }
		public virtual void CollapseDetail(int rowHandle, int relationIndex) { }
		public virtual void CollapseDetails(int rowHandle) { }
		public virtual void CollapseDetail(object controller) { }
		public virtual bool SupportsNotification { get { return false; } }
		public virtual bool HasMasterDetailSupport { get { return false; } }
		public virtual bool IsMasterDataView { get { return false; } }
		/// <summary>
		/// Reads as empty when the controller cannot filter. Setting a different value is ignored
		/// while ready and unable to filter; otherwise it goes through SetRowFilter.
		/// </summary>
		public virtual string RowFilter { get { 
				return CanFilter ? DataAdapter.RowFilter : ""; 
			} 
			set {
				if(IsReady && !CanFilter && RowFilter != value) return;
				SetRowFilter(value);
			}}
		protected virtual int DetachedRowCount { get { return 0; } }

		protected virtual bool CanRowAdded(int rowHandle) { return true; }
		/// <summary>
		/// Inserts a newly added adapter row into the group structure. In add-new mode the visible
		/// list is always rebuilt, and a row CanRowAdded rejects is still inserted but recorded as
		/// detached for removal when the next row arrives. Outside add-new mode a rejected row is
		/// ignored.
		/// </summary>
		protected virtual bool DoRowAdded(int rowHandle) {
			bool visibleChanged = false;
			if(InAddNewRow) {
				visibleChanged = true;
				this.detachedRowHandle = InvalidRowHandle;
				if(!CanRowAdded(rowHandle)) {
					this.detachedRowHandle = rowHandle;
				}
			}
			else
			if(!CanRowAdded(rowHandle)) return false;
			// The template record is expanded, so any group created for this row starts expanded.
			visibleChanged = InternalRowAdded(rowHandle, new GroupRowInfo(0, true, 0, 0)) || visibleChanged;
			if(IsGroupMode)
				UpdateGroupSummary(rowHandle);

			UpdateTotalSummary(rowHandle);
			if(visibleChanged) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return visibleChanged;
		}
		/// <summary>
		/// Removes the edited row and re-inserts it at the same handle so it lands in the group
		/// matching its new values. The false flags carry its selection and detail state across,
		/// and an emptied group passes on its Expanded state. Ungrouped, nothing is rebuilt.
		/// </summary>
		protected bool DoRowChanged(int rowHandle) {
			bool visibleChanged = false;
			if(rowHandle >= 0) {
				GroupRowInfo removedGroup;
				visibleChanged |= InternalRowDeleted(rowHandle, false, out removedGroup);
				visibleChanged |= InternalRowAdded(rowHandle, false, removedGroup);
				if(!IsGroupMode) 
					visibleChanged = false;
				else
					UpdateGroupSummary(rowHandle);
				UpdateTotalSummary(rowHandle);
			}
			if(visibleChanged) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return visibleChanged;
		}
		/// <summary>
		/// Drops the row from the selection and the group structure; the visible list is rebuilt
		/// only when a group disappeared or the row was shown.
		/// </summary>
		protected bool DoRowDeleted(int rowHandle) {
			this.DataManager.RemoveSelected(rowHandle);
			GroupRowInfo removedGroup;
			bool res = false;
			res = InternalRowDeleted(rowHandle, out removedGroup);
			UpdateTotalSummary(rowHandle);
			if(res) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return res;
		}
		/// <summary>
		/// Clears the selection, then treats the move as a delete at oldIndex plus an insert at
		/// newIndex that carries row state. All group summaries are recomputed because two groups
		/// may be affected. A negative newIndex or a missing row at either index stops after the
		/// selection is cleared.
		/// </summary>
		protected virtual bool DoRowMoved(int oldIndex, int newIndex) {  
			this.DataManager.ClearSelection();
			if(newIndex < 0) return false;
			object oldRow = DataAdapter.GetRow(oldIndex);
			object newRow = DataAdapter.GetRow(newIndex);
			if(oldRow == null || newRow == null) return false;
			bool visChanged = false;
			{
				GroupRowInfo removedGroup;
				visChanged |= InternalRowDeleted(oldIndex, false, out removedGroup);
				visChanged |= InternalRowAdded(newIndex, false, removedGroup);
			}
			if(IsGroupMode)
				CalcGroupsSummary();
			UpdateTotalSummary(newIndex);
			if(visChanged) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return visChanged;
		}
		/// <summary>
		/// Shifts every group reference above groupIndex down, then removes the record. Returns
		/// whether the group was shown, and relies on visibleRows existing, as it does in group
		/// mode.
		/// </summary>
		protected bool InternalDeleteGroup(int groupIndex) {
			GroupRowInfo ri = GroupRows[groupIndex] as GroupRowInfo;
			int visibleIndex = this.visibleRows.IndexOf(GroupIndex2RowHandle(groupIndex));
			RenumberGroupInfoIndexes(groupIndex, true, false);
			GroupRows.RemoveAt(groupIndex);
			return visibleIndex != -1;
		}

		protected virtual void PushDetail(int rowHandle) { }
		protected virtual void PopDetail(int rowHandle) { }
		protected virtual void PushRowState(int rowHandle) {
			PushDetail(rowHandle); PushSelection(rowHandle);
		}
		protected virtual void PopRowState(int rowHandle) {
			PopDetail(rowHandle); PopSelection(rowHandle);
		}
		/// <summary>
		/// Single slot: each PushSelection must be followed by its PopSelection before another
		/// push.
		/// </summary>
		bool prevRowSelected = false;
		protected virtual void PushSelection(int rowHandle) {
			prevRowSelected = DataManager.IsRowSelected(rowHandle);
		}
		protected virtual void PopSelection(int rowHandle) {
			if(prevRowSelected) DataManager.InternalSelectRow(rowHandle);
		}
		protected virtual void UpdateDetails(int rowHandle, bool added) {
		}
		protected virtual void UpdateSelection(int rowHandle, bool added) {
			DataManager.UpdateSelectionCore(rowHandle, added);
		}
		protected bool InternalRowAdded(int rowHandle, GroupRowInfo prevRemovedGroup) {
			return InternalRowAdded(rowHandle, true, prevRemovedGroup);
		}
		/// <summary>
		/// Data handles at or after rowHandle shift up first, so the neighbours are rowHandle - 1
		/// and rowHandle + 1. The row joins a neighbour's leaf group when all group values match
		/// (CompareGroupColumnRows returns -1); otherwise CreateNewGroup builds a new chain. Always
		/// returns true.
		/// </summary>
		protected bool InternalRowAdded(int rowHandle, bool reallyAdded, GroupRowInfo prevRemovedGroup) {
			UpdateSelection(rowHandle, true);
			UpdateDetails(rowHandle, true);
			if(!reallyAdded) PopRowState(rowHandle);
			if(!IsGroupMode) return true;
			RenumberGroupInfoIndexes(rowHandle - 1, false, true);
			GroupRowInfo riPrev = GetGroupInfoByDataRowHandle(rowHandle - 1);
			GroupRowInfo riNext = GetGroupInfoByDataRowHandle(rowHandle + 1);
			// Both neighbours in one leaf group means the row was inserted inside that group.
			if(riPrev == riNext && riPrev != null) {
				riNext.ChildRowCount ++;
				return true;
			}
			int groupLevelNext = 0, groupLevelPrev = 0;
			if(riPrev != null) {
				groupLevelPrev = CompareGroupColumnRows(rowHandle - 1, rowHandle);
				if(groupLevelPrev == -1) {
					if(riPrev.ChildRowHandle > rowHandle) riPrev.ChildRowHandle--;
					riPrev.ChildRowCount ++;
					return true;
				}
			}
			if(riNext != null) {
				groupLevelNext = CompareGroupColumnRows(rowHandle, rowHandle + 1);
				if(groupLevelNext == -1) {
					// If the next group's first row was shifted to rowHandle + 1, it moves back so
					// the group starts at the new row: a group starting at 5 gets 6 from the
					// shift, then 5 again with one more row.
					if(riNext.ChildRowHandle > rowHandle) riNext.ChildRowHandle--;
					riNext.ChildRowCount ++;
					return true;
				}
			}
			CreateNewGroup(rowHandle, riPrev, riNext, groupLevelNext, groupLevelPrev, prevRemovedGroup);
			return true;
		}
		protected bool InternalRowDeleted(int rowHandle, out GroupRowInfo removedGroup) {
			return InternalRowDeleted(rowHandle, true, out removedGroup);
		}
		/// <summary>
		/// Removes a row from its leaf group. An emptied group is deleted together with any
		/// ancestors left empty and returned through removedGroup; data handles above rowHandle
		/// then shift down by one. Returns whether the visible list needs rebuilding, and returns
		/// false early when no group owns the row.
		/// </summary>
		protected bool InternalRowDeleted(int rowHandle, bool reallyDeleted, out GroupRowInfo removedGroup) {
			removedGroup = null;
			if(!reallyDeleted) PushRowState(rowHandle);
			UpdateSelection(rowHandle, false);
			UpdateDetails(rowHandle, false);
			if(!IsGroupMode) return true;
			bool visChanged = false;
			GroupRowInfo ri = GetGroupInfoByDataRowHandle(rowHandle);
			if(ri == null) return false;
			int groupHandle = GroupIndex2RowHandle(GroupRows.IndexOf(ri));
			if(--ri.ChildRowCount == 0) {
				removedGroup = ri;
				DeleteGroup(RowHandle2GroupIndex(groupHandle));
				// With the group gone, the parent's summary is the one refreshed; a top-level
				// group leaves nothing to refresh.
				groupHandle = ri.ParentRowHandle == 0 ? InvalidRowHandle : ri.ParentRowHandle;
				visChanged = true;
			}
			int visIndex = this.visibleRows.IndexOf(rowHandle);
			RenumberGroupInfoIndexes(rowHandle, false, false);
			visChanged |= visIndex > -1;
			if(reallyDeleted && groupHandle != InvalidRowHandle)
				UpdateGroupSummary(groupHandle);
			return visChanged;
		}
		/// <summary>
		/// Builds groups for a row that matches neither neighbour. Each level argument is the first
		/// group column where the row differs from that neighbour; the larger shows how deep the
		/// row shares ancestors. The new group is created at that level, under that neighbour's
		/// ancestor one level up, after the previous neighbour's group or before the next
		/// neighbour's subtree. With one group column and both levels 0, a single-row group goes
		/// right after the previous row's group.
		/// </summary>
		private GroupRowInfo CreateNewGroup(int rowHandle, GroupRowInfo riPrev, GroupRowInfo riNext, int groupLevelNext, int groupLevelPrev, GroupRowInfo prevRemovedGroup) {
			GroupRowInfo newRI = null, riParent = null;
			int insertPos = -1, riParentGroupHandle = 0;
			byte sLevel = 0;
			if(groupLevelPrev > groupLevelNext) {
				riParent = GetParentGroupInfoByLevel(riPrev, groupLevelPrev - 1);
				sLevel = (byte)groupLevelPrev;
				insertPos = GroupRows.IndexOf(riPrev) + 1;
			}
			if(groupLevelPrev < groupLevelNext) {
				GroupRowInfo t = GetParentGroupInfoByLevel(riNext, groupLevelNext);
				riParent = GetParentGroupInfoByLevel(riNext, groupLevelNext - 1);
				sLevel = (byte)groupLevelNext;
				if(t != null && riNext.Level > sLevel) {
					insertPos = GroupRows.IndexOf(t);
				}else
					insertPos = GroupRows.IndexOf(riNext);
			}
			if(groupLevelPrev == groupLevelNext) {
				if(groupLevelPrev != 0) {
					sLevel = (byte)groupLevelNext;
					riParent = GetParentGroupInfoByLevel(riNext, groupLevelNext - 1);
				}
				if(riPrev != null) {
					insertPos = GroupRows.IndexOf(riPrev) + 1;
				}else if(riNext == null) {
					insertPos = 0;
				}else{
					GroupRowInfo t = GetParentGroupInfoByLevel(riNext, sLevel);
					if(t != null && riNext.Level > sLevel) {
						insertPos = GroupRows.IndexOf(t);
					}else
						insertPos = GroupRows.IndexOf(riNext);
				}
			}
			// Parent handle 0 means top level.
			riParentGroupHandle = riParent == null ? 0 : GroupIndex2RowHandle(GroupRows.IndexOf(riParent));
			newRI = new GroupRowInfo(sLevel, prevRemovedGroup != null && prevRemovedGroup.Expanded, rowHandle, riParentGroupHandle);
			newRI.ChildRowCount = 1;
			if(insertPos != -1) {
				// Group references at or after insertPos shift up before the insert, so every
				// handle keeps pointing at the same record.
				RenumberGroupInfoIndexes(insertPos - 1, true, true);
				if(riParent != null) {
					int gIndex = RowHandle2GroupIndex(riParent.ChildRowHandle);
					// If the new group now comes before the parent's first child, it becomes the
					// parent's first child.
					if(gIndex > insertPos) riParent.ChildRowHandle = GroupIndex2RowHandle(insertPos);
				}
				GroupRows.Insert(insertPos, newRI);
				GroupAdded(insertPos);
			}
			else
				GroupRows.Add(newRI);
			newRI.ParentRowHandle = riParentGroupHandle;
			// Adds one single-row subgroup per remaining group column, each inserted directly
			// after its parent, which then points to it.
			while(newRI.Level < GroupColumnCount - 1) {
				int iP = GroupRows.IndexOf(newRI);
				GroupRowInfo p = newRI;
				RenumberGroupInfoIndexes(iP, true, true);
				p.ChildRowHandle = GroupIndex2RowHandle(iP + 1);
				newRI = new GroupRowInfo((byte)(p.Level + 1), prevRemovedGroup != null && prevRemovedGroup.Expanded, rowHandle, RowHandle2GroupIndex(iP));
				GroupRows.Insert(iP + 1, newRI);
			}
			return newRI;
		}
		/// <summary>
		/// Shifts every stored reference greater than middleIndex by one: up when asc, down
		/// otherwise. With isGroup, group ChildRowHandles and all ParentRowHandles are treated as
		/// group indexes; without it, only data-row ChildRowHandles change. Inserting a group at
		/// index 3 calls this with 2, so handle -4 (index 3) becomes -5.
		/// </summary>
		protected void RenumberGroupInfoIndexes(int middleIndex, bool isGroup, bool asc) {
			for(int n = 0; n < GroupRows.Count; n++) {
				int index;
				GroupRowInfo ri = GroupRows[n] as GroupRowInfo;
				if(IsGroupRow(ri.ChildRowHandle) == isGroup) {
					index = isGroup ? RowHandle2GroupIndex(ri.ChildRowHandle) : ri.ChildRowHandle;
					if(index > middleIndex) {
						index += asc ? 1 : -1;
						ri.ChildRowHandle = isGroup ? GroupIndex2RowHandle(index) : index;
					}
				}
				if(ri.ParentRowHandle == 0) continue;
				if(isGroup) {
					index = RowHandle2GroupIndex(ri.ParentRowHandle);
					if(index > middleIndex) {
						index += asc ? 1 : -1;
						ri.ParentRowHandle = GroupIndex2RowHandle(index);
					}
				}
			}
		}
		/// <summary>
		/// Adds one to the direct parent's child count only.
		/// </summary>
		protected bool GroupAdded(int groupIndex) {
			GroupRowInfo ri = GroupRows[groupIndex] as GroupRowInfo;
			while(ri != null && ri.ParentRowHandle != 0) {
				int gIndex = RowHandle2GroupIndex(ri.ParentRowHandle);
				ri = GroupRows[gIndex] as GroupRowInfo;
				ri.ChildRowCount ++;
				break;
			}
			return true;
		}
		/// <summary>
		/// After removing the record, decrements each parent's child count and removes parents that
		/// reach zero. It stops at the first parent that still has children, or at the top level.
		/// </summary>
		protected bool DeleteGroup(int groupIndex) {
			GroupRowInfo ri = GroupRows[groupIndex] as GroupRowInfo;
			InternalDeleteGroup(groupIndex);
			while(ri != null && ri.ParentRowHandle != 0) {
				int gIndex = RowHandle2GroupIndex(ri.ParentRowHandle);
				ri = GroupRows[gIndex] as GroupRowInfo;
				if(--ri.ChildRowCount != 0) break;// parent contain have child, break
				InternalDeleteGroup(gIndex);
			}
			return true;
		}
		/// <summary>
		/// Returns the first group column index where the two rows differ, or -1 if they agree on
		/// all; with group columns [A, B], rows (x, 1) and (x, 2) give 1.
		/// </summary>
		protected int CompareGroupColumnRows(int rowHandle1, int rowHandle2) {
			for(int i = 0; i < GroupColumns.Count; i++) {
				int colHandle = GetGroupColumnHandle(i);
				object val1 = DataAdapter.GetRowValue(rowHandle1, colHandle);
				object val2 = DataAdapter.GetRowValue(rowHandle2, colHandle);
				if(!IsEqualValues(val1, val2)) return i;
			}
			return -1;
		}
	}
	#endregion
}
