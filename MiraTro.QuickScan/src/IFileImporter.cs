/*
 * Contract that builds an IQuickScanItem from a file name, a workflow document type and a source
 * value.
 */
using PeltaBex.SynoNix.SDK.Interop;

using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan
{
	public interface IFileImporter
	{
		IQuickScanItem CreateQuickScanItem(string filename, WorkflowDocumentType documentType, QuickScanItemSource source);
	}
}
