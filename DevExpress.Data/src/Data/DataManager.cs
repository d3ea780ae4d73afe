/*
 * Binds a data source to a data controller and layers row selection, a current-row position,
 * summaries and re-raised controller events on top of it. Setting DataSource or DataMember
 * rebuilds the controller through OnDataSourceChangeStart and then reloads columns, recomputes
 * totals and clears the selection in OnDataSourceChangeEnd; BeginInit/EndInit defer that rebuild
 * until the outermost EndInit. The selection is a Hashtable keyed by row handle, and
 * UpdateSelection renumbers it when a row is inserted or removed. Controller events are hooked on
 * every rebuild and unhooked before disposal, so subscribers to this class keep their handlers
 * across data source changes.
 */
namespace DevExpress.Data {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Collections;

	public class DataManager : ISupportInitialize, IDisposable {
		/// <summary>
		/// Marker meaning "no specific row": passed to OnSelectionChanged for bulk changes, used to
		/// mark rows deleted in UpdateSelection, and one of the two values that stop the parent
		/// walk in GetNormalizedSelectedRows.
		/// </summary>
		const int InvalidRowHandle = -999999;
		CustomDataController dataController;
		protected object fDataSource;
		protected string fDataMember;
		protected bool fEditingMode;
		protected bool fSaveExpandedGroups;
		protected bool fControlDataSource;

		/// <summary>
		/// Values stored are always null; only the keys matter.
		/// </summary>
		protected Hashtable fSelectedRows;	// int - rowHandles

