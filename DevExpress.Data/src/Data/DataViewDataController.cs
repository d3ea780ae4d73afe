/*
 * Two data controllers are defined here: an ADO.NET DataView-backed controller and the
 * master-detail base it derives from. MasterViewDataController keeps a MasterRowInfoCollection
 * with one entry per expanded master row, each holding RowDetailInfo items that pair a detail
 * controller with a relation index. Expanding builds the child list from the DataManager or the
 * adapter's relation list and raises an expanded event. Collapsing disposes the detail controller
 * and raises a collapsed event. Row inserts and deletes shift the stored master handles.
 * DataViewDataController reads columns, sort order, locale and error texts from the DataView
 * through its DataViewDataAdapter.
 */
namespace DevExpress.Data {
	using System;
	using System.Collections;
	using System.Data;
	using System.Globalization;
	using System.ComponentModel;

	public class DataViewDataController : MasterViewDataController {
		public DataViewDataController(DataManager manager) : base(manager) {
		}

		public override bool SupportsNotification { get { return DataAdapter.DataView != null; } }

		/// <summary>
		/// Starts from the current culture, then takes the bound table's Locale and CaseSensitive
		/// so that value comparisons behave like those of the DataTable.
		/// </summary>
		protected override void UpdateLocale() {
			fLocale = System.Globalization.CultureInfo.CurrentCulture;
			if(DataAdapter.DataView != null && DataAdapter.DataView.Table != null) {
				fLocale = DataAdapter.DataView.Table.Locale;
				CaseSensitive = DataAdapter.DataView.Table.CaseSensitive;
			}
		}

		public override string GetErrorText(int rowHandle) {
			if(!IsReady) return null;
			// DataRowView implements IDataErrorInfo, so Error returns the row-level message set on
			// the underlying DataRow.
			IDataErrorInfo row = (IDataErrorInfo)DataAdapter.GetDataRowView(rowHandle);
			if(row != null) return row.Error;
			return null;
		}

		public override string GetColumnErrorText(int rowHandle, int columnHandle) {
			if(!IsReady || !IsValidColumnHandle(columnHandle)) return null;
			IDataErrorInfo row = (IDataErrorInfo)DataAdapter.GetDataRowView(rowHandle);
			if(row != null) return row[Columns[columnHandle].Name];
			return null;
		}

		public DataViewDataAdapter DataAdapter { get { return base.DataAdapter as DataViewDataAdapter; } }

		/// <summary>
		/// Counts 1 only when the adapter's last row is detached, which is the state of a row
		/// created by DataView.AddNew before it is committed to the table; otherwise 0.
		/// </summary>
		protected override int DetachedRowCount { get {
			if(!IsReady) return 0;
			int rc = DataAdapter.RowCount;
			if(rc < 1) return 0;
			DataRow row = DataAdapter.GetDataRow(rc - 1);
			if(row != null && row.RowState == DataRowState.Detached) return 1;
			return 0;
		}}

		public override bool AllowNew { get { return IsReady && DataAdapter.AllowNew; } }
		public override bool AllowEdit { get { return IsReady && DataAdapter.DataView.AllowEdit; } }
		public override bool AllowDelete { get { return IsReady && DataAdapter.DataView.AllowDelete; } }

		public override bool IsReady { get { return DataAdapter.DataView != null; } }
		public override bool CanSort { get { return true; } }
		public override bool CanFilter { get { return true; } }

		protected override CustomDataAdapter CreateDataAdapter() { return new DataViewDataAdapter(this); }

		/// <summary>
		/// The DataView's Sort string is the source of truth, so the controller's sort columns are
		/// rebuilt from it rather than applied to it.
		/// </summary>
		protected override void UpdateControllerSorting() { 
			if(!DataAdapter.IsReady) return;
			ParseColumnSortString(DataAdapter.DataView.Sort);
		}

