/*
 * Callback signature carrying the list of image files to import.
 */
using System.Collections.Generic;
using System.IO;

namespace MiraTro.QuickScan.Views
{
	public delegate void BeginImageImportDelegate(List<FileInfo> files);
}
