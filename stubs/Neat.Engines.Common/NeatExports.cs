// Stand-in for the native Neat engine DLLs (Neat.*.C.dll): the exports every engine DLL has
// (ncFreeMemory, ncGetLastErrorSummary, ncGetLastErrorDetails) and the helpers the stand-ins
// share. NeatInteropWrapper binds the engines' public static methods by their export names.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;

namespace Neat.Engines.Common
{
    /// <summary>
    /// Base of each engine's export class: memory handed to the callers is HGlobal memory, which
    /// ncFreeMemory releases; the last error is kept as UTF-16 text.
    /// </summary>
    public abstract class NeatExports
    {
        private static readonly object m_errorLock = new object();
        private static IntPtr m_errorSummary = IntPtr.Zero;
        private static IntPtr m_errorDetails = IntPtr.Zero;
        private static long m_lastHandle;

        #region Exports

        public static void ncFreeMemory(IntPtr memToFree)
        {
            if (memToFree != IntPtr.Zero)
                Marshal.FreeHGlobal(memToFree);
        }

        public static IntPtr ncGetLastErrorSummary()
        {
            return m_errorSummary;
        }

        public static IntPtr ncGetLastErrorDetails()
        {
            return m_errorDetails;
        }

        #endregion

        #region Helpers for the engines

        /// <summary>
        /// Records the error text the caller reads after a failed call, and returns the code.
        /// </summary>
        protected static NeatInteropWrapper.NeatInteropError Fail(NeatInteropWrapper.NeatInteropError error, string summary, string details)
        {
            lock (m_errorLock)
            {
                if (m_errorSummary != IntPtr.Zero) Marshal.FreeHGlobal(m_errorSummary);
                if (m_errorDetails != IntPtr.Zero) Marshal.FreeHGlobal(m_errorDetails);
                m_errorSummary = Marshal.StringToHGlobalUni(summary);
                m_errorDetails = Marshal.StringToHGlobalUni(details ?? summary);
            }
            return error;
        }

        /// <summary>
        /// Runs an export body, turning a managed exception into the engine's error code.
        /// </summary>
        protected static NeatInteropWrapper.NeatInteropError Guard(Func<NeatInteropWrapper.NeatInteropError> body)
        {
            try
            {
                return body();
            }
            catch (FileNotFoundException ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.FileNotFound, ex.Message, ex.FileName);
            }
            catch (ArgumentException ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidData, ex.Message, ex.ToString());
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// A new handle for an engine object.
        /// </summary>
        protected static IntPtr NewHandle()
        {
            return new IntPtr(System.Threading.Interlocked.Increment(ref m_lastHandle));
        }

        /// <summary>
        /// Copies bytes into memory the caller frees with ncFreeMemory.
        /// </summary>
        protected static void ToNative(byte[] data, out IntPtr buffer, out int length)
        {
            length = data.Length;
            buffer = Marshal.AllocHGlobal(Math.Max(1, length));
            Marshal.Copy(data, 0, buffer, length);
        }

        protected static IntPtr ToNative(string text)
        {
            return Marshal.StringToHGlobalUni(text ?? string.Empty);
        }

        protected static IntPtr ToNative(int[] values)
        {
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(1, values.Length) * sizeof(int));
            Marshal.Copy(values, 0, buffer, values.Length);
            return buffer;
        }

        protected static byte[] Slice(byte[] data, int length)
        {
            if (data == null)
                throw new ArgumentException("No image data.");
            if (length >= data.Length)
                return data;
            byte[] part = new byte[length];
            Buffer.BlockCopy(data, 0, part, 0, length);
            return part;
        }

        #endregion

        #region Image helpers

        protected static Bitmap Decode(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (var image = Image.FromStream(stream))
            {
                var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                // Some encoders store no resolution; such an image counts as 96 dpi.
                bitmap.SetResolution(image.HorizontalResolution > 0 ? image.HorizontalResolution : 96, image.VerticalResolution > 0 ? image.VerticalResolution : 96);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                return bitmap;
            }
        }

        protected static NeatImageFormat FormatOf(byte[] data)
        {
            if (data.Length >= 4)
            {
                if (data[0] == 0xFF && data[1] == 0xD8) return NeatImageFormat.Jpeg;
                if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') return NeatImageFormat.Png;
                if (data[0] == 'B' && data[1] == 'M') return NeatImageFormat.Bitmap;
                if (data[0] == 'G' && data[1] == 'I' && data[2] == 'F') return NeatImageFormat.Gif;
                if ((data[0] == 'I' && data[1] == 'I' && data[2] == 42) || (data[0] == 'M' && data[1] == 'M' && data[3] == 42)) return NeatImageFormat.Tiff;
            }
            return NeatImageFormat.Unknown;
        }

        /// <summary>
        /// Encodes a bitmap; JPEG at the given quality, an unknown format as PNG.
        /// </summary>
        protected static byte[] Encode(Image image, NeatImageFormat format, int jpegQuality)
        {
            using (var stream = new MemoryStream())
            {
                switch (format)
                {
                    case NeatImageFormat.Jpeg:
                        var encoder = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                        var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, jpegQuality)));
                        image.Save(stream, encoder, parameters);
                        break;
                    case NeatImageFormat.Bitmap: image.Save(stream, ImageFormat.Bmp); break;
                    case NeatImageFormat.Tiff: image.Save(stream, ImageFormat.Tiff); break;
                    case NeatImageFormat.Gif: image.Save(stream, ImageFormat.Gif); break;
                    default: image.Save(stream, ImageFormat.Png); break;
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Encodes a bitmap in the format of the image it came from.
        /// </summary>
        protected static byte[] EncodeLike(Image image, byte[] original)
        {
            NeatImageFormat format = FormatOf(original);
            return Encode(image, format == NeatImageFormat.Gif ? NeatImageFormat.Png : format, 90);
        }

