/*
 * Draws lines of text as PNG page images for the scanning and recognition tests, plus an empty
 * white page. Render stacks the lines at a fixed left margin with a line pitch taken from the font
 * size. It can rotate the drawing about the page centre to simulate a skewed scan. Both methods
 * return the encoded PNG bytes, so callers can write them to disk or pass them on directly.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Engines.Tests
{
    /// <summary>
    /// Renders the test pages: black text in a large clear font on white paper, at 300 dpi.
    /// </summary>
    internal static class TestImages
    {
        /// <summary>
        /// Ten lines; rendered at size 48 this gives a page 76 × 10 + 160 = 920 pixels tall.
        /// </summary>
        public static readonly string[] Receipt =
        {
            "ACME HARDWARE",
            "123 MAIN ST SPRINGFIELD",
            "03/14/2024  10:32 AM",
            "HAMMER              12.99",
            "NAILS 1LB            4.50",
            "SUBTOTAL            17.49",
            "TAX                  1.40",
            "TOTAL               18.89",
            "VISA                18.89",
            "THANK YOU"
        };

        /// <summary>
        /// Nine lines; rendered at size 48 this gives a page 76 × 9 + 160 = 844 pixels tall.
        /// </summary>
        public static readonly string[] BusinessCard =
        {
            "Jane A. Smith",
            "Senior Sales Manager",
            "Acme Widgets Inc.",
            "123 Main Street",
            "Springfield, IL 62704",
            "Tel: (217) 555-0142",
            "Cell: (217) 555-0199",
            "jane.smith@acmewidgets.com",
            "www.acmewidgets.com"
        };

        /// <summary>
        /// The width is the page width in pixels. The height follows from the line count, and
        /// skewDegrees rotates the text clockwise about the page centre.
        /// </summary>
        public static byte[] Render(string[] lines, int width, float fontSize, float skewDegrees = 0)
        {
            // GraphicsUnit.Pixel makes fontSize a pixel height, so the glyph size does not change
            // with the 300 dpi set below.
            using (var font = new Font("DejaVu Sans Mono", fontSize, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                // The line pitch is 1.6 times the font size, truncated: size 48 gives (int)76.8 =
                // 76 pixels.
                int lineHeight = (int)(fontSize * 1.6f);
                // The extra 160 pixels give an 80-pixel band above the first line and 80 below the
                // last.
                using (var bitmap = new Bitmap(width, lineHeight * lines.Length + 160))
                {
                    bitmap.SetResolution(300, 300);
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        // A new Bitmap starts fully transparent, so the page is filled with white
                        // before drawing.
                        g.Clear(Color.White);
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        // Moving the origin to the centre, rotating, and moving back makes the
                        // rotation pivot on the page centre instead of the top-left corner.
                        g.TranslateTransform(width / 2f, bitmap.Height / 2f);
                        g.RotateTransform(skewDegrees);
                        g.TranslateTransform(-width / 2f, -bitmap.Height / 2f);
                        for (int i = 0; i < lines.Length; i++)
                            g.DrawString(lines[i], font, Brushes.Black, 60, 80 + i * lineHeight);
                    }
                    using (var stream = new MemoryStream())
                    {
                        bitmap.Save(stream, ImageFormat.Png);
                        return stream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Returns an all-white PNG page of the given pixel size, with no text.
        /// </summary>
        public static byte[] Blank(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(Color.White);
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }
}
