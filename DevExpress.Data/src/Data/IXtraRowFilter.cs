/*
 * Lets a data source expose its row filter as a readable and writable string.
 */
namespace DevExpress.Data {
	public interface IXtraRowFilter { 
		string RowFilter { get; set;}
	}
}