		protected override void LoadColumnDefinitions() {
			if(!IsReady) return;
			Columns.Clear();
			foreach(DataColumn column in DataAdapter.DataView.Table.Columns) {
				DataColumnInfo info = CreateDataColumnInfo();
				// The table ordinal becomes the column index, and columns mapped as Hidden are
				// created but flagged as not visible.
				info.Init(new DataColumnInitInfo(null, column.ColumnName, column.Caption, column.DataType, column.ReadOnly, column.Ordinal, column.ColumnMapping != MappingType.Hidden));
				Columns.Add(info); 
			}
		}
		/// <summary>
		/// Including filtered-out rows means reading DataTable.Rows in table order, bypassing the
		/// view's filter. A maxCount of -1 means no limit. With 10 table rows and maxCount 5, the
		/// result has 5 slots, and deleted rows, null/DBNull and non-IComparable values stay null
		/// in their slots.
		/// </summary>
		protected override object[] GetColumnValues(int columnHandle, int maxCount, bool bIncludeFilteredOut) {
			if(!bIncludeFilteredOut) return base.GetColumnValues(columnHandle, maxCount, bIncludeFilteredOut);
			if(!IsReady) return null;
			int rowsCount = DataAdapter.DataView.Table.Rows.Count;
			if(maxCount != -1 && rowsCount > maxCount) rowsCount = maxCount;
			if(!IsValidColumnHandle(columnHandle) || rowsCount < 1) return null;

			object[] res = new object[rowsCount];
			for(int n = 0; n < rowsCount; n ++) {
				res[n] = null;
				DataRow row = DataAdapter.DataView.Table.Rows[n];
				if(row.RowState == DataRowState.Deleted) continue;
				// Indexes the DataRow by column handle, relying on handles following table ordinal
				// order as LoadColumnDefinitions adds them.
				object val = row[columnHandle];
				if(val == null || val is DBNull) continue;
				if(!(val is IComparable)) continue; 
				res[n] = val;
			}
			return res;
		}
		/// <summary>
		/// Splits the sort string on commas. For "[Order Date] DESC, Name", the first segment ends
		/// after the closing bracket, its " DESC" suffix makes it descending, and the brackets are
		/// stripped to "Order Date". "Name" has no space and stays ascending.
		/// </summary>
		private void ParseColumnSortString(string sortStr) {
			int cur = 0;
			// Existing sorting is cleared first, so an empty sort string leaves the controller
			// unsorted.
			base.InternalClearSorting();
			if(sortStr == "") return;
			do {
				int next = sortStr.IndexOf(',', cur);
				string columnName;
				if(next == -1) columnName = sortStr.Substring(cur);
				else columnName = sortStr.Substring(cur, next - cur);
				// When no comma remains, next is -1, so cur becomes 0, which ends the do-while.
				// This must happen before next is reused for the bracket and space search below.
				cur = next + 1;
				columnName = columnName.Trim();

				// In a do-while, continue jumps to the loop condition, so an empty segment such as
				// the one between ",," is skipped without ending the loop early.
				if(columnName == "") continue;
				ColumnSortOrder order = ColumnSortOrder.Ascending;
				// Bracketed names may contain spaces, so the name ends one past the closing
				// bracket instead of at the first space.
				if(columnName[0] == '[') {
					next = columnName.IndexOf(']');
					if(next != -1) next ++;
				}
				else {
					next = columnName.IndexOf(' ');
				} 
				if(next != -1) {
					// Only the text after the name is tested, in invariant upper case, so "desc"
					// and "DESC" both give descending order. Any other suffix leaves it ascending.
					if(next < columnName.Length && columnName.Substring(next).ToUpper(CultureInfo.InvariantCulture).EndsWith("DESC")) 
						order = ColumnSortOrder.Descending;
					columnName = columnName.Substring(0, next);
				}
				// Single-character names skip bracket stripping and name conversion.
				if(columnName.Length > 1) {
					if(columnName.StartsWith("[") && columnName.EndsWith("]")) columnName = columnName.Substring(1, columnName.Length - 2);
					columnName = ConvertColumnName(columnName, false, true);
				}
				DataColumnInfo column = Columns[columnName];
				// Unknown names and columns already sorted are ignored, so a repeated column keeps
				// the order of its first occurrence.
				if(column != null && column.SortOrder == ColumnSortOrder.None) {
					column.SortOrder = order;
					SortColumns.Add(column);				
				}
			} while(cur != 0);
		}

