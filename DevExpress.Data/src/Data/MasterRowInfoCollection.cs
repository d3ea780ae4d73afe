/*
 * Keeps detail information for master rows, keyed by master row handle, and answers lookups for
 * detail relations and their controllers. Every lookup scans the list in order and hands relation
 * and controller matching to MasterRowInfo. A missing row yields null or false rather than an
 * exception.
 */
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.Data {
	public class MasterRowInfoCollection : CollectionBase {
		/// <summary>
		/// Returns the first entry whose handle matches, so a later duplicate is never reached; no
		/// match returns null.
		/// </summary>
		public virtual MasterRowInfo FindRowHandle(int masterRowHandle) {
			foreach(MasterRowInfo info in this)
				if(info.MasterRowHandle == masterRowHandle)
					return info;
			return null;
		}
		public MasterRowInfo this[int index] { get { return List[index] as MasterRowInfo; } }
		public virtual int Add(MasterRowInfo info) { return List.Add(info); }
		public virtual MasterRowInfo Add(int masterRowHandle, object masterRowObject) {
			MasterRowInfo info = new MasterRowInfo(masterRowHandle, masterRowObject);
			Add(info);
			return info;
		}		
		public virtual void Remove(MasterRowInfo info) { List.Remove(info); }
		public virtual void MakeVisible(int masterRowHandle, int relationIndex) {
			MasterRowInfo rowInfo = FindRowHandle(masterRowHandle);
			if(rowInfo == null) return;
			rowInfo.MakeVisible(relationIndex);
		}
		public virtual RowDetailInfo FindDetail(int masterRowHandle, int relationIndex) {
			MasterRowInfo rowInfo = FindRowHandle(masterRowHandle);
			if(rowInfo == null) return null;
			return rowInfo.GetRelation(relationIndex);
		}
		/// <summary>
		/// A null controller returns null at once; otherwise rows are tried in list order and the
		/// first non-null match wins.
		/// </summary>
		public virtual RowDetailInfo FindController(object controller) {
			if(controller == null) return null;
			RowDetailInfo data;
			foreach(MasterRowInfo info in this) {
				data = info.GetInfoByController(controller);
				if(data != null)
					return data;
			}
			return null;
		}
		public virtual bool IsExistsDetail(int masterRowHandle, int relationIndex) { 
			return FindDetail(masterRowHandle, relationIndex) != null; 
		}
		public virtual bool IsExistsDetail(int rowHandle) { 
			// Passes -1 as the relation index to GetRelation.
			return FindDetail(rowHandle, -1) != null; 
		}
	}
}
