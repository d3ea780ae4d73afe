/*
 * Writes an item that has pages to the output directory through its Serialize method and skips
 * items that are in error or cancelled. A failure is stored on the item as HasError and
 * CaughtException, so ErrorProcessor, which runs next in the chain's sequences, handles it.
 */
namespace MiraTro.QuickScan.Processing
{
    internal class SerializationProcessor : IProcessor
    {
        public SerializationProcessor(string outputDirectory)
        {
            _outputDirectory = outputDirectory;
        }

        public void Execute(IProcessingItem item)
        {
            if(item.HasError || item.UserCancelled) return;
            if(item.QuickScanItem.Pages.Count == 0)
                return;
            try
            {
                item.QuickScanItem.Serialize(_outputDirectory);
            }
            catch(System.Exception e)
            {
                item.CaughtException = e;
                item.HasError = true;
            }
        }

        readonly string _outputDirectory;
    }
}
