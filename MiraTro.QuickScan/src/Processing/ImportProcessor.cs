/*
 * Turns the PDF or image file named by ImportSourceTempFile into the item's pages. A PDF is
 * rendered to image files in the images folder, while an image file is taken as it is. Each
 * resulting file is moved into the images folder under a new GUID name ending in .img and wrapped
 * in a QuickScanPage backed by PageDiskStorage. Failures are recorded on the item instead of
 * thrown, except a null ImportSourceTempFile, which throws ArgumentException up to the chain.
 */
using System;
using System.IO;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Scanning;
using Path=System.IO.Path;

namespace MiraTro.QuickScan.Processing
{
    internal class ImportProcessor : ICancellableProcessor
    {
        private readonly string _imagesFolder;
        public event ShouldCancelDelegate ShouldCancel;

        public ImportProcessor(string imagesFolder)
        {
            _imagesFolder = imagesFolder;
        }

        public void Execute(IProcessingItem item)
        {
            if (item.HasError || item.UserCancelled) return;
            var quickScanItem = item.QuickScanItem;
            if (quickScanItem.Source != QuickScanItemSource.PDF &&
                quickScanItem.Source != QuickScanItemSource.Image)
                return;
            if (quickScanItem.ImportSourceTempFile == null)
                throw new ArgumentException("ImportSourceTempFile cannot be null");
            CreateQuickScanPagesFromSourceFile(item);
            CheckForItemCancelation(item);
        }


        private void CreateQuickScanPagesFromSourceFile(IProcessingItem item)
        {
            try
            {
                if (File.Exists(item.QuickScanItem.ImportSourceTempFile) == false)
                    throw new Exception("Import temp file was deleted");

                var formattedImagesFolder = _imagesFolder;
                // The trailing backslash is added only for the PDF converter's folder argument.
                // The move target below is built from the unmodified folder with Path.Combine.
                if (!formattedImagesFolder.EndsWith("\\"))
                    formattedImagesFolder += "\\";

                var images = new string[0];
                switch(item.QuickScanItem.Source)
                {
                    case QuickScanItemSource.PDF:
                        images = GetImageFilesFromPDF(item, formattedImagesFolder);
                        break;
                    case QuickScanItemSource.Image:
                        images = CollectImagesToBeImported(item);
                        break;
                    default:
                        throw new Exception("Unhandled item source");
                }

                foreach (string filename in images)
                {
                    // Cancellation is checked before each file, so a cancel keeps the pages
                    // already added and leaves the remaining files where they are. Files are
                    // moved, not copied, so for an Image source the original no longer exists at
                    // ImportSourceTempFile afterwards.
                    if (CheckForItemCancelation(item))
                        break;
                    var newFileName = Path.Combine(_imagesFolder, Guid.NewGuid() + ".img");
                    File.Move(filename, newFileName);
                    var page = CreateQuickScanPage(newFileName);
                    item.QuickScanItem.Pages.AddLast(page);
                    GC.Collect();
                }
            }
            catch (System.Threading.ThreadAbortException abortError)
            {
                item.WasThreadAborted = true;
                item.CaughtException = abortError;
            }
            catch (Exception e)
            {
                item.CaughtException = e;
                item.HasError = true;
            }
        }

        private static string[] CollectImagesToBeImported(IProcessingItem item)
        {
            return new[]{item.QuickScanItem.ImportSourceTempFile};
        }

        private static string[] GetImageFilesFromPDF(IProcessingItem item, string formattedImagesFolder)
        {
            bool pdfPasswordProtected;
            string[] images;
            // The converter's return value reports a password-protected PDF. That case and a null
            // image list both become exceptions, which the catch in
            // CreateQuickScanPagesFromSourceFile turns into HasError.
            pdfPasswordProtected = ProcessingServices.ConvertPdfToImages(item.QuickScanItem.ImportSourceTempFile,
                                                                         formattedImagesFolder,
                                                                         out images);
            if (pdfPasswordProtected)
                throw new Exception("PDF was password protected.");
            if (images == null)
                throw new Exception("No images were generated for the PDF file");
            return images;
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

        private IQuickScanPage CreateQuickScanPage(string imageFilename)
        {
            IPageImageStorage storage = new PageDiskStorage(_imagesFolder);
            storage.ImageDataLocation = imageFilename;
            return new QuickScanPage(storage);
        }
    }
}
