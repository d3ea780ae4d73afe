/*
 * Defines a cache of export data that can be written to a stream and attached to or removed from a
 * cell at a column and row.
 */
using System.IO;

namespace DevExpress.XtraExport
{
	public interface IExportInternalProvider
	{
	    void CommitCache(StreamWriter writer);
	    void SetCacheToCell(int col, int row, IExportInternalProvider cache);
	    void DeleteCacheFromCell(int col, int row);
	}
}
