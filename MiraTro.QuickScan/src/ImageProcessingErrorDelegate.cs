/*
 * Callback signature reporting an error kind together with the affected scan item.
 */
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan
{
	public delegate void ImageProcessingErrorDelegate(ImageProcessingError errorType, IQuickScanItem item);
}