		/// <summary>
		/// A move is replayed as a delete at oldIndex followed by an add at newIndex. An oldIndex
		/// below -1 is handled as a plain add.
		/// </summary>
		protected override bool DoRowMoved(int oldIndex, int newIndex) {
			if(newIndex < 0) return false;
			if(oldIndex < -1) return DoRowAdded(newIndex);
			DataRow oldRow = DataAdapter.GetDataRow(oldIndex), newRow = DataAdapter.GetDataRow(newIndex);
			if(oldRow == null || newRow == null) return false;
			DataRowState fromState = oldRow.RowState, toState = newRow.RowState;
			// If exactly one of the two rows is in the Added state, both indexes collapse to that
			// row's position, so the delete and add act on the same index.
			if(toState != fromState) {
				if(toState == DataRowState.Added) oldIndex = newIndex;
				if(fromState == DataRowState.Added) newIndex = oldIndex;
			}
			bool result = false;
			GroupRowInfo parentGroup = null;
			// The add reuses the group the deleted row came from.
			result |= InternalRowDeleted(oldIndex, false, out parentGroup);
			result |= InternalRowAdded(newIndex, false, parentGroup);
			// Summaries are refreshed even when nothing changed. The visible list is rebuilt and
			// the change event raised only when the delete or the add reported a change.
			if(IsGroupMode) CalcGroupsSummary();
			UpdateTotalSummary(newIndex);
			if(result) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return result;
		}

		/// <summary>
		/// Rows still detached, such as pending AddNew rows, are not treated as added.
		/// </summary>
		protected override bool CanRowAdded(int rowHandle) {
			DataRowView row = DataAdapter.GetDataRowView(rowHandle);
			if(row == null) return false;
			DataRowState state = row.Row.RowState;
			if(state == DataRowState.Detached) return false;
			return true;
		}
	}

	public abstract class MasterViewDataController : CustomDataController {
		/// <summary>
		/// stackDetail holds one master entry taken out of detailsInfo by PushDetail until
		/// PopDetail puts it back.
		/// </summary>
		MasterRowInfoCollection detailsInfo;
		MasterRowInfo stackDetail = null;
		public MasterViewDataController(DataManager manager) : base(manager) {
			detailsInfo = new MasterRowInfoCollection();
		}

		protected MasterRowInfoCollection DetailsInfo { get { return detailsInfo; } }

		/// <summary>
		/// A relationIndex of -1 returns the controller of the first expanded detail of that row.
		/// </summary>
		public object GetDetailDataViewController(int rowHandle, int relationIndex) {
			MasterRowInfo info = DetailsInfo.FindRowHandle(rowHandle);
			if(info == null || info.Details.Count == 0) return null;
			if(relationIndex == -1) return info.Details[0].Controller;
			RowDetailInfo di = info.GetRelation(relationIndex);
			if(di != null) return di.Controller;
			return null;
		}

		public override void CollapseAllDetails() {
			// Walks backwards because each removal shrinks the collection.
			for(int i = DetailsInfo.Count - 1; i > -1; i--)
				RemoveDetailInfo(DetailsInfo[i]); 
		}

		public override void CollapseDetails(int rowHandle) {
			MasterRowInfo info = detailsInfo.FindRowHandle(rowHandle);
			if(info == null) return;
			RemoveDetailInfo(info);
		}

		public override void CollapseDetail(object controller) {
			RowDetailInfo info = DetailsInfo.FindController(controller);
			if(info == null) return;
			RemoveDetailInfo(info);
		}

		public override void CollapseDetail(int rowHandle, int relationIndex) {
			RowDetailInfo info = DetailsInfo.FindDetail(rowHandle, relationIndex);
			if(info == null) return;
			RemoveDetailInfo(info);
		}

		public RowDetailInfo ExpandDetail(int rowHandle, int relationIndex, object controller) {
			RowDetailInfo info = DetailsInfo.FindDetail(rowHandle, relationIndex);
			if(info != null) return info;
			return CreateChildDataView(rowHandle, relationIndex, controller);
		}

		public MasterRowInfo GetDetail(int masterRowHandle) { return DetailsInfo.FindRowHandle(masterRowHandle); }

		/// <summary>
		/// PushDetail removes the row's entry so handle shifting does not touch it. PopDetail then
		/// re-adds it under the new handle. A push for a row without details clears the stack, so
		/// the later pop does nothing.
		/// </summary>
		protected override void PushDetail(int rowHandle) {
			stackDetail = null;
			MasterRowInfo info = DetailsInfo.FindRowHandle(rowHandle);
			if(info == null) return;
			stackDetail = info;
			DetailsInfo.Remove(info);
		}

		protected override void PopDetail(int rowHandle) {
			if(stackDetail == null) return;
			stackDetail.MasterRowHandle = rowHandle;
			DetailsInfo.Add(stackDetail);
			stackDetail = null;
		}

