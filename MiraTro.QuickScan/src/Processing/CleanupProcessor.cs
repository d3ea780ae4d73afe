using System;
using System.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
    /// <summary>
    /// Deletes the temporary source file of PDF imports; image imports keep theirs, since their
    /// file is moved into the images folder as the page.
    /// </summary>
    internal class CleanupProcessor : IProcessor
    {
        readonly inErrorLogger _logger;

        public CleanupProcessor(inErrorLogger logger)
        {
            _logger = logger;
        }

        public void Execute(IProcessingItem item)
        {
            if (item.QuickScanItem.Source == QuickScanItemSource.PDF)
            {
                CleanupImport(item);
            }
        }

        private void CleanupImport(IProcessingItem item)
        {
            if (item == null ||
                item.QuickScanItem == null ||
                item.QuickScanItem.ImportSourceTempFile == null)
            {
                return;
            }
            //Threads are stopped using .Abort or by the .Stop method.  if the item thread was aborted dont do cleanup yet
            //Otherwise, we were stopped gracefully and should cleanup anyway.
            if(item.WasThreadAborted && !item.UserCancelled)
                return;

            try
            {
                if (File.Exists(item.QuickScanItem.ImportSourceTempFile))
                {
                    File.Delete(item.QuickScanItem.ImportSourceTempFile);
                    // Cleared only after a successful delete, so a failed delete leaves the path
                    // for a later attempt.
                    item.QuickScanItem.ImportSourceTempFile = null;
                }
            }
            catch (Exception e)
            {
                // Delete failures are logged and swallowed so cleanup never turns a finished item
                // into a failed one.
                _logger.logError("ImportProcessor", "DeleteSourceFile", e,
                    "Error deleting source file", true);
            }
        }
    }
}
