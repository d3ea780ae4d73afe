/*
 * Exercises PDF creation and the PDF and image import flows on temporary PNG pages and PDFs. Each
 * test instance gets its own folder: the constructor creates it and initializes the processing
 * services, and Dispose deletes it with its contents. The import calls open file, password and
 * message dialogs, which are answered by handlers registered for the span of their using blocks.
 * PdfSharp reopens the results to count pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiraTro.Components.Export;
using MiraTro.Components.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// The library's PDF export and PDF/image import, with the user's answers given in the file
    /// dialog, the password dialog and the message boxes.
    /// </summary>
    public class PdfImportExportTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives every test instance a separate folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "pdfimport-" + Guid.NewGuid().ToString("N"));

        public PdfImportExportTests()
        {
            Directory.CreateDirectory(_folder);
            ProcessingServices.Initialize();
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string PagePng(string name, Color color)
        {
            string file = Path.Combine(_folder, name);
            File.WriteAllBytes(file, ImageViewerTests.Page(850, 1100, color));
            return file;
        }

        private string WritePdf(string name, params string[] pages)
        {
            string pdf = Path.Combine(_folder, name);
            new PdfCreator().CreatePdf(pages, WorkflowDocumentType.Document, pdf, false);
            return pdf;
        }

        /// <summary>
        /// Opens the file for import, passing the password only when one is given, and returns its
        /// page count.
        /// </summary>
        private static int PageCount(string pdf, string password = null)
        {
            using (var document = password == null ? PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import)
                                                   : PdfSharp.Pdf.IO.PdfReader.Open(pdf, password, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                return document.PageCount;
        }

        [Fact]
        public void PdfCreatorWritesOnePdfOfThePageImages()
        {
            string pdf = WritePdf("out.pdf", PagePng("a.png", Color.Red), PagePng("b.png", Color.Green), PagePng("c.png", Color.Blue));
            Assert.Equal(3, PageCount(pdf));
            Assert.True(PdfImportUtilities.FileIsAPdf(pdf));
        }

        [Fact]
        public void PdfImportAsksThePasswordOfAProtectedPdfAndGivesUnprotectedCopiesThatBecomePageImages()
        {
            string plain = WritePdf("plain.pdf", PagePng("a.png", Color.Red));
            string secret = WritePdf("secret.pdf", PagePng("b.png", Color.Green), PagePng("c.png", Color.Blue));
            // Reopening the two-page file in modify mode and saving it with a user password makes
            // it a protected PDF.
            using (var document = PdfSharp.Pdf.IO.PdfReader.Open(secret, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                document.SecuritySettings.UserPassword = "open sesame";
                document.Save(secret);
            }

            // The answers are entered in order. The wrong one makes the dialog show a message box,
            // whose text is captured and which is then closed; the second answer is accepted.
            var answers = new List<string> { "wrong", "open sesame" };
            string refusal = null;
            List<PdfFileInfo> imported;
            using (Dialogs.Answer(Dialogs.IsFileDialog, f => Dialogs.ChooseFiles(f, plain, secret)))
            using (Dialogs.Answer(f => f is PdfImportPassword, f =>
                   {
                       // a wrong password first: the dialog says so and stays open for the right one
                       foreach (string answer in answers)
                       {
                           ((TextBox)f.Controls["txtPassword"]).Text = answer;
                           ((Button)f.Controls["btnOK"]).PerformClick();
                       }
                   }))
            using (Dialogs.Answer(Dialogs.IsMessageBox, f => { refusal = Dialogs.MessageText(f); f.Close(); }))
            {
                imported = PdfImportUtilities.GetPdfFileLocationsFromUser();
            }

            Assert.Equal("The password is not correct. Please try again.", refusal);
            Assert.Equal(2, imported.Count);
            // Each returned copy has no password and opens without one, which yields the 1-page
            // and 2-page counts.
            Assert.All(imported, i => Assert.Null(i.Password));
            Assert.Equal(1, PageCount(imported[0].Filename));
            Assert.Equal(2, PageCount(imported[1].Filename));

            string[] images;
            // The call is expected to return false and to write two images, one per page of the
            // second file.
            Assert.False(ProcessingServices.ConvertPdfToImages(imported[1].Filename, _folder, out images));
            Assert.Equal(2, images.Length);
            // Point (150,150) lies inside the green rectangle that Page draws, so the pixel must
            // be green within the comparer's tolerance.
            Assert.Equal(Color.Green.ToArgb(), ((Bitmap)Image.FromFile(images[0])).GetPixel(150, 150).ToArgb(), new ColorCloseEnough());
            imported.ForEach(i => File.Delete(i.Filename));
        }

        [Fact]
        public void ImageImportCopiesTheImagesAndReportsAFileThatIsNoImage()
        {
            string page = PagePng("page.png", Color.Red);
            string broken = Path.Combine(_folder, "broken.png");
            File.WriteAllText(broken, "not an image");

            string report = null;
            List<FileInfo> imported;
            // The file dialog picks a real PNG and a text file named like a PNG; the report must
            // end with that text file's path.
            using (Dialogs.Answer(Dialogs.IsFileDialog, f => Dialogs.ChooseFiles(f, page, broken)))
            using (Dialogs.Answer(Dialogs.IsMessageBox, f => { report = Dialogs.MessageText(f); f.Close(); }))
            {
                imported = ImageImportUtilities.GetImageFileLocationsFromUser(ImageProcessing.Instance);
            }

            Assert.StartsWith("Unable to import file - not a valid Image file.", report);
            Assert.EndsWith(broken, report);
            // Only the valid page is imported, as a byte-for-byte copy of the source.
            FileInfo copy = Assert.Single(imported);
            Assert.Equal(File.ReadAllBytes(page), File.ReadAllBytes(copy.FullName));
            copy.Delete();
        }

        /// <summary>
        /// Counts two ARGB values as equal when red, green and blue each differ by less than 40;
        /// for example, 0,128,0 and 10,120,5 match.
        /// </summary>
        private class ColorCloseEnough : IEqualityComparer<int>
        {
            public bool Equals(int x, int y)
            {
                Color a = Color.FromArgb(x), b = Color.FromArgb(y);
                return Math.Abs(a.R - b.R) < 40 && Math.Abs(a.G - b.G) < 40 && Math.Abs(a.B - b.B) < 40;
            }

            /// <summary>
            /// A constant hash stays consistent with Equals, since colors counted as equal can have
            /// different values.
            /// </summary>
            public int GetHashCode(int obj) => 0;
        }
    }
}
