/*
 * Removes a cancelled item's page images from persistent storage and leaves items that were not
 * cancelled untouched.
 */
namespace MiraTro.QuickScan.Processing
{
    internal class CancelProcessor : IProcessor
    {
        public void Execute(IProcessingItem item)
        {
            if (item.UserCancelled)
            {
                item.QuickScanItem.RemoveImagesFromPersistentStorage();
            }
        }
    }
}
