/*
 * A master-detail data controller reads data from a plain IList through a ListDataAdapter. What it
 * allows (notification, new, edit, delete, sort, filter) is taken from the interfaces the list or
 * adapter exposes, such as IBindingList and the Xtra sorting and filtering hooks. Columns come
 * from property descriptors chosen by Properties.
 */
namespace DevExpress.Data {
	using System.ComponentModel;

	public class ListDataContoller : MasterViewDataController {
		public ListDataContoller(DataManager  manager) : base(manager) {
		}

		public override bool SupportsNotification { get { 
			return DataAdapter.BindingList != null && DataAdapter.BindingList.SupportsChangeNotification; 
		}}

		public ListDataAdapter DataAdapter { get { return base.DataAdapter as ListDataAdapter; } }

		public override string GetErrorText(int rowHandle) {
			if(!IsReady) return null;
			// Invalid handles, group rows and handles at or beyond the adapter's row count yield
			// no error text.
			if(IsGroupRow(rowHandle) || rowHandle == InvalidRowHandle || rowHandle >= DataAdapter.RowCount) return null; // no row for group
			IDataErrorInfo error = GetRow(rowHandle) as IDataErrorInfo;
			if(error != null) return error.Error;
			return null;
		}

		public override string GetColumnErrorText(int rowHandle, int columnHandle) {
			if(!IsReady || !IsValidColumnHandle(columnHandle)) return null;
			if(IsGroupRow(rowHandle) || rowHandle == InvalidRowHandle || rowHandle >= DataAdapter.RowCount) return null; // no row for group
			IDataErrorInfo error = GetRow(rowHandle) as IDataErrorInfo;
			if(error != null) return error[Columns[columnHandle].Name];
			return null;
		}

		public override bool AllowNew { get { return IsReady && DataAdapter.AllowNew; } }
		/// <summary>
		/// A list that is not an IBindingList is treated as editable.
		/// </summary>
		public override bool AllowEdit { get { return IsReady && (DataAdapter.BindingList == null || DataAdapter.BindingList.AllowEdit); } }
		public override bool AllowDelete { get { 
			if(!IsReady) return false;
			// IBindingList.AllowRemove takes precedence. Otherwise deletion follows
			// IList.IsReadOnly.
			if(DataAdapter.BindingList != null) return DataAdapter.BindingList.AllowRemove; 
			return DataAdapter.List != null && !DataAdapter.List.IsReadOnly;
		} }

		public override bool IsReady { get { return DataAdapter.List != null; } }
		public override bool CanFilter { get { return DataAdapter.XtraRowFilter != null; } }

		protected override CustomDataAdapter CreateDataAdapter() { return new ListDataAdapter(this); }

		/// <summary>
		/// The adapter's Xtra sortable hooks decide first. Without them, sorting is allowed when
		/// there are data rows or the list is an ITypedList.
		/// </summary>
		public override bool CanSort { get {
			if(!IsReady) return false;
			if(DataAdapter.XtraSortable != null) return DataAdapter.XtraSortable.SupportsSorting;
			if(DataAdapter.XtraSortableEx != null) return DataAdapter.XtraSortableEx.SupportsSorting;
			return DataRowCount > 0 || DataAdapter.List is ITypedList;
		}}

		public override bool CanSortColumn(int columnHandle) {
			if(!CanSort) return false;
			DataColumnInfo column = Columns[columnHandle];
			if(column == null) return false;
			if(DataAdapter.XtraSortable != null) return DataAdapter.XtraSortable.CanSortColumn(column.PropertyDescriptor);
			if(DataAdapter.XtraSortableEx != null) return DataAdapter.XtraSortableEx.CanSortColumn(column.PropertyDescriptor);
			return true;
		}

		protected override void LoadColumnDefinitions() {
			if(!IsReady) return;
			Columns.Clear();
			PropertyDescriptorCollection columns = Properties;
			if(columns == null) return;
			for(int n = 0; n < columns.Count; n++) {
				PropertyDescriptor descriptor = columns[n];
				DataColumnInfo column = CreateDataColumnInfo();
				// The column index is the descriptor's position in Properties, and every column is
				// visible.
				column.Init(new DataColumnInitInfo(descriptor, descriptor.Name, descriptor.DisplayName, descriptor.PropertyType, descriptor.IsReadOnly, n, true));
				Columns.Add(column);
			}
		}

		/// <summary>
		/// Descriptors are looked up in this order: IXtraList columns, ITypedList item properties,
		/// the DataManager's item properties, then the properties of the first row. The result is
		/// null when the list is not ready, is empty, or the first row has no properties.
		/// </summary>
		protected virtual System.ComponentModel.PropertyDescriptorCollection Properties {
			get {
				if(IsReady) {
					if(DataAdapter.List is IXtraList) return (DataAdapter.List as IXtraList).GetColumns();
					if(DataAdapter.List is ITypedList) return (DataAdapter.List as ITypedList).GetItemProperties(null);
					PropertyDescriptorCollection coll = this.DataManager.DataSourceItemProperties;
					if(coll != null) return coll;

					if(DataAdapter.List != null && DataAdapter.TotalRowCount > 0) {
						coll = TypeDescriptor.GetProperties(DataAdapter.GetRow(0));
						if(coll == null || coll.Count == 0) return null;
						return coll;
					}
				}
				return null;
			}
		}

	}
}
