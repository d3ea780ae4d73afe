/*
 * Builds the PDF for an item through the injected IPdfCreator and stores the returned file paths
 * in PdfFilesGenerated, where PdfOpenProcessor later reads them. It does nothing for items that
 * are already in error or cancelled, that have no pages, or that have CreatePdf off. It checks for
 * cancellation once before the work. Exceptions from creation are recorded on the item instead of
 * thrown, and page images are removed from persistent storage only after creation returns.
 */
using System;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
    internal class GeneratePDFProcessor : ICancellableProcessor
    {
        private readonly IPdfCreator _pdfCreator;
        public event ShouldCancelDelegate ShouldCancel;

        public GeneratePDFProcessor(IPdfCreator pdfCreator)
        {
            _pdfCreator = pdfCreator;
        }

        public void Execute(IProcessingItem item)
        {
            if (item.HasError || item.UserCancelled) return;
            if (item.QuickScanItem.Pages.Count == 0) return;
            if (!item.QuickScanItem.CreatePdf) return;
            if (string.IsNullOrEmpty(item.QuickScanItem.PdfSaveLocation))
            {
                item.HasError = true;
                item.CaughtException = new ArgumentException("QuickScanItem does not specify a PDF save location");
            }
            

            if (CheckForItemCancelation(item)) return;
            try
            {
                CreatePdf(item);
            }
            catch (Exception e)
            {
                item.HasError = true;
                item.CaughtException = e;
            }
        }

        private bool CheckForItemCancelation(IProcessingItem processingItem)
        {
            if (ShouldCancel())
            {
                processingItem.UserCancelled = true;
                return true;
            }
            return false;
        }

        private void CreatePdf(IProcessingItem item)
        {
            var quickItem = item.QuickScanItem;
            // Items whose Source is AlreadyScannedPDF pass false for the open-when-complete
            // argument, and every other source passes true.
            var openWhenComplete = quickItem.Source != QuickScanItemSource.AlreadyScannedPDF;
            item.PdfFilesGenerated = _pdfCreator.CreatePdf(quickItem, openWhenComplete);
            quickItem.RemoveImagesFromPersistentStorage();
        }
    }
}