		/// <summary>
		/// Example: with details at handles 3 and 7, inserting at 5 moves 7 to 8. Deleting at 5
		/// first collapses any detail at 5, so it is not shifted, and then moves 7 to 6.
		/// </summary>
		protected override void UpdateDetails(int rowHandle, bool added) {
			int delta = added ? 1 : -1;
			if(!added) CollapseDetails(rowHandle);
			for(int i = DetailsInfo.Count - 1; i >= 0; i--) {
				MasterRowInfo info = detailsInfo[i];
				if(info.MasterRowHandle >= rowHandle) info.MasterRowHandle += delta;
			}
		}

		/// <summary>
		/// The master entry leaves the collection before its details are removed, each detail
		/// disposing its controller and raising a collapsed event.
		/// </summary>
		protected virtual void DoRemoveDetailInfo(MasterRowInfo rowInfo) {
			DetailsInfo.Remove(rowInfo);
			for(int i = rowInfo.Details.Count - 1; i > -1; i--)
				RemoveDetailInfo(rowInfo.Details[i]); 
		}

		protected void RemoveDetailInfo(MasterRowInfo rowInfo) {
			if(rowInfo != null) DoRemoveDetailInfo(rowInfo);
		}

		protected void RemoveDetailInfo(RowDetailInfo ri) {
			if(ri == null) return;
			ri.RowInfo.Details.Remove(ri);
			// The detail controller is expected to be a Component. It is disposed before the
			// collapsed event, which still receives the RowDetailInfo.
			if(ri.Controller != null) ((Component)ri.Controller).Dispose();
			RaiseMasterRowCollapsed(new DataMasterRowEventArgs(ri.RowInfo.MasterRowHandle, ri.RelationIndex, ri));
		}

		/// <summary>
		/// Group rows never get details. A master entry is created on first expansion and stores
		/// the row object.
		/// </summary>
		protected RowDetailInfo CreateChildDataView(int rowHandle, int relationIndex, object controller) {
			if(IsGroupRow(rowHandle)) return null;
			MasterRowInfo info = DetailsInfo.FindRowHandle(rowHandle);
			if(info == null) info = DetailsInfo.Add(rowHandle, GetMasterRowObject(rowHandle));
			RowDetailInfo detailInfo = info.AddDetailInfo(controller, GetChildDataView(rowHandle, relationIndex), relationIndex);
			RaiseMasterRowExpanded(new DataMasterRowEventArgs(detailInfo.RowInfo.MasterRowHandle, detailInfo.RelationIndex, detailInfo));
			return detailInfo;
		}

		public virtual bool IsMasterRow(int rowHandle) {
			if(IsGroupRow(rowHandle)) return false;
			return true;
		}
		public override bool IsMasterDataView { get {
			return IsReady && DataAdapter.RelationList != null && DataAdapter.RelationList.RelationCount > 0;
		}}
		/// <summary>
		/// The adapter's own handle is used for the master-row test and the relation list, while
		/// DataManager receives the handle as passed. A list from DataManager takes priority.
		/// </summary>
		public virtual IList GetChildDataView(int rowHandle, int relationIndex) {
			int origRowHandle = DataAdapter.GetRowHandle(rowHandle);
			if(!IsMasterRow(origRowHandle)) return null;
			IList result = DataManager.GetChildDataView(rowHandle, relationIndex);
			if(result != null) return result;
			if(DataAdapter.RelationList == null) return null;
			return DataAdapter.RelationList.GetDetailList(origRowHandle, relationIndex);
		}

		protected virtual object GetMasterRowObject(int rowHandle) { return DataAdapter.GetRow(rowHandle); }

		public virtual bool IsMasterRowEmpty(int rowHandle, int relationIndex) { 
			int origRowHandle = DataAdapter.GetRowHandle(rowHandle);
			// A relation index at or beyond RelationCount, or a non-master row, counts as empty.
			if(relationIndex >= RelationCount || !IsMasterRow(origRowHandle)) return true;
			return DataAdapter.RelationList.IsMasterRowEmpty(origRowHandle, relationIndex);
		}
		public virtual int RelationCount { get {
			if(!IsMasterDataView) return 0;
			return DataAdapter.RelationList.RelationCount; }
		}
		public virtual string GetRelationName(int index, int relationIndex) {
			if(RelationCount <= 0) return "";
			return DataAdapter.RelationList.GetRelationName(DataAdapter.GetRowHandle(index), relationIndex);
		}
		public bool IsExistDetailDataView(int rowHandle, int relationIndex) {
			return detailsInfo.IsExistsDetail(rowHandle, relationIndex);
		}

		public bool IsExistDetailDataView(int rowHandle) {
			return detailsInfo.IsExistsDetail(rowHandle, -1);
		}
	}
}
