/*
 * Contract exposing write-only blank-page and document-type settings, readable and settable PDF
 * settings, a pending-writes flag and a ScanItemSerialized event.
 */
using PeltaBex.SynoNix.SDK.Interop;

using MiraTro.Components.Interfaces;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan
{
	public interface IImageDataCompleteAction
	{
		bool HasPendingWrites { get; }
		bool RemoveBlankPages { set; }
		event ScanItemSerializedDelegate ScanItemSerialized;
		WorkflowDocumentType DefaultDocumentType { set; }
		PDFScanSettings PDFSettings { get; set; }
	}
}
