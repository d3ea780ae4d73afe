/*
 * Callback signature carrying one ImageProcessingStep value for state-change notifications.
 */
namespace MiraTro.QuickScan
{
	public delegate void ImageProcessingStateChangedDelegate(ImageProcessingStep step);
}