		/// <summary>
		/// Nesting counters: initialization and selection are treated as locked while their counter
		/// is non-zero.
		/// </summary>
		int lockInitialize, lockSelect;
#region events
		/// <summary>
		/// Backing delegates for the public events; the OnController_* handlers below invoke them.
		/// </summary>
		EventHandler onReset;
		EventHandler onDataSourceChanged;
		EventHandler onCurrentChanged;
		EventHandler onVisibleListChanged;
		EventHandler onStartSorting;
		EventHandler onEndSorting;
		EventHandler onStartGrouping;
		EventHandler onEndGrouping;
		ListChangedEventHandler onListChanged;
		CustomSummaryEventHandler onCstSummary;
		CustomSummaryExistEventHandler onCstSummaryExists;
		InitNewRowEventHandler onInitNewRow;
		DataMasterRowEventHandler onMasterRowExpanded;
		DataMasterRowEventHandler onMasterRowCollapsed;
		public event EventHandler Reset { add { onReset += value; } remove { onReset -= value; } }
		public event EventHandler DataSourceChanged { add { onDataSourceChanged += value; } remove { onDataSourceChanged -= value; } }
		public event EventHandler CurrentChanged { add { onCurrentChanged += value; } remove { onCurrentChanged -= value; } }
		public event EventHandler VisibleListChanged { add { onVisibleListChanged += value; } remove { onVisibleListChanged -= value; } }
		public event EventHandler StartSorting { add { onStartSorting += value; } remove { onStartSorting -= value; } }
		public event EventHandler EndSorting { add { onEndSorting += value; } remove { onEndSorting -= value; } }
		public event EventHandler StartGrouping { add { onStartGrouping += value; } remove { onStartGrouping -= value; } }
		public event EventHandler EndGrouping { add { onEndGrouping += value; } remove { onEndGrouping -= value; } }
		public event ListChangedEventHandler ListChanged { add { onListChanged += value; } remove { onListChanged -= value; } }
		public event CustomSummaryEventHandler CustomSummary { add { onCstSummary += value; } remove { onCstSummary -= value; } }
		public event CustomSummaryExistEventHandler CustomSummaryExists { add { onCstSummaryExists += value; } remove { onCstSummaryExists -= value; } }
		public event InitNewRowEventHandler InitNewRow { add { onInitNewRow += value; } remove { onInitNewRow -= value; } }
		public event DataMasterRowEventHandler MasterRowExpanded { add { onMasterRowExpanded += value; } remove { onMasterRowExpanded -= value; } }
		public event DataMasterRowEventHandler MasterRowCollapsed { add { onMasterRowCollapsed += value; } remove { onMasterRowCollapsed -= value; } }
#endregion
		/// <summary>
		/// With no DataSource yet, CreateDataController finds no DataView and a null real source,
		/// which is not an IList, so a DataViewDataController with a null view is created.
		/// </summary>
		public DataManager() {
			groupSortInfo = new ColumnGroupSortInfoCollection();
			fControlDataSource = true;
			fSaveExpandedGroups = true;
			fSelectedRows = new Hashtable();
			groupSummary = null;
			totalSummary = null;
			fEditingMode = false;
			fCurrentRowHandle = 0;
			lockSelect = lockInitialize = 0;
			dataController = null;
			CreateDataController();
		}
		public virtual void ForceRefresh() {}
		/// <summary>
		/// The summaries are released after the controller is destroyed; their setters only call
		/// into DataController when the new value is non-null, so assigning null here never touches
		/// the destroyed controller.
		/// </summary>
		public virtual void Dispose() {
			DestroyDataController();
			TotalSummary = null;
			GroupSummary = null;
		}
		public virtual System.Collections.IList GetChildDataView(int rowHandle, int relationIndex) { return null; }
		public virtual bool ControlDataSource{
			get{ return fControlDataSource; }
			set{ fControlDataSource = value; }
		}
		public virtual void BeginInit() {
			lockInitialize ++;
		}
		/// <summary>
		/// Only the outermost EndInit rebuilds the controller; for example, two BeginInit calls
		/// need two EndInit calls before OnDataSourceChanged runs.
		/// </summary>
		public virtual void EndInit() {
			if(--lockInitialize == 0) {
				OnDataSourceChanged();
			}
		}
		public virtual bool IsInitializing { get { return lockInitialize != 0; } }
		public void SetEditingMode() { fEditingMode = true; }
		public virtual bool IsEditingMode { get { return fEditingMode; } }
		public bool SaveExpandedGroups {
			get { return fSaveExpandedGroups; } 
			set { fSaveExpandedGroups = value; }
		}
		/// <summary>
		/// EndSort sits in finally so the controller's sort bracket is always closed, even if
		/// ForceRefresh throws.
		/// </summary>
		public virtual void Refresh() {
			DataController.BeginSort();
			try {
				ForceRefresh();
			} finally {
				DataController.EndSort();
			}
		}
		/// <summary>
		/// Only sets the flag; assigning a different CurrentRow clears it again.
		/// </summary>
		public virtual void BeginEdit() {
			if(IsEditingMode) return;
			fEditingMode = true;
		}
		public virtual void CancelEdit() {}
		public virtual void EndEdit() {}

		public virtual object DataSource {
			get { return fDataSource; }
			// Reference comparison: reassigning the same object does not rebuild. During
			// initialization the value is stored but the rebuild waits for EndInit.
			set {
				if(DataSource == value) return;
				fDataSource = value;
				OnDataSourceChanged();
			}
		}
		public virtual string DataMember { 
			get { return fDataMember; }
			set {
				if(DataMember == value) return;
				fDataMember = value; 
				OnDataSourceChanged();
			}
		}
		
