/*
 * Checks the PDF4NET library directly. It writes single-page PDFs holding a solid image, merges
 * two of them, and refuses a PdfSharp-protected file until it gets the right password. Temporary
 * files and folders are removed in finally blocks.
 */
using System.Drawing;
using System.IO;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics.Shapes;
using Xunit;

namespace UI.Tests {
    public class PdfTests {
        /// <summary>
        /// The page takes the bitmap's 170 by 220 size, so the image fills the whole page and the
        /// aspect setting has nothing to adjust.
        /// </summary>
        private static string WriteImagePdf(string dir, string name, Color color) {
            string file = Path.Combine(dir, name);
            using (Bitmap image = new Bitmap(170, 220))
            using (PDFDocument document = new PDFDocument()) {
                using (Graphics g = Graphics.FromImage(image)) g.Clear(color);
                PDFPage page = document.AddPage();
                page.Width = image.Width;
                page.Height = image.Height;
                page.Canvas.DrawImage(image, 0, 0, page.Width, page.Height, 0, KeepAspectRatio.Xmid_YmidMeet);
                document.SaveToFile(file);
            }
            return file;
        }

        [Fact]
        public void WritesAPdfWithAnImageAndMergesTwoFiles() {
            string dir = Path.Combine(Path.GetTempPath(), "pdf4net-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try {
                string first = WriteImagePdf(dir, "a.pdf", Color.Red);
                string second = WriteImagePdf(dir, "b.pdf", Color.Blue);
                // Reading the file as text is enough to check the header and to find an /Image
                // entry, which shows the bitmap was embedded.
                Assert.StartsWith("%PDF-1.", File.ReadAllText(first).Substring(0, 8));
                Assert.Contains("/Image", File.ReadAllText(first));

                string merged = Path.Combine(dir, "merged.pdf");
                O2S.Components.PDF4NET.PDFFile.PDFFile.MergeFiles(merged, new[] { first, second });
                using (PDFDocument document = new PDFDocument(merged)) {
                    Assert.Equal(2, document.PageCount);
                }
            }
            finally {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ProtectedPdfNeedsItsPassword() {
            string file = Path.GetTempFileName();
            try {
                using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument()) {
                    document.AddPage();
                    document.SecuritySettings.UserPassword = "secret";
                    document.Save(file);
                }
                // Without a password the file is refused, with a message mentioning an invalid
                // password. A wrong password fails the same way, and the right one opens the
                // single page.
                PDFParserException refused = Assert.Throws<PDFParserException>(() => new PDFDocument(file));
                Assert.Contains("invalid password", refused.Message.ToLowerInvariant());
                Assert.Throws<PDFParserException>(() => new PDFDocument(file, System.Text.Encoding.ASCII.GetBytes("wrong")));
                using (PDFDocument document = new PDFDocument(file, System.Text.Encoding.ASCII.GetBytes("secret"))) {
                    Assert.Equal(1, document.PageCount);
                }
            }
            finally {
                File.Delete(file);
            }
        }
    }
}
