using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// A filed receipt scan in the documents: found by a word of its OCR text, again after the
    /// index is rebuilt, and exported to a PDF.
    /// </summary>
    public class SearchAndPdfTests
    {
        private static byte[] Scan(string text)
        {
            using (Bitmap image = new Bitmap(850, 400))
            using (Graphics graphics = Graphics.FromImage(image))
            using (Font font = new Font("DejaVu Sans", 36))
            using (MemoryStream png = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 40, 60);
                image.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        /// <summary>
        /// A document folder holding one document whose page carries the text (and its OCR text).
        /// </summary>
        private static ccDigitalDoc FileScan(string text)
        {
            ExportsFixture.Start();
            ccDigitalDocContainer folder = new ccDigitalDocContainer();
            ccDigitalDoc document = (ccDigitalDoc)folder.createDocument();
            IImageData page = document.DocumentImageManager.getNewImageData();
            page.setImageBuffer(Scan(text), false);
            page.OCRText = text;
            folder.save();
            ccObjectManager.getDDContainerCache().addContainer(folder);
            return document;
        }

        [Fact]
        public void FiledScanIsFoundByAWordOfItsTextBeforeAndAfterReindexing()
        {
            ccDigitalDoc document = FileScan("ZANZIBAR TRADING CO total 18.89");

            Assert.Contains(document.ID, ccObjectManager.GetIndexManager().Search("zanzibar", WorkflowDocumentType.wdtDigitalDoc));
            Assert.Empty(ccObjectManager.GetIndexManager().Search("zanzibar", WorkflowDocumentType.Contact));

            // the re-index dialog deletes the index; the next start builds it from the database
            Assert.True(ccObjectManager.GetIndexManager().DeleteIndex());
            Assert.Empty(ccObjectManager.GetIndexManager().Search("zanzibar", WorkflowDocumentType.wdtDigitalDoc));
            Assert.True(ccObjectManager.GetIndexManager().CreateIndex());

            Assert.Contains(document.ID, ccObjectManager.GetIndexManager().Search("zanzibar", WorkflowDocumentType.wdtDigitalDoc));
        }

        [Fact]
        public void FiledCardIsIndexedWhenTheContactsScreenWasNeverOpened()
        {
            ExportsFixture.Start();
            ccContact card = new ccContact();
            ((ccContactLineItem)card.getLineItem()).Company = "Brightline Robotics";
            card.save();

            Assert.True(ccObjectManager.GetIndexManager().DeleteIndex());
            Assert.True(ccObjectManager.GetIndexManager().CreateIndex());

            Assert.Contains(card.ID, ccObjectManager.GetIndexManager().Search("brightline", WorkflowDocumentType.Contact));
        }

        [Fact]
        public void DocumentExportsToASearchablePdfOfItsPages()
        {
            ccDigitalDoc document = FileScan("HARBOR HOTEL 210.00");
            string pdf = Path.Combine(ExportsFixture.TempFolder("pdf"), "hotel.pdf");

            IQuickScanItem item = QuickScanConverter.ExportDocumentsToQuickScanItem(WorkflowDocumentType.wdtDigitalDoc, new List<acDocument> { document });
            item.PdfSaveLocation = pdf;
            // what Quick Scan does with the item it is sent
            ProcessingServices.Initialize();
            new PdfCreator().CreatePdf(item, true);

            Process pdfinfo = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + pdf + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            string info = pdfinfo.StandardOutput.ReadToEnd();
            pdfinfo.WaitForExit();
            Assert.Matches(@"Pages:\s+1\n", info);
            // searchable: the page's text lies under its image
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            Assert.Contains("HARBOR", text);
        }
    }
}
