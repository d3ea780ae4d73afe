/*
 * Lets a data source expose sorting as a sort string and report which columns it can sort.
 */
using System.ComponentModel;

namespace DevExpress.Data {
	public interface IXtraSortable {
		string Sort { get; set; }
		bool CanSortColumn(PropertyDescriptor p);
		bool SupportsSorting { get;}
	}	
}