		/// <summary>
		/// New rows and invalid handles can never enter the selection through AddSelected.
		/// </summary>
		public virtual bool CanSelect(int rowHandle) {
			return !DataController.IsNewRow(rowHandle) && DataController.IsValidRowHandle(rowHandle);
		}
		public virtual void AddSelected(int rowHandle) {
			if(!CanSelect(rowHandle)) return;
			if(IsRowSelected(rowHandle)) return;
			InternalSelectRow(rowHandle);
			OnSelectionChanged(rowHandle, true);
		}
		public virtual void RemoveSelected(int rowHandle) {
			if(!IsRowSelected(rowHandle)) return;
			SelectedRows.Remove(rowHandle);
			OnSelectionChanged(rowHandle, false);
		}
		public virtual bool UpdateCurrentPosition(int rowHandle) { return false; }
		/// <summary>
		/// Bypasses CanSelect and sends one notification with InvalidRowHandle instead of one per
		/// row. Group rows are added first by group index, then data handles 0 through
		/// RealDataRowCount - 1.
		/// </summary>
		public virtual void SelectAll() {
			SelectedRows.Clear();
			if(DataController.GroupRows != null) {
				for(int i = 0; i < DataController.GroupRows.Count; i++) {
					InternalSelectRow(DataController.GroupIndex2RowHandle(i));
				}
			}
			for(int i = 0; i < DataController.RealDataRowCount; i++) {
				InternalSelectRow(i);
			}
			OnSelectionChanged(InvalidRowHandle, true);
		}
		/// <summary>
		/// Returns null, not an empty array, when nothing is selected. The order follows Hashtable
		/// enumeration, so it is unsorted.
		/// </summary>
		public virtual int[] GetSelectedRows() {
			if(SelectedRowsCount == 0) return null;
			int[] rows = new int[SelectedRowsCount];
			int c = 0;
			foreach(DictionaryEntry de in SelectedRows) {
				rows[c ++] = (int)de.Key;
			}
			return rows;
		}
		/// <summary>
		/// Sorts in descending order by swapping the operands passed to the default comparer.
		/// </summary>
		public class ReverseComparer : IComparer { int IComparer.Compare(object a, object b) { return Comparer.Default.Compare(b, a); } }
		/// <summary>
		/// With no selection it falls back to the current row, or returns an empty array if that
		/// handle is invalid. Outside group mode it returns the handles in ascending order. In
		/// group mode each data row is replaced by its parent, then the walk climbs parents until
		/// GetParentRowHandle yields 0 or InvalidRowHandle. The Hashtable removes duplicates, and
		/// the result comes back in descending order.
		/// </summary>
		public virtual int[] GetNormalizedSelectedRows() {
			int i = 0;
			int[] rows = GetSelectedRows();
			if(rows == null || rows.Length == 0) {
				if(!DataController.IsValidRowHandle(CurrentRow)) return new int[0];
				rows = new int[] {CurrentRow};
			}
			if(!DataController.IsGroupMode) {
				Array.Sort(rows);
				return rows;
			}
			Hashtable ht = new Hashtable();
			for(i = 0; i < rows.Length; i++) {
				int row = rows[i];
				if(!DataController.IsGroupRow(row)) row = DataController.GetParentRowHandle(row);
				if(DataController.IsGroupRow(row)) {
					int textRow = row;
					while(true) {
						int parent = DataController.GetParentRowHandle(textRow);
						if(parent == 0 || parent == InvalidRowHandle) break;
						textRow = parent;
					}
					if(DataController.IsGroupRow(textRow)) ht[textRow] = 1;
				}
			}
			rows = new int[ht.Count];
			i = 0;
			foreach(DictionaryEntry de in ht) {
				rows[i++] = (int)de.Key;
			}
			Array.Sort(rows, new ReverseComparer());
			return rows;
		}
		/// <summary>
		/// Decrements the counter without raising the notification that EndSelection would send.
		/// </summary>
		public virtual void CancelSelection() { lockSelect --; }
		public virtual bool IsSelectionLocked { get { return lockSelect != 0; } }
		public virtual void BeginSelection() { lockSelect ++; }
		/// <summary>
		/// Sends a single bulk notification when the outermost selection bracket closes.
		/// </summary>
		public virtual void EndSelection() { 
			if(-- lockSelect == 0) OnSelectionChanged(InvalidRowHandle, true);
		}
		public virtual int SelectedRowsCount { get { return SelectedRows.Count; } }
		/// <summary>
		/// Iterates over an array copy, so RemoveSelected can change the Hashtable without
		/// disturbing the enumeration. Each row gets its own notification.
		/// </summary>
		public virtual void ClearSelectionByRow() {
			int[] rows = GetSelectedRows();
			if(rows == null) return;
			for(int i = rows.Length - 1; i >= 0; i--) {
				RemoveSelected(rows[i]);
			}
		}
		/// <summary>
		/// A single selected row goes through RemoveSelected so the notification names that row;
		/// larger selections are cleared with one InvalidRowHandle notification.
		/// </summary>
		public virtual void ClearSelection() {
			if(SelectedRows.Count == 0) return;
			if(SelectedRows.Count == 1) {
				ClearSelectionByRow();
				return;
			}
			SelectedRows.Clear();
			OnSelectionChanged(InvalidRowHandle, false);
		}
		public virtual bool IsRowSelected(int rowHandle) {	// row handle
			return SelectedRows.ContainsKey(rowHandle);
		}

