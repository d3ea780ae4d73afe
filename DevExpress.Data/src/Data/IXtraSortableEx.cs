/*
 * Lets a data source expose sorting as a collection of sort column entries and report which
 * columns it can sort.
 */
using System.ComponentModel;

namespace DevExpress.Data {
	public interface IXtraSortableEx {
		SortColumnInfoCollection SortCollection { get; set; }
		bool CanSortColumn(PropertyDescriptor p);
		bool SupportsSorting { get; }
	}
}
