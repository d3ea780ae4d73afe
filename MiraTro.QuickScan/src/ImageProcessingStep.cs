/*
 * Queue and item milestones carried by the ImageProcessingStateChangedDelegate callback signature.
 */
namespace MiraTro.QuickScan
{
	public enum ImageProcessingStep { AddedToProcessingQueue, ItemProcessingComplete, ProcessingComplete, RemovedFromProcessingQueue }
}
