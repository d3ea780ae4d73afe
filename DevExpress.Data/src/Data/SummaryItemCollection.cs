/*
 * Holds summary items, makes itself the owner of each inserted item, and turns inserts, removals,
 * clears and item edits into one SummaryChanged event. Every change path ends in OnItemChanged.
 * That method does nothing while BeginUpdate calls outnumber EndUpdate calls. Otherwise it
 * renumbers item indexes, recounts items whose type is not None, and raises the event with the
 * changed item as sender, or null for bulk changes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.Data {
	public class SummaryItemCollection : CollectionBase {
		internal DataManager dataManager;
		private object owner;
		protected int fLockUpdate, fActiveCount;
		public SummaryItemCollection(object owner) {
			this.owner = owner;
			this.fLockUpdate = 0;
			this.fActiveCount = 0;
			this.dataManager = null;
		}
		public virtual object Owner { get { return owner; } }
		public virtual void Assign(SummaryItemCollection source) {
			// The update lock means the clear and all adds produce one notification at EndUpdate;
			// each item is added before Assign, so it already has this collection as owner.
			BeginUpdate();
			try {
				Clear(); 
				for(int i = 0; i < source.Count; i++) {
					SummaryItem item = source.CreateItem();
					Add(item);
					item.Assign(source[i]);
					}
			}
			finally {
				EndUpdate();
			}
		}
		protected override void OnClearComplete() {
			OnItemChanged(null);
		}
		public virtual void BeginUpdate() {
			fLockUpdate ++;
		}
		public virtual void EndUpdate() {
			// The counter must return to zero: BeginUpdate twice and EndUpdate once leaves 1, and
			// no event is raised.
			if (--fLockUpdate == 0) OnItemChanged(null);
		}
		public virtual SummaryItem  this[int index]  { get { return List[index] as SummaryItem; } }
		public virtual int ActiveCount { get { return fActiveCount; } }
		public virtual void Remove(SummaryItem item) { List.Remove(item); }
		protected override void OnInsertComplete(int index, object item) {
			base.OnInsertComplete (index, item);
			SummaryItem summary = item as SummaryItem;
			summary.SetOwnerCore(this);
			// Inserting an item whose type is None raises no notification.
			if( summary.SummaryType != SummaryItemType.None ) {
				OnItemChanged( summary ); 
			}
		}
		protected override void OnRemoveComplete(int index, object item) {
			base.OnRemoveComplete(index, item);
			OnItemChanged(null);
		}
		public virtual int IndexOf(SummaryItem item) { return List.IndexOf(item); }
		public virtual bool Contains(SummaryItem item) { return List.Contains(item); }
		public virtual SummaryItem Add() { return Add(SummaryItemType.None, ""); }
		public virtual SummaryItem Add(SummaryItemType summaryType, string fieldName) { return Add(summaryType, fieldName, ""); }
		/// <summary>
		/// Properties are set before the item is added, while it has no owner, so these changes
		/// notify nobody and the column handle stays -1.
		/// </summary>
		public virtual SummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat) {
			SummaryItem item = CreateItem();
			item.SummaryType = summaryType;
			item.FieldName = fieldName;
			item.DisplayFormat = displayFormat;
			Add(item);
			return item;
		}
		public virtual void Add(SummaryItem item) {
			// Adding an item already in the list is ignored.
			if(Contains(item)) return;
			List.Add(item); 
		}
		protected virtual SummaryItem CreateItem() { 
			return new SummaryItem(); 
		}
		internal void OnItemChangedCore(SummaryItem item) {
			OnItemChanged(item);
		}
		protected virtual void ResetIndexes() {
			for(int i = Count, n = 0; n < i; n++) this[n].fInternalIndex = n;
		}
		protected virtual void OnItemChanged(SummaryItem item) {
			if(fLockUpdate != 0) return;
			ResetIndexes();
			UpdateActiveCount();
			if(SummaryChanged != null) SummaryChanged(item, EventArgs.Empty);
		}
		internal void SetDataManager(DataManager manager) {
			this.dataManager = manager;
		}
		protected virtual void UpdateActiveCount() {
			fActiveCount = 0;
			// For example, three items with one of type None give an active count of 2.
			for(int i = Count, n = 0; n < i; n++) {
				if( this[n].SummaryType != SummaryItemType.None ) fActiveCount ++;
			}
		}
		public virtual SummaryItem FindByKey(object key) {
			foreach(SummaryItem item in this) {
				// A null key matches only items whose Key is null; otherwise the first item whose
				// Key equals the given key is returned.
				if(key == null) {
					if(item.Key == key) return item;
				}
				else {
					if(key.Equals(item.Key)) return item;
				}
			}
			return null;
		}
		public event EventHandler SummaryChanged;
	}
}
