/*
 * Queue lifecycle states; one is passed to ShutdownQueueProcessorThread when stopping the thread.
 */
namespace MiraTro.QuickScan
{
	public enum ProcessScanItemQueueState { Running, Closing, Restarting }
}
