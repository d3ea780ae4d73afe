/*
 * Defines the three sort states a column can have: unsorted, ascending or descending.
 */
namespace DevExpress.Data {
	public enum ColumnSortOrder { None, Ascending, Descending }
}
