/*
 * Contract that builds a processing chain from a processor factory and an error logger.
 */
using MiraTro.Components.Logging;

namespace MiraTro.QuickScan.Processing
{
	public interface IProcessingChainFactory
	{
		IQuickScanProcessingChain GetProcessingChain(IProcessorFactory processorFactory, inErrorLogger logger);
	}
}
