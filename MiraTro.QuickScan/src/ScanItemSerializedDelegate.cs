/*
 * Callback signature whose parameters match IProcessScanItemQueue.LoadNewScanItem.
 */
namespace MiraTro.QuickScan
{
	public delegate void ScanItemSerializedDelegate(string fileName, byte[] thumbnail, bool highPriority);
}