		public virtual CustomDataController DataController { get { return dataController; } }		

		public virtual int CurrentRow {
			get { return fCurrentRowHandle; }
			// Only a real change leaves editing mode and reaches DoSetCurrentRow, which raises
			// CurrentChanged.
			set {
				if(fCurrentRowHandle != value) {
					fEditingMode = false;
					DoSetCurrentRow(value);
				}
			}
		}

		public virtual PropertyDescriptorCollection DataSourceItemProperties { get{ return null;} }

		/// <summary>
		/// Uses InternalSetCurrentRow, so moving to the first visible row raises no CurrentChanged
		/// and leaves editing mode unchanged.
		/// </summary>
		public virtual void CheckCurrentRow() {
			if(!DataController.IsValidRowHandle(CurrentRow)) InternalSetCurrentRow(DataController.GetVisibleRowHandle(0));
		}
		public virtual void InternalSetCurrentRow(int value) {
			fCurrentRowHandle = value;
		}

		public virtual void AddNewRow(bool immediateAdd) {}

		public virtual bool ShowNewItemRow {
			get { return false; }
			set {}
		}
		protected virtual void OnSelectionChanged(int rowHandle, bool added) {
		}
		protected virtual void DoSetCurrentRow(int value) {
			InternalSetCurrentRow(value);
			RaiseCurrentChanged();
		}
		protected virtual Hashtable SelectedRows { get { return fSelectedRows; } }
		/// <summary>
		/// Both halves also check IsInitializing on their own, because they are internal and can be
		/// called separately.
		/// </summary>
		internal void OnDataSourceChanged() {
			if(IsInitializing) return;
			OnDataSourceChangeStart();
			OnDataSourceChangeEnd();
		}
		/// <summary>
		/// Resets the position to handle 0 before the old controller is replaced.
		/// </summary>
		internal void OnDataSourceChangeStart() {
			if(IsInitializing) return;
			fCurrentRowHandle = 0;
			CreateDataController();
		}

		/// <summary>
		/// The selection is cleared because its handles referred to the previous controller's rows.
		/// </summary>
		internal void OnDataSourceChangeEnd() {
			if(IsInitializing) return;
			DataController.ReloadColumns();
			DataController.CalcTotalSummary();
			ClearSelection();
			RaiseDataSourceChanged();
		}

		/// <summary>
		/// Called when the controller resets: it re-resolves the view, but only a DataView-based
		/// controller receives it; a list controller keeps its current source.
		/// </summary>
		protected virtual void UpdateDataControllerDataSource() {
			DataView view = GetValidDataView(DataSource, DataMember);
			if(dataController is DataViewDataController) {
				dataController.DataSource = view;
			} 
		}

		/// <summary>
		/// Events are unhooked before Dispose so the old controller can no longer call back into
		/// this manager.
		/// </summary>
		protected virtual void DestroyDataController() {
			RemoveControllerEvents();
			if(dataController != null) dataController.Dispose(); 
			dataController = null;
		}

		/// <summary>
		/// Replaces the list in the existing controller without recreating it or changing
		/// DataSource, then runs the same summary and sort/group resets as CreateDataController.
		/// </summary>
		public virtual void UpdateControllerSource(IList list) {
			DataController.DataSource = list;
			DataController.ResetTotalSummary();
			DataController.UpdateSortGroupCollections();
		}

