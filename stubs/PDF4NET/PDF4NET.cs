// Stand-in for O2S PDF4NET: documents, pages with a canvas to draw images on, and merging of PDF files,
// handing on to PDFsharp. Sizes are in points (1/72 inch), as in PDF4NET.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDF4NET {
    /// <summary>A PDF file could not be read, or its password is wrong ("Invalid password").</summary>
    public class PDFParserException : Exception {
        public PDFParserException(string message, Exception inner) : base(message, inner) {}
    }

    /// <summary>A PDF document: a new one, or one read from a file (with its password when protected).</summary>
    public class PDFDocument : IDisposable {
        private readonly PdfDocument document;

        public PDFDocument() { document = new PdfDocument(); }
        public PDFDocument(string fileName) : this(fileName, null) {}
        public PDFDocument(string fileName, byte[] password) {
            string text = password == null ? null : System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(password);
            try {
                document = text == null ? PdfReader.Open(fileName, PdfDocumentOpenMode.Modify) : PdfReader.Open(fileName, text, PdfDocumentOpenMode.Modify);
            }
            catch (PdfReaderException e) {
                throw new PDFParserException(e.Message.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0 ? "Invalid password." : e.Message, e);
            }
            catch (InvalidOperationException e) {
                throw new PDFParserException(e.Message, e);
            }
        }

        public int PageCount { get { return document.PageCount; } }
        public PDFPage AddPage() { return new PDFPage(document.AddPage()); }

        /// <summary>Writes the document, without any encryption it was read with.</summary>
        public void SaveToFile(string fileName) {
            if (document.SecuritySettings.IsEncrypted) document.SecurityHandler.SetEncryptionToNoneAndResetPasswords();
            document.Save(fileName);
        }
        public void Dispose() { document.Dispose(); }
    }

    public class PDFPage {
        private readonly PdfPage page;
        private Graphics.PDFGraphics canvas;

        internal PDFPage(PdfPage page) { this.page = page; }

        public double Width { get { return page.Width.Point; } set { page.Width = XUnit.FromPoint(value); } }
        public double Height { get { return page.Height.Point; } set { page.Height = XUnit.FromPoint(value); } }
        public Graphics.PDFGraphics Canvas {
            get {
                if (canvas == null) canvas = new Graphics.PDFGraphics(page);
                return canvas;
            }
        }
    }
}

namespace O2S.Components.PDF4NET.Graphics {
    /// <summary>Draws on a page; what is drawn is written with the document.</summary>
    public class PDFGraphics {
        private readonly PdfPage page;

        internal PDFGraphics(PdfPage page) { this.page = page; }

        /// <summary>
        /// Draws an image into the box at (x, y) of size width x height, turned by angle degrees; with an
        /// aspect-ratio mode other than None the image keeps its proportions, centred in the box.
        /// </summary>
        public void DrawImage(System.Drawing.Image image, double x, double y, double width, double height, double angle, Shapes.KeepAspectRatio keepAspectRatio) {
            using (MemoryStream stream = new MemoryStream()) {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                using (XImage ximage = XImage.FromStream(stream))
                using (XGraphics g = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append)) {
                    double w = width, h = height;
                    if (keepAspectRatio != Shapes.KeepAspectRatio.None && image.Width > 0 && image.Height > 0) {
                        double scale = Math.Min(width / image.Width, height / image.Height);
                        w = image.Width * scale;
                        h = image.Height * scale;
                    }
                    if (angle != 0) g.RotateAtTransform(angle, new XPoint(x + width / 2, y + height / 2));
                    g.DrawImage(ximage, x + (width - w) / 2, y + (height - h) / 2, w, h);
                }
            }
        }
    }
}

namespace O2S.Components.PDF4NET.Graphics.Shapes {
    public enum KeepAspectRatio { None, Xmid_YmidMeet, Xmin_YminMeet, Xmax_YmaxMeet }
}

namespace O2S.Components.PDF4NET.PDFFile {
    public class PDFFile {
        /// <summary>Writes one PDF holding the pages of the given files, in their order.</summary>
        public static void MergeFiles(string outputFile, string[] inputFiles) {
            using (PdfDocument output = new PdfDocument()) {
                foreach (string file in inputFiles) {
                    using (PdfDocument input = PdfReader.Open(file, PdfDocumentOpenMode.Import)) {
                        foreach (PdfPage page in input.Pages) output.AddPage(page);
                    }
                }
                output.Save(outputFile);
            }
        }
    }
}
