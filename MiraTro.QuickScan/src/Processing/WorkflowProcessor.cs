using System;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Branding;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
    /// <summary>
    /// Runs each page through the document workflow: clean-up of scanned pages, OCR, and the data extraction
    /// of its document type. With Auto Detect the type is classified from the page; otherwise the
    /// item's chosen type is used. The item takes the type of its front page.
    /// </summary>
    internal class WorkflowProcessor : ICancellableProcessor
    {
        private readonly IImageProcessing _imageProcessing;
        public event ShouldCancelDelegate ShouldCancel;

        public WorkflowProcessor(IImageProcessing imageProcessing)
        {
            _imageProcessing = imageProcessing;
        }

        public void Execute(IProcessingItem item)
        {
            if (item.HasError || item.UserCancelled) return;

            IQuickScanItem quickScanItem = item.QuickScanItem;
            try
            {
                foreach (IQuickScanPage page in quickScanItem.Pages)
                {
                    if (CheckForItemCancelation(item)) return;
                    ProcessPage(page, quickScanItem);
                }
                if (quickScanItem.FrontPage != null)
                {
                    quickScanItem.DocumentType = quickScanItem.FrontPage.DocumentType;
                }
            }
            catch (System.Threading.ThreadAbortException abortError)
            {
                item.WasThreadAborted = true;
                item.CaughtException = abortError;
            }
            catch (Exception e)
            {
                // Stored on the item so the following processors skip it and ErrorProcessor
                // reports it.
                item.CaughtException = e;
                item.HasError = true;
            }
        }

        private void ProcessPage(IQuickScanPage page, IQuickScanItem quickScanItem)
        {
            byte[] pageImage = page.ImageData;
            var data = new WorkflowData
                           {
                               OriginalImageData = pageImage,
                               // Scanned pages are cleaned up (cropped, enhanced, turned upright); imported
                               // files are taken as they are.
                               ImageData = quickScanItem.Source == QuickScanItemSource.Scanner
                                               ? ProcessingServices.PostScanImageProcessing(pageImage, true)
                                               : pageImage
                           };

            if (quickScanItem.DocumentType == WorkflowDocumentType.AutoDetect)
            {
                ProcessingServices.RunClassificationWorkflow(data, _imageProcessing, ccNameFactory.VENDOR_LIST_XML_FILE,
                                                             ccNameFactory.EXPENSECATEGORY_LIST_XML_FILE, ccNameFactory.PAYMENTTYPE_LIST_XML_FILE);
            }
            else
            {
                ProcessingServices.RunSpecificWorkflow(data, quickScanItem.DocumentType, _imageProcessing, ccNameFactory.VENDOR_LIST_XML_FILE,
                                                       ccNameFactory.EXPENSECATEGORY_LIST_XML_FILE, ccNameFactory.PAYMENTTYPE_LIST_XML_FILE);
            }

            page.OriginalImageData = data.OriginalImageData;
            page.ImageData = data.ImageData;
            page.DocumentType = data.DocumentType;
            page.OCRResult = data.OCRResult;
            page.ParsedData = data.ParsedData;
            page.Thumbnail = data.Thumbnail;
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
    }
}