		/// <summary>
		/// A ListDataContoller is chosen only when the unwrapped source is an IList and no DataView
		/// could be resolved. A DataTable, DataView or DataSet with a matching DataMember therefore
		/// gets a DataViewDataController, and so does a null source.
		/// </summary>
		protected virtual void CreateDataController() {
			DestroyDataController();			
			DataView view = GetValidDataView(DataSource, DataMember);
			object realSource = ExtractRealSource(DataSource, DataMember);
			if(realSource is IList && view == null) {
				dataController = new ListDataContoller(this);
				dataController.DataSource = realSource;
			} else {
				dataController = new DataViewDataController(this);
				dataController.DataSource = view;
			}
			DataController.ResetTotalSummary();
			DataController.UpdateSortGroupCollections();
			// setup events
			SetControllerEvents();
		}
		
		/// <summary>
		/// Removing a freshly created delegate works because delegate equality compares the target
		/// object and the method.
		/// </summary>
		protected virtual void RemoveControllerEvents() {
			if(DataController == null) return;
			DataController.Reset -= new EventHandler(OnController_Reset);
			DataController.VisibleListChanged -= new EventHandler(OnController_VisibleListChanged);
			DataController.CustomSummary -= new CustomSummaryEventHandler(OnController_CustomSummary);
			DataController.CustomSummaryExists -= new CustomSummaryExistEventHandler(OnController_CustomSummaryExists);
			DataController.ListChanged -= new ListChangedEventHandler(OnController_ListChanged);
			DataController.StartGrouping -= new EventHandler(OnController_StartGrouping);
			DataController.EndGrouping -= new EventHandler(OnController_EndGrouping);
			DataController.StartSorting -= new EventHandler(OnController_StartSorting);
			DataController.EndSorting -= new EventHandler(OnController_EndSorting);
			DataController.InitNewRow -= new InitNewRowEventHandler(OnController_InitNewRow);
			DataController.MasterRowCollapsed -= new DataMasterRowEventHandler(OnController_MasterRowCollapsed);
			DataController.MasterRowExpanded -= new DataMasterRowEventHandler(OnController_MasterRowExpanded);
		}

		protected virtual void SetControllerEvents() {
			if(DataController == null) return;
			DataController.MasterRowCollapsed += new DataMasterRowEventHandler(OnController_MasterRowCollapsed);
			DataController.MasterRowExpanded += new DataMasterRowEventHandler(OnController_MasterRowExpanded);
			DataController.InitNewRow += new InitNewRowEventHandler(OnController_InitNewRow);
			DataController.StartGrouping += new EventHandler(OnController_StartGrouping);
			DataController.EndGrouping += new EventHandler(OnController_EndGrouping);
			DataController.StartSorting += new EventHandler(OnController_StartSorting);
			DataController.EndSorting += new EventHandler(OnController_EndSorting);
			DataController.Reset += new EventHandler(OnController_Reset);
			DataController.VisibleListChanged += new EventHandler(OnController_VisibleListChanged);
			DataController.CustomSummary += new CustomSummaryEventHandler(OnController_CustomSummary);
			DataController.CustomSummaryExists += new CustomSummaryExistEventHandler(OnController_CustomSummaryExists);
			DataController.ListChanged += new ListChangedEventHandler(OnController_ListChanged);
		}

