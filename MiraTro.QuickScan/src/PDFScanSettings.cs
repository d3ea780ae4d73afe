/*
 * Plain value type grouping PDF creation, open-when-done and save-location options.
 */
namespace MiraTro.QuickScan
{
	public struct PDFScanSettings
	{
		public bool CreatePDF;
		public bool OpenPDFWhenDone;
		public string PDFSaveLocation;
	}
}
