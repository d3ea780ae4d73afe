/*
 * Callback signature carrying the queue position of the one item to cancel.
 */
namespace MiraTro.QuickScan.Views
{
	public delegate void CancelQueueItem(int queuePosition);
}