		protected virtual void OnController_InitNewRow(object sender, InitNewRowEventArgs e) {
			if(onInitNewRow != null)
				onInitNewRow(sender, e);
		}
		protected virtual void OnController_StartSorting(object sender, EventArgs e) {
			if(onStartSorting != null)
				onStartSorting(sender, e);
		}
		protected virtual void OnController_MasterRowExpanded(object sender, DataMasterRowEventArgs e) {
			if(onMasterRowExpanded != null)
				onMasterRowExpanded(sender, e);
		}
		protected virtual void OnController_MasterRowCollapsed(object sender, DataMasterRowEventArgs e) {
			if(onMasterRowCollapsed != null)
				onMasterRowCollapsed(sender, e);
		}		
		protected virtual void OnController_EndSorting(object sender, EventArgs e) {
			if(onEndSorting != null)
				onEndSorting(sender, e);
		}
		protected virtual void OnController_StartGrouping(object sender, EventArgs e) {
			if(onStartGrouping != null)
				onStartGrouping(sender, e);
		}
		protected virtual void OnController_EndGrouping(object sender, EventArgs e) {
			if(onEndGrouping != null)
				onEndGrouping(sender, e);
		}
		/// <summary>
		/// Unlike the other forwarders, ListChanged is re-raised with this manager as sender rather
		/// than the controller.
		/// </summary>
		protected virtual void OnController_ListChanged(object sender, ListChangedEventArgs e) {
			RaiseListChanged(e);
		}
		protected virtual void OnController_CustomSummary(object sender, CustomSummaryEventArgs e) {
			if(onCstSummary != null) onCstSummary(sender, e);
		}
		protected virtual void OnController_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e) {
			if(onCstSummaryExists != null) onCstSummaryExists(sender, e);
		}
		/// <summary>
		/// The view is refreshed before subscribers are notified, so their Reset handlers see the
		/// updated source.
		/// </summary>
		protected virtual void OnController_Reset(object sender, EventArgs e) { 
			UpdateDataControllerDataSource();
			if(onReset != null)
				onReset(sender, e);
		}
		protected virtual void OnController_VisibleListChanged(object sender, EventArgs e) {
			if(onVisibleListChanged != null)
				onVisibleListChanged(sender, e);
		}

		/// <summary>
		/// dataMember is ignored here; only IListSource is unwrapped.
		/// </summary>
		protected virtual object ExtractRealSource(object dataSource, string dataMember) {
			if(dataSource is IListSource) {
				return (dataSource as IListSource).GetList();
			}
			return dataSource;
		}
		
		/// <summary>
		/// DataSet, DataView and DataTable are excluded from the IListSource unwrap so that each
		/// can be resolved below. A DataViewManager is mapped to its DataSet. A DataSet yields the
		/// DefaultView of the table named by dataMember, for example table "Orders" for DataMember
		/// "Orders", and null when no such table exists. Any other source yields null.
		/// </summary>
		protected virtual DataView GetValidDataView(object dataSource, string dataMember) {
			if(dataSource == null) return null;
			if(!(dataSource is DataSet) && dataSource is IListSource && !(dataSource is DataView) && !(dataSource is DataTable)) {
				dataSource = (dataSource as IListSource).GetList();
			}
			if(dataSource is DataViewManager) {
				dataSource = (dataSource as DataViewManager).DataSet;
			}
			if(dataSource is DataSet) {
				DataSet ds = dataSource as DataSet;
				if(ds.Tables.Contains(dataMember))
					return ds.Tables[dataMember].DefaultView;
			}
			if(dataSource is DataView) return dataSource as DataView ;
			if(dataSource is DataTable) return ((DataTable)dataSource).DefaultView;
			return null;
		}

		protected virtual void RaiseListChanged(ListChangedEventArgs e) {
			if(onListChanged != null)
				onListChanged(this, e);
		}
		
		protected virtual void RaiseDataSourceChanged() {
			if(onDataSourceChanged != null)
				onDataSourceChanged(this, EventArgs.Empty);
		}

