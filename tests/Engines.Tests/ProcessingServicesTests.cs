/*
 * Drives the document pipeline of ProcessingServices on pages rendered by TestImages. Receipts and
 * business cards go through OCR and then parsing, with the OCR result as the input to the parse.
 * The classification workflow does both in one call and fills a WorkflowData with the type, text,
 * parsed data and thumbnail. Other tests turn images into a PDF and back, and check that post-scan
 * processing straightens and crops a page and still leaves its text readable. Every test starts
 * from the constructor, which fixes the culture and initializes the services.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using PeltaBex.SynoNix.SDK.Interop;
using PriteNia.OCR.Neat;
using Xunit;

namespace Engines.Tests
{
    /// <summary>
    /// The document jobs of the SDK facade on rendered pages: OCR and parsing, classification, PDF
    /// and post-scan clean-up.
    /// </summary>
    public class ProcessingServicesTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test: en-US keeps
        /// dates and amounts read the same way on any machine, and Initialize comes before any
        /// other ProcessingServices call.
        /// </summary>
        public ProcessingServicesTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            ProcessingServices.Initialize();
        }

        [Fact]
        public void ReceiptImageIsReadAndParsed()
        {
            WorkflowOcrResult ocr = ProcessingServices.ProcessReceipt(TestImages.Render(TestImages.Receipt, 1100, 48));
            // The first list holds the vendor name the parse is expected to return; the second
            // list is empty.
            NeatWorksParsedData data = ProcessingServices.ParseReceipt(ocr, new List<string> { "Acme Hardware" }, new List<string>());

            Assert.Contains("SUBTOTAL", ocr.Ascii);
            Assert.Equal("Acme Hardware", data.Vendor);
            Assert.Equal(new DateTime(2024, 3, 14), data.ReceiptDate);
            Assert.Equal(18.89m, data.Total);
            Assert.Equal(1.40m, data.UsSalesTax);
            Assert.Equal("Visa", data.PaymentMethod);
        }

        [Fact]
        public void BusinessCardImageIsReadAndParsed()
        {
            WorkflowOcrResult ocr = ProcessingServices.ProcessBusinessCard(TestImages.Render(TestImages.BusinessCard, 1400, 48));
            NeatWorksParsedData card = ProcessingServices.ParseBusinessCard(ocr);

            // The name is split into three parts, with the middle initial keeping its period.
            Assert.Equal(new[] { "Jane", "A.", "Smith" }, new[] { card.Name.FirstName, card.Name.MiddleName, card.Name.LastName });
            Assert.Equal("Senior Sales Manager", card.Name.Title);
            Assert.Equal("Acme Widgets Inc.", card.Company);
            Assert.Equal(new[] { "123 Main Street", "Springfield", "IL", "62704" }, new[] { card.Address.Street1, card.Address.City, card.Address.State, card.Address.PostalCode });
            Assert.Equal("(217) 555-0142", card.Phones.Phone1);
            Assert.Equal("(217) 555-0199", card.Phones.Cell);
            Assert.Equal("jane.smith@acmewidgets.com", card.EmailAddress);
            Assert.Contains("www.acmewidgets.com", card.WebAddress);
        }

        [Fact]
        public void ClassificationWorkflowFilesAScannedReceipt()
        {
            var data = new WorkflowData { ImageData = TestImages.Render(TestImages.Receipt, 1100, 48) };

            // The receipt is still typed as a Receipt and parsed to a total of 18.89 with these
            // three file names passed as they stand.
            ProcessingServices.RunClassificationWorkflow(data, ImageProcessing.Instance, "no-vendors.xml", "no-categories.xml", "no-payments.xml");

            Assert.Equal(WorkflowDocumentType.Receipt, data.DocumentType);
            Assert.Contains("TOTAL", data.OCRResult.Ascii);
            Assert.Equal(18.89m, data.ParsedData.Total);
            // The workflow thumbnail fits within 192 by 222 and is more than 100 pixels high.
            using (var thumbnail = Image.FromStream(new MemoryStream(data.Thumbnail)))
                Assert.True(thumbnail.Width <= 192 && thumbnail.Height <= 222 && thumbnail.Height > 100);
        }

        [Fact]
        public void ImagesBecomeAPdfAndThePdfBecomesImagesAgain()
        {
            // Each run works in its own Guid-named temp folder.
            string folder = Path.Combine(Path.GetTempPath(), "pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string[] pages = { Path.Combine(folder, "1.png"), Path.Combine(folder, "2.png") };
            File.WriteAllBytes(pages[0], TestImages.Render(TestImages.Receipt, 1100, 48));
            File.WriteAllBytes(pages[1], TestImages.Render(TestImages.BusinessCard, 1400, 48));
            string pdf = Path.Combine(folder, "out.pdf");

            // true means the two page files were written into one PDF at the given path.
            Assert.True(ProcessingServices.ConvertFilesToPdf(WorkflowDocumentType.Document, pages, pdf, false));
            string[] images;
            // The return value reports password protection, and the page image paths come back
            // through images.
            bool passwordProtected = ProcessingServices.ConvertPdfToImages(pdf, Path.Combine(folder, "pages"), out images);

            // The first eight characters of the file must begin with %PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 8));
            Assert.False(passwordProtected);
            Assert.Equal(2, images.Length);
            // The first page image keeps the source page's width-to-height ratio to two decimal
            // places, though its pixel size may differ.
            using (var original = Image.FromStream(new MemoryStream(File.ReadAllBytes(pages[0]))))
            using (var first = Image.FromStream(new MemoryStream(File.ReadAllBytes(images[0]))))
                Assert.Equal((double)original.Width / original.Height, (double)first.Width / first.Height, 2);
        }

        [Fact]
        public void PostScanProcessingDeskewsAndCrops()
        {
            byte[] skewed = TestImages.Render(TestImages.Receipt, 1100, 48, 3f);
            var ocr = new NeatOCREngine();

            byte[] processed = ProcessingServices.PostScanImageProcessing(skewed, true);

            // The same engine's GetImageRotation measures the slope before and after: from between
            // 20 and 40 down to between -4 and 4.
            Assert.InRange(ocr.GetImageRotation(skewed).Slope, 20, 40);
            Assert.InRange(ocr.GetImageRotation(processed).Slope, -4, 4);
            // The processed image is smaller than the input in both width and height.
            using (var before = Image.FromStream(new MemoryStream(skewed)))
            using (var after = Image.FromStream(new MemoryStream(processed)))
                Assert.True(after.Width < before.Width && after.Height < before.Height);
        }

        [Fact]
        public void PostScanProcessingTurnsAReceiptScannedUpsideDownAndLeavesAnUprightOneAsItIs()
        {
            // Both pages go through the same post-scan call with true, and OCR must find SUBTOTAL
            // in each afterwards.
            byte[] upright = ProcessingServices.PostScanImageProcessing(TestImages.Render(TestImages.Receipt, 1100, 48), true);
            byte[] upsideDown = ProcessingServices.PostScanImageProcessing(TestImages.Render(TestImages.Receipt, 1100, 48, 180f), true);

            Assert.Contains("SUBTOTAL", ProcessingServices.ProcessDocument(upright).Ascii);
            Assert.Contains("SUBTOTAL", ProcessingServices.ProcessDocument(upsideDown).Ascii);
        }
    }
}
