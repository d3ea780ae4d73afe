/*
 * Describes one summary: its type, source field, display format, calculated value and a free key.
 * Once added to a SummaryItemCollection the item gets that collection as its owner. It then
 * resolves its field name to a column handle through the owner's data manager and reports type,
 * field or format changes back to the owner. Without an owner, changes are stored but nobody is
 * notified and the column handle stays -1.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.Data {
	public class SummaryItem : MarshalByRefObject, IDisposable {
		protected SummaryItemType fSummaryType;
		protected string fFieldName;
		protected int fColumnHandle;
		protected SummaryItemCollection fOwner;
		protected string fDisplayFormat;
		protected object fSummaryValue;
		private object fKey;
		internal int fInternalIndex;
		public SummaryItem() {
			this.fInternalIndex = -1;
			this.fSummaryValue = null;
			this.fSummaryType = SummaryItemType.None;
			this.fDisplayFormat = "";
			this.fFieldName = "";
			this.fColumnHandle = -1;
			this.fOwner = null;
		}
		public virtual string DisplayFormat {
			get { return fDisplayFormat; }
			set {
				if(value == this.DisplayFormat) return;
				fDisplayFormat = value;
				Changed(false);
			}
		}
		public virtual SummaryItemType SummaryType {
			get { return fSummaryType; }
			set {
				if(value == this.SummaryType) return;
				fSummaryType = value;
				Changed(true);
			}
		}
		/// <summary>
		/// The index is cached lazily: -1 triggers an IndexOf lookup, and the owning collection
		/// rewrites the cached value for every item whenever it handles a change.
		/// </summary>
		public int Index {
			get { 
				if(this.fInternalIndex == -1 && this.Owner != null) 
					this.fInternalIndex = this.Owner.IndexOf(this);
				return fInternalIndex;
			}
		}
		public virtual object Key { get { return fKey; } set { fKey = value; } }
		public virtual string FieldName {
			get { return fFieldName; }
			set {
				// A null field name is ignored, so the old name and column handle are kept.
				if(value == this.FieldName || value == null) return;
				fFieldName = value;				
				UpdateColumnHandle();
				Changed(true);
			}
		}
		public virtual object SummaryValue { get { return fSummaryValue; } }
		public virtual SummaryItemCollection Owner { get { return fOwner; } }
		internal void SetSummaryValueCore(object val) {
			fSummaryValue = val;
		}
		/// <summary>
		/// Copies type, format, field, column handle and value, but not Key or Owner.
		/// </summary>
		public virtual void Assign(SummaryItem source) {
			if(source == null) return;
			this.fSummaryType = source.SummaryType;
			this.fDisplayFormat = source.DisplayFormat;
			this.fFieldName = source.FieldName;
			this.fColumnHandle = source.ColumnHandle;
			this.fSummaryValue = source.SummaryValue; 
		}
		public virtual string GetDisplayText(object value, bool fullForm) {
			string format = this.DisplayFormat;
			// An empty format falls back to the per-type format, which here is always "{0}"; for
			// example the value 42 becomes "42".
			if(format == "") format = GetDisplayFormatByType(SummaryType, fullForm);
			return String.Format(format, value);
		}
		public virtual string GetDisplayFormatByType(SummaryItemType summaryType, bool fullForm) {
			return "{0}";
		}
		public virtual void Dispose() {
			if(this.Owner != null) this.Owner.Remove(this);
		}
		public int ColumnHandle { get { return fColumnHandle; } }
		internal void CheckUpdateColumnHandle() {
			if(this.SummaryType != SummaryItemType.None && this.ColumnHandle == -1) 
				UpdateColumnHandle();
		}
		internal void UpdateColumnHandleCore() {
			UpdateColumnHandle();
		}
		/// <summary>
		/// The handle is reset to -1 first, so a missing owner or unknown field name leaves -1;
		/// with an owner, the collection's data manager must already be set.
		/// </summary>
		protected virtual void UpdateColumnHandle() {
			fColumnHandle = -1;
			if(this.Owner != null) {
				DataColumnInfo col = Owner.dataManager.DataController.Columns[this.FieldName];
				if(col != null) 
					fColumnHandle = col.Handle;
			}
		}
		protected virtual void Changed(bool needRecalc) {
			if(this.Owner != null) this.Owner.OnItemChangedCore(this);
		}
		internal void SetOwnerCore(SummaryItemCollection owner) {
			SetOwner(owner);
		}
		protected virtual void SetOwner(SummaryItemCollection owner) {
			this.fOwner = owner;
		}
	}
}