        /// <summary>
        /// The luminance (0-255) of every pixel, row by row.
        /// </summary>
        protected static byte[] Luminance(Bitmap bitmap)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] raw = new byte[data.Stride * bitmap.Height];
                Marshal.Copy(data.Scan0, raw, 0, raw.Length);
                byte[] luminance = new byte[bitmap.Width * bitmap.Height];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    int row = y * data.Stride;
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        int i = row + x * 3;
                        luminance[y * bitmap.Width + x] = (byte)((raw[i] * 29 + raw[i + 1] * 150 + raw[i + 2] * 77) >> 8);
                    }
                }
                return luminance;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Otsu's threshold of a luminance histogram.
        /// </summary>
        protected static int OtsuThreshold(byte[] luminance)
        {
            int[] histogram = new int[256];
            foreach (byte l in luminance) histogram[l]++;
            long total = luminance.Length, sum = 0;
            for (int i = 0; i < 256; i++) sum += (long)i * histogram[i];
            long sumBackground = 0, weightBackground = 0;
            double best = -1;
            int threshold = 128;
            for (int t = 0; t < 256; t++)
            {
                weightBackground += histogram[t];
                if (weightBackground == 0) continue;
                long weightForeground = total - weightBackground;
                if (weightForeground == 0) break;
                sumBackground += (long)t * histogram[t];
                double meanBackground = (double)sumBackground / weightBackground;
                double meanForeground = (double)(sum - sumBackground) / weightForeground;
                double between = (double)weightBackground * weightForeground * (meanBackground - meanForeground) * (meanBackground - meanForeground);
                if (between > best)
                {
                    best = between;
                    threshold = t;
                }
            }
            return threshold;
        }

        /// <summary>
        /// The image turned by an angle in degrees, clockwise for positive angles, on a white
        /// canvas large enough for all of it.
        /// </summary>
        protected static Bitmap RotateBy(Bitmap source, double degrees)
        {
            double normalized = ((degrees % 360) + 360) % 360;
            if (Math.Abs(normalized % 90) < 0.0001)
            {
                Bitmap copy = (Bitmap)source.Clone();
                switch ((int)Math.Round(normalized / 90) % 4)
                {
                    case 1: copy.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                    case 2: copy.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                    case 3: copy.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                }
                return copy;
            }
            double radians = degrees * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
            int width = (int)Math.Ceiling(source.Width * cos + source.Height * sin);
            int height = (int)Math.Ceiling(source.Width * sin + source.Height * cos);
            var result = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                g.TranslateTransform(width / 2f, height / 2f);
                g.RotateTransform((float)degrees);
                g.DrawImage(source, -source.Width / 2f, -source.Height / 2f, source.Width, source.Height);
            }
            return result;
        }

        #endregion

        #region Text layout

        /// <summary>
        /// A recognised piece of text with its box: a word, or a single character.
        /// </summary>
        protected class TextBox
        {
            public TextBox(string text, Rectangle bounds)
            {
                Text = text;
                Bounds = bounds;
            }

            public string Text;
            public Rectangle Bounds;
        }

        /// <summary>
        /// Groups boxes into lines (boxes whose vertical middles fall inside each other's height),
        /// orders the lines top to bottom and each line left to right. A gap wider than the given
        /// share of the line's mean character width is written as a space, a wide gap as two.
        /// </summary>
        protected static List<List<TextBox>> BuildLines(IEnumerable<TextBox> boxes)
        {
            var lines = new List<List<TextBox>>();
            var sorted = new List<TextBox>(boxes);
            sorted.Sort((a, b) => a.Bounds.Top != b.Bounds.Top ? a.Bounds.Top.CompareTo(b.Bounds.Top) : a.Bounds.Left.CompareTo(b.Bounds.Left));
            foreach (TextBox box in sorted)
            {
                int middle = box.Bounds.Top + box.Bounds.Height / 2;
                List<TextBox> line = lines.Find(l =>
                {
                    TextBox first = l[0];
                    int firstMiddle = first.Bounds.Top + first.Bounds.Height / 2;
                    return (middle >= first.Bounds.Top && middle <= first.Bounds.Bottom) || (firstMiddle >= box.Bounds.Top && firstMiddle <= box.Bounds.Bottom);
                });
                if (line == null)
                {
                    line = new List<TextBox>();
                    lines.Add(line);
                }
                line.Add(box);
            }
            foreach (var line in lines)
                line.Sort((a, b) => a.Bounds.Left.CompareTo(b.Bounds.Left));
            lines.Sort((a, b) => a[0].Bounds.Top.CompareTo(b[0].Bounds.Top));
            return lines;
        }

        protected static string LineText(List<TextBox> line, double spaceShare)
        {
            int chars = 0, width = 0;
            foreach (TextBox box in line)
            {
                chars += Math.Max(1, box.Text.Length);
                width += box.Bounds.Width;
            }
            double charWidth = Math.Max(1.0, (double)width / Math.Max(1, chars));
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < line.Count; i++)
            {
                if (i > 0)
                {
                    int gap = line[i].Bounds.Left - line[i - 1].Bounds.Right;
                    if (gap > charWidth * 3)
                        text.Append("  ");
                    else if (gap > charWidth * spaceShare)
                        text.Append(' ');
                }
                text.Append(line[i].Text);
            }
            return text.ToString();
        }

        #endregion
    }
}
