/*
 * Processor that can ask its subscribers, through a bool-returning event, whether to cancel.
 */
namespace MiraTro.QuickScan.Processing
{
	interface ICancellableProcessor : IProcessor
	{
		event ShouldCancelDelegate ShouldCancel;
	}
}
