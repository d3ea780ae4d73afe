/*
 * Holds the controller's column descriptors in a list indexed by handle and a hashtable keyed by
 * name. Add and RemoveAt update both and call the Changed hook, and UpdateNames rebuilds the name
 * table after names change.
 */
using System;
using System.Collections;

namespace DevExpress.Data {
	public class DataColumnsInfo {
		ArrayList columns;
		Hashtable columnNames;
		internal DataColumnsInfo() {
			this.columns = new ArrayList();
			this.columnNames = new Hashtable();
		}
		protected virtual Hashtable ColumnNames { get { return columnNames; } }
		public virtual int Count { get { return columns.Count; } }
		public virtual void UpdateNames() {
			ColumnNames.Clear();
			for(int i = 0; i < Count; i++) {
				DataColumnInfo info = this[i];
				ColumnNames[info.Name] = info;
			}
		}
		/// <summary>
		/// Returns null rather than throwing for a negative or too-large handle.
		/// </summary>
		public virtual DataColumnInfo this[int handle] {
			get {
				if(handle < 0) return null;
				if(columns == null || columns.Count <= handle) return null;
				return columns[handle] as DataColumnInfo;
			}
		}
		/// <summary>
		/// If two columns share a name, the later Add overwrites the table entry, so name lookup
		/// returns the last one added.
		/// </summary>
		public virtual DataColumnInfo this[string name] {
			get {
				if(columns == null || name == null) return null;
				return ColumnNames[name] as DataColumnInfo;
			}
		}
		public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
		/// <summary>
		/// Returns -1 when no column has that name.
		/// </summary>
		public virtual int GetColumnHandle(string name) {
			DataColumnInfo info = this[name];
			if(info != null) return info.Handle;
			return -1;
		}
		public virtual void Clear() {
			columns.Clear();
			ColumnNames.Clear();
		}
		public virtual void Add(DataColumnInfo column) {
			ColumnNames[column.Name] = column;
			columns.Add(column);
			Changed(null);
		}
		public virtual void RemoveAt(int handle) {
			string name = (columns[handle] as DataColumnInfo).Name;
			if(ColumnNames.Contains(name))
				ColumnNames.Remove(name);
			columns.RemoveAt(handle);
			Changed(null);
		}
		protected virtual void Changed(DataColumnInfo column) {
		}
	}
}
