// Stand-in for the native Neat.DocumentConverter.C.dll: images are written to PDF with NuGet
// PDFsharp (one page per image, sized by the image's resolution), and PDF pages are turned into
// JPEG images with Debian's poppler-utils (pdftoppm). A PDF with text under the image
// (PDF_IMAGE_ON_TEXT) takes each page from tesseract-ocr's PDF output. The other output formats (Word, Excel,
// PowerPoint, HTML, XPS, text) are not offered by this stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PriteNia.Common;
using PriteNia.DocumentConverter;
using PriteNia.Imaging;
using Neat.Engines.Common;

namespace Neat.DocumentConverter.C
{
    public class DocumentConverterExports : NeatExports
    {
        private const int DefaultResolution = 200;

        public static NeatInteropWrapper.NeatInteropError ncCreateDocumentConverter(ref IntPtr docConverter)
        {
            docConverter = NewHandle();
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncDisposeDocumentConverter(IntPtr docConverter)
        {
        }

        /// <summary>
        /// No page limit: 0.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncConverterGetPageLimit(IntPtr pObject, out UInt32 page_limit)
        {
            page_limit = 0;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        internal static NeatInteropWrapper.NeatInteropError ncProcessConversion(IntPtr pObject, string[] input_files, UInt32 file_count, NeatDocumentType doc_type,
            string output_file, NCConverterOutputFormat output_format, bool img_processing, bool auto_rotation, StatusCallbackDelegate callback)
        {
            if (output_format != NCConverterOutputFormat.PDF_IMAGE && output_format != NCConverterOutputFormat.PDF_IMAGE_ON_TEXT)
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "Only PDF output is available.", output_format.ToString());

            return Guard(() =>
            {
                using (var document = new PdfDocument())
                {
                    for (int i = 0; i < file_count; i++)
                    {
                        byte[] data = File.ReadAllBytes(input_files[i]);
                        // PDFsharp takes JPEG and PNG; other formats are re-encoded as PNG.
                        NeatImageFormat format = FormatOf(data);
                        float dpiX, dpiY;
                        using (Bitmap bitmap = Decode(data))
                        {
                            dpiX = bitmap.HorizontalResolution > 1 ? bitmap.HorizontalResolution : DefaultResolution;
                            dpiY = bitmap.VerticalResolution > 1 ? bitmap.VerticalResolution : DefaultResolution;
                            if (format != NeatImageFormat.Jpeg && format != NeatImageFormat.Png)
                                data = Encode(bitmap, NeatImageFormat.Png, 90);
                        }

                        if (output_format == NCConverterOutputFormat.PDF_IMAGE_ON_TEXT)
                        {
                            AddSearchablePage(document, data, dpiX);
                        }
                        else
                        {
                            using (var stream = new MemoryStream(data))
                            using (XImage image = XImage.FromStream(stream))
                            {
                                PdfPage page = document.AddPage();
                                page.Width = XUnit.FromPoint(image.PixelWidth * 72.0 / dpiX);
                                page.Height = XUnit.FromPoint(image.PixelHeight * 72.0 / dpiY);
                                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                                    graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                            }
                        }
                        if (callback != null)
                            callback(i + 1, (int)file_count, 0);
                    }
                    document.Save(output_file);
                }
                return NeatInteropWrapper.NeatInteropError.None;
            });
        }

        /// <summary>
        /// tesseract writes the image with its recognized text, invisible, under it.
        /// </summary>
        private static void AddSearchablePage(PdfDocument document, byte[] image, float dpi)
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, image);
                var info = new ProcessStartInfo("tesseract")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Arguments = "\"" + file + "\" \"" + file + "\" --dpi " + (int)dpi + " pdf"
                };
                using (Process process = Process.Start(info))
                {
                    process.OutputDataReceived += (sender, e) => { };
                    process.BeginOutputReadLine();
                    string errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new IOException("tesseract could not write the page: " + errors);
                }
                using (PdfDocument page = PdfSharp.Pdf.IO.PdfReader.Open(file + ".pdf", PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    document.AddPage(page.Pages[0]);
            }
            finally
            {
                File.Delete(file);
                File.Delete(file + ".pdf");
            }
        }

        /// <summary>
        /// Writes each page as a JPEG into the output folder and returns a native array of the
        /// page file names (UTF-16 strings the caller frees one by one, then the array).
        /// </summary>
        internal static NeatInteropWrapper.NeatInteropError ncConvertPDFToImage(IntPtr pObject, string input_pdf_file, string outImgFilePath,
            out IntPtr handle, out Int32 num, out bool PasswordProtected, StatusCallbackDelegate callback)
        {
            handle = IntPtr.Zero;
            num = 0;
            PasswordProtected = false;
            if (!File.Exists(input_pdf_file))
                return Fail(NeatInteropWrapper.NeatInteropError.FileNotFound, "The PDF file was not found.", input_pdf_file);

            try
            {
                string folder = string.IsNullOrEmpty(outImgFilePath) ? Path.GetDirectoryName(input_pdf_file) : outImgFilePath;
                // pdftoppm sees the path as it is: Windows separators become the real ones here.
                folder = folder.Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(folder);
                string prefix = Path.GetFileNameWithoutExtension(input_pdf_file) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);

                var info = new ProcessStartInfo("pdftoppm")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                    Arguments = "-r " + DefaultResolution + " -jpeg \"" + input_pdf_file + "\" \"" + Path.Combine(folder, prefix) + "\""
                };
                string errors;
                int exitCode;
                using (Process process = Process.Start(info))
                {
                    process.OutputDataReceived += (sender, e) => { };
                    process.BeginOutputReadLine();
                    errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                }
                if (Regex.IsMatch(errors, "password", RegexOptions.IgnoreCase))
                {
                    PasswordProtected = true;
                    handle = Marshal.AllocHGlobal(IntPtr.Size);
                    return NeatInteropWrapper.NeatInteropError.None;
                }
                if (exitCode != 0)
                    return Fail(NeatInteropWrapper.NeatInteropError.InvalidData, "The PDF could not be read.", errors);

                var pages = new List<string>(Directory.GetFiles(folder, prefix + "-*.jpg"));
                pages.Sort(StringComparer.Ordinal);
                handle = Marshal.AllocHGlobal(Math.Max(1, pages.Count) * IntPtr.Size);
                for (int i = 0; i < pages.Count; i++)
                {
                    Marshal.WriteIntPtr(handle, i * IntPtr.Size, ToNative(pages[i]));
                    if (callback != null)
                        callback(i + 1, pages.Count, 0);
                }
                num = pages.Count;
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "PDF conversion failed: " + ex.Message, ex.ToString());
            }
        }
    }
}
