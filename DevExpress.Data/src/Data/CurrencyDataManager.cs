/*
 * Keeps a DataManager in step with a Windows Forms CurrencyManager taken from a BindingContext, so
 * that the current row, edit state and item changes match the bound list. SetDataSource and
 * OnController_Reset look up the manager through GetValidCurrencyManager. The CurrencyManager
 * setter then moves the CurrentChanged and ItemChanged handlers onto it. Row moves go out through
 * InternalSetCurrentRow and come back through OnCurrentChanged, and the shared inCurrentEvent
 * counter stops each from echoing the other. Edits are committed or cancelled through the manager,
 * with lockEditingModeSet guarding against nested calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
namespace DevExpress.Data {
	public class CurrencyDataManager : DataManager {
		BindingContext bindingContext;
		/// <summary>
		/// Re-entrancy counter shared by InternalSetCurrentRow and OnCurrentChanged. While it is
		/// above zero, a position change coming back from the other side is not pushed again.
		/// </summary>
		int inCurrentEvent;
		CurrencyManager currencyManager;
		/// <summary>
		/// Above zero while CancelEdit or EndEdit is running. Both return early when it is set, so
		/// a nested call triggered by CancelCurrentEdit or EndCurrentEdit does nothing.
		/// </summary>
		int lockEditingModeSet;
		public CurrencyDataManager() {
			inCurrentEvent = 0;
			currencyManager = null;
		}
		public override void Dispose() {
			CurrencyManager = null;
			base.Dispose();
		}
		public override bool UpdateCurrentPosition(int index) {
			if(CurrencyManager == null) return false;
			// For -888888 the manager is not moved; instead the current row is re-read from its
			// position.
			if(index == -888888) {
				OnCurrentChanged(null, EventArgs.Empty);
				return false;
			}
			// Steps back from the last row. Example: Count 5, Position 4, index 4 sets Position to
			// 3 and returns true. Index 0 never qualifies, so a one-row list is left alone.
			if(index > 0 && CurrencyManager.Position >= CurrencyManager.Count - 1 && index == CurrencyManager.Count - 1) {
				CurrencyManager.Position = CurrencyManager.Count - 2;
				return true;
			}
			return false;
		}
		protected override object ExtractRealSource(object dataSource, string dataMember) {
			if(dataSource != null && bindingContext != null) {
				try {
					// Lookup failures are swallowed and the source is kept as given, though an
					// IListSource is still unwrapped below.
					CurrencyManager cm = bindingContext[dataSource, dataMember] as CurrencyManager;
					if(cm != null && cm.List != null)
						dataSource = cm.List;
				}
				catch { }
			}
			if(dataSource is IListSource) return (dataSource as IListSource).GetList();
			return dataSource;
		}
		protected override DataView GetValidDataView(object dataSource, string dataMember) {
			if(dataSource == null) return null;
			try {
				if(bindingContext != null) {
					CurrencyManager cm = bindingContext[dataSource, dataMember] as CurrencyManager;
					// Prefers the DataView the currency manager already holds, and falls back to
					// the base lookup otherwise.
					if(cm != null && cm.List is DataView) return cm.List as DataView;
				}
			}
			catch { }
			return base.GetValidDataView(dataSource, dataMember);
		}
		protected CurrencyManager GetValidCurrencyManager(object controllerSource, object dataSource, string dataMember) {
			if(bindingContext == null) return null;
			try {
				// Keys by the (dataSource, dataMember) pair unless the controller's source is the
				// same object as dataSource and is not a DataView. In that case the source itself
				// is the key. Any exception yields null.
				if(controllerSource == null || controllerSource is DataView || dataSource is IListSource || controllerSource != dataSource)
					return bindingContext[dataSource, dataMember] as CurrencyManager;
				return bindingContext[controllerSource] as CurrencyManager;
			}
			catch { }
			return null;
		}
		protected override void OnController_Reset(object sender, EventArgs e) {
			// Runs first because the lookup below reads DataController.DataSource.
			UpdateDataControllerDataSource();
			if(bindingContext != null && DataController.DataSource != null)
				CurrencyManager = GetValidCurrencyManager(DataController.DataSource, DataSource, DataMember);
			else CurrencyManager = null;
			base.OnController_Reset(sender, e);
		}
		#region Editing
		/// <summary>
		/// Only sets the flags; the currency manager is not touched until the edit is committed or
		/// cancelled.
		/// </summary>
		public override void BeginEdit() {
			if(IsEditingMode) return;
			fEditingMode = true;
			DataController.SetEditingMode(EditingModeEnum.Start);
		}
		public override void CancelEdit() {
			if(lockEditingModeSet != 0) return;
			if(CurrencyManager == null) return;
			lockEditingModeSet ++;
			try {
				if(CurrencyManager.Position != -1) CurrencyManager.CancelCurrentEdit();
				if(fEditingMode) DataController.UpdateCurrentRowSorting();
			}
			finally {
				lockEditingModeSet --;
				fEditingMode = false;
			}
			// Raised after the lock is released, so listeners repaint the current row with its
			// restored values.
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, CurrentRow, CurrentRow));
		}
		public override void EndEdit() {
			if(lockEditingModeSet != 0) return;
			if(CurrencyManager == null) return;
			// Captured because fEditingMode is cleared before committing, and sorting is updated
			// only if an edit was really open.
			bool wasEditing = IsEditingMode;
			fEditingMode = false;
			try {
				lockEditingModeSet ++;
				if(CurrencyManager.Position > -1) CurrencyManager.EndCurrentEdit();
				if(wasEditing) DataController.UpdateCurrentRowSorting();
			}
			catch {
				lockEditingModeSet --;
				BeginEdit();
				fEditingMode = true;
				throw;
			}
			lockEditingModeSet --;
		}
		#endregion
		public override void ForceRefresh() {
			base.ForceRefresh();
			if(CurrencyManager != null)
				CurrencyManager.Refresh();
		}
		public override void AddNewRow(bool immediateAdd) {
			if(CurrencyManager != null) {
			   // InAddNewRow is set only for an immediate add, and is cleared again if AddNew
			   // throws.
			   if(immediateAdd) DataController.InAddNewRow = true;
				try {
					CurrencyManager.AddNew();
				} catch {
					DataController.InAddNewRow = false;
					throw;
				}
			}
		}
		public override PropertyDescriptorCollection DataSourceItemProperties { 
			get { 
				if(CurrencyManager == null) return base.DataSourceItemProperties;
				return CurrencyManager.GetItemProperties();
			} 
		}
		public CurrencyManager CurrencyManager {
			get {
				return currencyManager;
			}
			set {
				// Detaches from the old manager before attaching to the new one, so no handler is
				// ever subscribed twice. Assigning null only detaches.
				if(CurrencyManager == value) return;
				if(CurrencyManager != null) {
					CurrencyManager.CurrentChanged -= new EventHandler(OnCurrentChanged);
					CurrencyManager.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				}
				currencyManager = value;
				if(CurrencyManager != null) {
					CurrencyManager.CurrentChanged += new EventHandler(OnCurrentChanged);
					CurrencyManager.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
				}
			}
		}
		protected virtual void OnItemChanged(object sender, ItemChangedEventArgs e) {
			// Index -1 is handled as a change to the whole list.
			if(e.Index == -1) {
				if(IsEditingMode) CancelEdit();
				if(DataController.DataSource == null || CurrencyManager == null) return;
				// Rebinds when the manager's list is a different object or the controller gets no
				// notifications of its own. Otherwise it just raises ItemChanged unless the
				// controller is internally locked.
				if(!DataController.DataSource.Equals(CurrencyManager.List) || !DataController.SupportsNotification) {
					DataController.BeginUpdate();
					try {
						UpdateControllerSource(CurrencyManager.List);
					} finally {
						DataController.EndUpdate();
					}
				} else {
					if(DataController.internalLock == 0) {
						RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, e.Index, e.Index));
					}
				}
			} else {
				// A single-item change is forwarded only when the controller cannot hear it from
				// the list itself.
				if(!DataController.SupportsNotification)
					RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, e.Index, e.Index));
			}
		}
		public virtual bool CheckDataSource(object dataSource, string dataMember, BindingContext bindingContext) {
			// With a null context and the same source and member, it returns true without any
			// lookup.
			if(DataSource == dataSource && DataMember == dataMember && this.bindingContext == bindingContext) {
				if(bindingContext == null) return true;
				CurrencyManager cm = null;
				if(DataController.DataSource != null) cm = GetValidCurrencyManager(DataController.DataSource, dataSource, dataMember);
				if(cm == CurrencyManager) return true;
			}
			return false;
		}
		public virtual void SetDataSource(object dataSource, string dataMember, BindingContext bindingContext, bool always) {
			// Passing always forces a rebind even when nothing changed. Clearing CurrencyManager
			// first detaches its events for the whole change.
			if(!always && DataSource == dataSource && DataMember == dataMember) return;
			this.bindingContext = bindingContext;
			fDataSource = dataSource;
			fDataMember = dataMember;
			CurrencyManager = null;
			OnDataSourceChangeStart();
			try {
				if(bindingContext != null && DataController.DataSource != null) CurrencyManager = GetValidCurrencyManager(DataController.DataSource, dataSource, dataMember);
				else CurrencyManager = null;
			}
			finally {
				OnDataSourceChangeEnd();
			}
		}
		public override void InternalSetCurrentRow(int value) {
			// When called from inside OnCurrentChanged, it only stores the handle and leaves the
			// manager where it is.
			if(inCurrentEvent > 0) { base.InternalSetCurrentRow(value); return; }
			inCurrentEvent ++;
			try {
				// Data rows map through GetRowHandle, and new-row handles leave the manager in
				// place. Group rows move the manager to the data row found from their group info.
				if(!DataController.IsGroupMode || !DataController.IsGroupRow(value)) {
					if(CurrencyManager != null && !DataController.IsNewRow(value)) CurrencyManager.Position = DataController.DataAdapter.GetRowHandle(value);
					fCurrentRowHandle = value;
				}
				else {
					fCurrentRowHandle = value;
					CustomDataController.GroupRowInfo info = DataController.GetGroupRowInfo(value);
					if(info != null && CurrencyManager != null) {
						CurrencyManager.Position = DataController.DataAdapter.GetRowHandle(DataController.GetDataRowHandleByGroupInfo(info));
					}
				}
			}
			finally {
				inCurrentEvent --;
			}
		}
		protected virtual void OnCurrentChanged(object sender, EventArgs e) {
			if(inCurrentEvent > 0)  return;
			// If setting CurrentRow reaches InternalSetCurrentRow, the raised counter makes it
			// only store the handle instead of moving the manager back.
			int rowHandle = DataController.DataAdapter.RealRowHandleToAdapterHandle(CurrencyManager.Position);
			inCurrentEvent ++;
			try {
				CurrentRow = rowHandle;
			}
			finally {
				inCurrentEvent --;
			}
		}
	}
}
