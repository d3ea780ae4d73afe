/*
 * Supplies one IProcessor per named stage: import, blank-page removal, PDF generation and opening,
 * serialization, workflow, error, cancel and cleanup.
 */
namespace MiraTro.QuickScan.Processing
{
	public interface IProcessorFactory
	{
		IProcessor GetBlankPageProcessor();
		IProcessor GetCancelProcessor();
		IProcessor GetCleanupProcessor();
		IProcessor GetErrorProcessor();
		IProcessor GetGeneratePDFProcessor();
		IProcessor GetImportProcessor();
		IProcessor GetPdfOpenProcessor();
		IProcessor GetSerializationProcessor();
		IProcessor GetWorkflowProcessor();
	}
}
