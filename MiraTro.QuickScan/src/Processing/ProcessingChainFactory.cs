/*
 * Creates a new QuickScanProcessingChain on each call, passing the given processor factory and
 * logger straight through.
 */
using MiraTro.Components.Logging;

namespace MiraTro.QuickScan.Processing
{
    internal class ProcessingChainFactory : IProcessingChainFactory
    {
        public IQuickScanProcessingChain GetProcessingChain(IProcessorFactory processorFactory, inErrorLogger logger)
        {
            return new QuickScanProcessingChain(processorFactory, logger);
        }
    }
}
