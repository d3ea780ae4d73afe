/*
 * Callback signature carrying the list of PDF files to import.
 */
using System.Collections.Generic;

using MiraTro.Components.Export;

namespace MiraTro.QuickScan.Views
{
	public delegate void BeginPDFImportDelegate(List<PdfFileInfo> files);
}