		public virtual void RaiseCurrentChanged() {
			if(onCurrentChanged != null)
				onCurrentChanged(this, EventArgs.Empty);
		}
#region Sorting	& Grouping
		ColumnGroupSortInfoCollection groupSortInfo;
		public virtual ColumnGroupSortInfoCollection GroupSortInfo {
			get { return groupSortInfo; }
			// Null and equal collections are ignored; otherwise the new collection replaces the
			// old one and the controller reapplies grouping and sorting.
			set {
				if(value == null || GroupSortInfo.IsEquals(value)) return;
				groupSortInfo = value;
				DataController.DoUpdateGroupSort();
			}
		}
#endregion
#region SummaryItems
		protected int fCurrentRowHandle = 0;
		private SummaryItemCollection groupSummary = null, totalSummary = null;
		/// <summary>
		/// The previous collection is detached from this manager and unhooked before the new one is
		/// attached and hooked. Group summaries are recalculated only when the new value is
		/// non-null.
		/// </summary>
		public virtual SummaryItemCollection GroupSummary {
			get { return groupSummary; }
			set {
				if(GroupSummary == value) return;
				if(GroupSummary != null) { 
					GroupSummary.SetDataManager(null);
					GroupSummary.SummaryChanged -= new EventHandler(groupSummary_SummaryChanged);
				}
				groupSummary = value;
				if(GroupSummary != null) {
					GroupSummary.SetDataManager(this);
					GroupSummary.SummaryChanged += new EventHandler(groupSummary_SummaryChanged);
				}
				if(GroupSummary != null) {
					DataController.CalcGroupsSummary();
				}
			}
		}
		/// <summary>
		/// Same attach/detach sequence as GroupSummary, but it triggers the total summary
		/// calculation.
		/// </summary>
		public virtual SummaryItemCollection TotalSummary {
			get { return totalSummary; }
			set {
				if(TotalSummary == value) return;
				if(TotalSummary != null) { 
					TotalSummary.SetDataManager(null);
					TotalSummary.SummaryChanged -= new EventHandler(TotalSummary_SummaryChanged);
				}
				totalSummary = value;
				if(TotalSummary != null) {
					TotalSummary.SetDataManager(this);
					TotalSummary.SummaryChanged += new EventHandler(TotalSummary_SummaryChanged);
				}
				if(TotalSummary != null) {
					DataController.CalcTotalSummary();
				}
			}
		}
		protected virtual void groupSummary_SummaryChanged(object sender, System.EventArgs e) {
			DataController.CalcGroupsSummary();
		}
		protected virtual void TotalSummary_SummaryChanged(object sender, System.EventArgs e) {
			DataController.CalcTotalSummary();
		}
		/// <summary>
		/// Returns null when the handle has no group info, when no summary is stored, or when the
		/// stored summary is not a Hashtable.
		/// </summary>
		public virtual Hashtable GetGroupSummaryValues(int rowHandle) {
			CustomDataController.GroupRowInfo gInfo = DataController.GetGroupRowInfo(rowHandle);
			if(gInfo == null || gInfo.Summary == null) return null;
			return gInfo.Summary as Hashtable;
		}
#endregion
		internal void UpdateSelectionCore(int rowHandle, bool added) {
			UpdateSelection(rowHandle, added);
		}

		/// <summary>
		/// Shifts stored non-negative handles after a row is inserted or removed at rowHandle. For
		/// example, selection {2, 5} with an insert at 3 becomes {2, 6}. A removal at 2 marks
		/// handle 2 as InvalidRowHandle, which is then dropped, and turns 5 into 4, giving {4}. The
		/// table is rebuilt only if some handle changed, and no selection notification is raised.
		/// </summary>
		protected virtual void UpdateSelection(int rowHandle, bool added) {
			int[] rows = GetSelectedRows();
			if(rows == null) return;
			bool changed = false;
			for(int i = rows.Length - 1; i >= 0; i--) {
				int oldRow = rows[i];
				int newRow = oldRow;
				if(newRow < 0) continue;
				if(added) {
					if(newRow >= rowHandle) newRow ++;
				} else {
					if(newRow == rowHandle) newRow = InvalidRowHandle;
					if(newRow >= rowHandle) newRow --;
				}
				if(oldRow != newRow) {
					changed = true;
					rows[i] = newRow;
				}
			}
			if(!changed) return;
			SelectedRows.Clear();
			for(int i = rows.Length - 1; i >= 0; i--) {
				if(rows[i] != InvalidRowHandle)
					InternalSelectRow(rows[i]);
			}
		}
		/// <summary>
		/// Hashtable.Add throws if the key already exists, so callers first check IsRowSelected or
		/// clear the table.
		/// </summary>
		internal void InternalSelectRow(int rowHandle) {
			SelectedRows.Add(rowHandle, null);
		}
	}
}
