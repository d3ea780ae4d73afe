/*
 * Kinds of failure reported for an item during image processing.
 */
namespace MiraTro.QuickScan
{
	public enum ImageProcessingError { Unexpected, OutOfMemory, FileInUse, Aborted }
}
