/*
 * Turns a file path into a queue item for import. CreateQuickScanItem checks the path and builds a
 * QuickScanItem with PDF creation, high priority and open-when-done all off, storing the path as
 * ImportSourceTempFile. It then gets the queue thumbnail bytes from CreateThumbnail, which chooses
 * by the item's Source, so Source must be set before that call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Scanning;
using MiraTro.QuickScan.Properties;

namespace MiraTro.QuickScan
{
    public class FileImporter : IFileImporter
    {
        private readonly IImageProcessing _imageProcessing;

        public FileImporter(IImageProcessing imageProcessing)
        {
            _imageProcessing = imageProcessing;
        }

        public IQuickScanItem CreateQuickScanItem(string filename, WorkflowDocumentType documentType, QuickScanItemSource source)
        {
            // A null path yields a null item instead of an exception, while a non-null path that
            // does not exist throws FileNotFoundException.
            if (filename == null)
                return null;
            if (!File.Exists(filename))
                throw new FileNotFoundException("File not found", filename);

            var quickScanItem = new QuickScanItem
                       {
                           CreatePdf = false,
                           HighPriority = false,
                           OpenPdfWhenDone = false,
                           Source = source,
                           DocumentType = documentType,
                           ImportSourceTempFile = filename
                       };
            quickScanItem.QueueThumbnail = CreateThumbnail(quickScanItem);
            return quickScanItem;
        }

        private byte[] CreateThumbnail(IQuickScanItem item)
        {
            switch(item.Source)
            {                
                // Every PDF source gets the same bundled resource image, saved as BMP bytes,
                // instead of a rendering of the file.
                case QuickScanItemSource.PDF:
                    using(var memoryStream = new MemoryStream())
                    {
                        var pdfIcon = Resources.PdfQueueThumbnail;
                        pdfIcon.Save(memoryStream, ImageFormat.Bmp);
                        return memoryStream.ToArray();
                    }
                case QuickScanItemSource.Image:
                    try
                    {
                        // Image sources are read and shrunk by the injected IImageProcessing. Any
                        // failure falls back to the same zero-filled 100-byte array used for other
                        // sources, so a bad image never stops the item from being created.
                        var data = _imageProcessing.LoadImageFromFile(item.ImportSourceTempFile);
                        return _imageProcessing.CreateQueueThumbnail(data);
                    }
                    catch (Exception)
                    {
                        return new byte[100];
                    }
                default:
                    return new byte[100];
            }
        }
    }
}
