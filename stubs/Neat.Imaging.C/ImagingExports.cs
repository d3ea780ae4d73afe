// Stand-in for the native Neat.Imaging.C.dll, on System.Drawing: crop (to the content, or to a
// region), rotate, zoom, resize, binarize, background enhancement, format conversion, JPEG
// compression, blank-page detection and multi-page TIFF files. Results keep the input's format
// unless a format is asked for.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using PriteNia.Common;
using PriteNia.Imaging;
using Neat.Engines.Common;

namespace Neat.Imaging.C
{
    public class ImagingExports : NeatExports
    {
        private delegate Bitmap Operation(Bitmap source);

        #region Facade object

        public static IntPtr ncCreateNCImageFacadeObj()
        {
            return NewHandle();
        }

        public static void ncDisposeNCImageFacadeObj(out IntPtr pObject)
        {
            pObject = IntPtr.Zero;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Crops to the content: everything that differs clearly from the colour of the page's
        /// border, with a small margin.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncCropImageAuto(IntPtr pObject, byte[] pInImg, int nInImgLen, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source =>
            {
                Rectangle content = ContentBounds(source);
                return content.IsEmpty ? (Bitmap)source.Clone() : source.Clone(content, PixelFormat.Format24bppRgb);
            });
        }

        public static NeatInteropWrapper.NeatInteropError ncCropImageManual(IntPtr pObject, byte[] pInImg, int nInImgLen, int left, int top, int right, int bottom, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source =>
            {
                Rectangle region = Rectangle.Intersect(Rectangle.FromLTRB(left, top, right, bottom), new Rectangle(Point.Empty, source.Size));
                if (region.Width <= 0 || region.Height <= 0)
                    throw new ArgumentException("The crop region lies outside the image.");
                return source.Clone(region, PixelFormat.Format24bppRgb);
            });
        }

        public static NeatInteropWrapper.NeatInteropError ncRotateAngle(IntPtr pObject, byte[] inImg, int nInImg, double inRotationAngle, out IntPtr rotatedImg, out int nRotatedImg)
        {
            return Apply(inImg, nInImg, out rotatedImg, out nRotatedImg, source => RotateBy(source, inRotationAngle));
        }

        /// <summary>
        /// Turns the page upright (Right, Down and Left are clockwise turns of 90, 180 and 270
        /// degrees; the flipped states mirror first) and removes the skew, given in tenths of a
        /// degree.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncRotateSlope(IntPtr pObject, byte[] inImg, int nInImg, ImageRotation rotation, int slope, out IntPtr rotatedImg, out int nRotatedImg)
        {
            return Apply(inImg, nInImg, out rotatedImg, out nRotatedImg, source =>
            {
                Bitmap turned = (Bitmap)source.Clone();
                if ((int)rotation >= (int)ImageRotation.Flipped)
                    turned.RotateFlip(RotateFlipType.RotateNoneFlipX);
                int quarter = (int)rotation & 0x7F;
                double degrees = quarter == (int)ImageRotation.Right ? 90 : quarter == (int)ImageRotation.Down ? 180 : quarter == (int)ImageRotation.Left ? 270 : 0;
                using (Bitmap upright = RotateBy(turned, degrees))
                {
                    turned.Dispose();
                    return slope == 0 ? (Bitmap)upright.Clone() : RotateBy(upright, -slope / 10.0);
                }
            });
        }

        public static NeatInteropWrapper.NeatInteropError ncZoom(IntPtr pObject, byte[] pInImg, int nInImgLen, double zoomFactor, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source =>
                Scale(source, Math.Max(1, (int)Math.Round(source.Width * zoomFactor)), Math.Max(1, (int)Math.Round(source.Height * zoomFactor))));
        }

        /// <summary>
        /// Scales the image to fit the width and height, keeping its proportions.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncResizeAspectRatioFixed(IntPtr pObject, byte[] pInImg, int nInImgLen, int inNewWidth, int inNewHeight, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source =>
            {
                if (inNewWidth <= 0 || inNewHeight <= 0)
                    throw new ArgumentException("The new size must be positive.");
                double factor = Math.Min((double)inNewWidth / source.Width, (double)inNewHeight / source.Height);
                return Scale(source, Math.Max(1, (int)Math.Round(source.Width * factor)), Math.Max(1, (int)Math.Round(source.Height * factor)));
            });
        }

        public static NeatInteropWrapper.NeatInteropError ncAdaptiveBinarize(IntPtr pObject, byte[] pInImg, int nInImgLen, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source => Threshold(source, -1));
        }

        /// <summary>
        /// Black and white at the given threshold, in percent of full brightness; 0 or less picks
        /// the threshold from the image.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncManualBinarize(IntPtr pObject, byte[] pInImg, int nInImgLen, int inContrastPercentage, out IntPtr pCropImg, out int ncropLen)
        {
            return Apply(pInImg, nInImgLen, out pCropImg, out ncropLen, source => Threshold(source, inContrastPercentage <= 0 ? -1 : Math.Min(255, inContrastPercentage * 255 / 100)));
        }

        /// <summary>
        /// Stretches the brightness so the paper turns white and the ink dark.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncEnhanceBackground(IntPtr pObject, byte[] pInImg, int nInImgLen, out IntPtr pContrastAdjustImg, out int ncontrastadjustLen)
        {
            return Apply(pInImg, nInImgLen, out pContrastAdjustImg, out ncontrastadjustLen, source =>
            {
                byte[] luminance = Luminance(source);
                int[] histogram = new int[256];
                foreach (byte l in luminance) histogram[l]++;
                int low = Percentile(histogram, luminance.Length, 0.02), high = Percentile(histogram, luminance.Length, 0.90);
                if (high - low < 16)
                    return (Bitmap)source.Clone();
                float gain = 255f / (high - low), offset = -low * gain / 255f;
                var matrix = new ColorMatrix(new[]
                {
                    new[] { gain, 0, 0, 0, 0f }, new[] { 0, gain, 0, 0, 0f }, new[] { 0, 0, gain, 0, 0f },
                    new[] { 0, 0, 0, 1f, 0 }, new[] { offset, offset, offset, 0, 1f }
                });
                var result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
                result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                using (var g = Graphics.FromImage(result))
                using (var attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(source, new Rectangle(Point.Empty, source.Size), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
                }
                return result;
            });
        }

        public static NeatInteropWrapper.NeatInteropError ncConvertImageBufferFormat(IntPtr pObject, byte[] pInImg, int nInImgLen, NeatImageFormat outImgFormat, out IntPtr pCropImg, out int ncropLen)
        {
            return Encoded(pInImg, nInImgLen, out pCropImg, out ncropLen, source => Encode(source, outImgFormat, 90));
        }

        public static NeatInteropWrapper.NeatInteropError ncCompressImage(IntPtr pObject, byte[] pInImg, int nInImgLen, int outCompressedImgBufferQuality, out IntPtr pCropImg, out int ncropLen)
        {
            return Encoded(pInImg, nInImgLen, out pCropImg, out ncropLen, source => Encode(source, NeatImageFormat.Jpeg, outCompressedImgBufferQuality));
        }

        /// <summary>
        /// A page is blank when almost none of it (under 0.2%) is markedly darker than the paper.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncDetectBlankPage(IntPtr pObject, byte[] pInImg, int nInImgLen, out bool bIsBlankPage)
        {
            bIsBlankPage = false;
            try
            {
                using (Bitmap source = Decode(Slice(pInImg, nInImgLen)))
                {
                    byte[] luminance = Luminance(source);
                    int[] histogram = new int[256];
                    foreach (byte l in luminance) histogram[l]++;
                    int paper = Percentile(histogram, luminance.Length, 0.5);
                    int ink = 0;
                    foreach (byte l in luminance)
                        if (l < paper - 80) ink++;
                    bIsBlankPage = ink < luminance.Length * 0.002;
                }
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidData, "Not an image: " + ex.Message, ex.ToString());
            }
        }

        #endregion

        #region Information

        public static NeatInteropWrapper.NeatInteropError ncGetImageFormatFromBuffer(IntPtr pObject, byte[] pInImg, int nInImgLen, out NeatImageFormat outImgFormat)
        {
            outImgFormat = pInImg == null ? NeatImageFormat.Unknown : FormatOf(Slice(pInImg, nInImgLen));
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncValidateImageFormat(IntPtr pObject, string inImgFileName, out bool bValid, out NeatImageFormat outImgFormat)
        {
            outImgFormat = File.Exists(inImgFileName) ? FormatOf(File.ReadAllBytes(inImgFileName)) : NeatImageFormat.Unknown;
            bValid = outImgFormat != NeatImageFormat.Unknown;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncGetImageInformation(IntPtr pObject, byte[] inImg, int inImgLength, out int outWidth, out int outHeight, out int outHRes, out int outVRes, out int outBitDepth)
        {
            outWidth = outHeight = outHRes = outVRes = outBitDepth = 0;
            try
            {
                using (var stream = new MemoryStream(Slice(inImg, inImgLength)))
                using (var image = Image.FromStream(stream))
                {
                    outWidth = image.Width;
                    outHeight = image.Height;
                    outHRes = (int)Math.Round(image.HorizontalResolution);
                    outVRes = (int)Math.Round(image.VerticalResolution);
                    outBitDepth = Image.GetPixelFormatSize(image.PixelFormat);
                }
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidData, "Not an image: " + ex.Message, ex.ToString());
            }
        }

        public static NeatInteropWrapper.NeatInteropError ncDetectCompressionFactor(IntPtr pObject, string inImgFileName, out int outCompressionFactor)
        {
            outCompressionFactor = File.Exists(inImgFileName) ? JpegQuality(File.ReadAllBytes(inImgFileName)) : 0;
            return File.Exists(inImgFileName) ? NeatInteropWrapper.NeatInteropError.None : Fail(NeatInteropWrapper.NeatInteropError.FileNotFound, "File not found.", inImgFileName);
        }

        public static NeatInteropWrapper.NeatInteropError ncDetectCompressionFactorBuffer(IntPtr pObject, byte[] inImg, int inImgLength, out int outCompressionFactor)
        {
            outCompressionFactor = JpegQuality(Slice(inImg, inImgLength));
            return NeatInteropWrapper.NeatInteropError.None;
        }

        #endregion

        #region Files

        public static NeatInteropWrapper.NeatInteropError ncLoadImageBufferFromFile(IntPtr pObject, string inImgFileName, out IntPtr pInImg, out int nInImgLen)
        {
            pInImg = IntPtr.Zero;
            nInImgLen = 0;
            if (!File.Exists(inImgFileName))
                return Fail(NeatInteropWrapper.NeatInteropError.FileNotFound, "File not found.", inImgFileName);
            ToNative(File.ReadAllBytes(inImgFileName), out pInImg, out nInImgLen);
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncSaveImageBufferToFile(IntPtr pObject, byte[] pInImg, int nInImgLen, NeatImageFormat outImgFormat, string outImgFileName)
        {
            try
            {
                using (Bitmap source = Decode(Slice(pInImg, nInImgLen)))
                    File.WriteAllBytes(outImgFileName, Encode(source, outImgFormat, 90));
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "Unable to save the image: " + ex.Message, ex.ToString());
            }
        }

        public static int ncGetPageNumber(IntPtr pObject, string inFile)
        {
            try
            {
                using (var stream = new MemoryStream(File.ReadAllBytes(inFile)))
                using (var image = Image.FromStream(stream))
                    return image.GetFrameCount(FrameDimension.Page);
            }
            catch
            {
                return 0;
            }
        }

        public static NeatInteropWrapper.NeatInteropError ncLoadImagePage(IntPtr pObject, string inImgFileName, int nPageId, NeatImageFormat outImgFormat, out IntPtr pInImg, out int nInImgLen)
        {
            pInImg = IntPtr.Zero;
            nInImgLen = 0;
            try
            {
                using (var stream = new MemoryStream(File.ReadAllBytes(inImgFileName)))
                using (var image = Image.FromStream(stream))
                {
                    image.SelectActiveFrame(FrameDimension.Page, nPageId);
                    using (var page = new Bitmap(image))
                        ToNative(Encode(page, outImgFormat, 90), out pInImg, out nInImgLen);
                }
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "Unable to load the page: " + ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Writes the images as the pages of one TIFF file.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncCreateMultiPageImage(IntPtr pObject, string[] imageFiles, int nImageFiles, string outImageFile)
        {
            try
            {
                ImageCodecInfo tiff = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
                var pages = new List<Bitmap>();
                for (int i = 0; i < nImageFiles; i++)
                    pages.Add(Decode(File.ReadAllBytes(imageFiles[i])));
                try
                {
                    var parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                    pages[0].Save(outImageFile, tiff, parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                    for (int i = 1; i < pages.Count; i++)
                        pages[0].SaveAdd(pages[i], parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                    pages[0].SaveAdd(parameters);
                }
                finally
                {
                    pages.ForEach(p => p.Dispose());
                }
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "Unable to write the multi-page image: " + ex.Message, ex.ToString());
            }
        }

        #endregion

        #region Helpers

        private static NeatInteropWrapper.NeatInteropError Apply(byte[] input, int length, out IntPtr output, out int outputLength, Operation operation)
        {
            byte[] original = input == null ? null : Slice(input, length);
            return Encoded(input, length, out output, out outputLength, source =>
            {
                using (Bitmap result = operation(source))
                    return EncodeLike(result, original);
            });
        }

        private static NeatInteropWrapper.NeatInteropError Encoded(byte[] input, int length, out IntPtr output, out int outputLength, Func<Bitmap, byte[]> encode)
        {
            output = IntPtr.Zero;
            outputLength = 0;
            if (input == null)
                return Fail(NeatInteropWrapper.NeatInteropError.Parameter, "Image data cannot be null.", "image");
            try
            {
                using (Bitmap source = Decode(Slice(input, length)))
                    ToNative(encode(source), out output, out outputLength);
                return NeatInteropWrapper.NeatInteropError.None;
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

        private static Bitmap Scale(Bitmap source, int width, int height)
        {
            var result = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var g = Graphics.FromImage(result))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, 0, 0, width, height);
            }
            return result;
        }

        private static Bitmap Threshold(Bitmap source, int threshold)
        {
            byte[] luminance = Luminance(source);
            if (threshold < 0)
                threshold = OtsuThreshold(luminance);
            var result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            BitmapData data = result.LockBits(new Rectangle(Point.Empty, result.Size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] raw = new byte[data.Stride * result.Height];
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                {
                    byte value = luminance[y * result.Width + x] <= threshold ? (byte)0 : (byte)255;
                    int i = y * data.Stride + x * 3;
                    raw[i] = raw[i + 1] = raw[i + 2] = value;
                }
            Marshal.Copy(raw, 0, data.Scan0, raw.Length);
            result.UnlockBits(data);
            return result;
        }

        private static Rectangle ContentBounds(Bitmap source)
        {
            byte[] luminance = Luminance(source);
            int width = source.Width, height = source.Height;
            // The paper's brightness is read from the outermost rows and columns.
            var border = new List<int>();
            for (int x = 0; x < width; x++) { border.Add(luminance[x]); border.Add(luminance[(height - 1) * width + x]); }
            for (int y = 0; y < height; y++) { border.Add(luminance[y * width]); border.Add(luminance[y * width + width - 1]); }
            border.Sort();
            int paper = border[border.Count / 2];

            int left = width, top = height, right = -1, bottom = -1;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    if (Math.Abs(luminance[y * width + x] - paper) > 48)
                    {
                        if (x < left) left = x;
                        if (x > right) right = x;
                        if (y < top) top = y;
                        if (y > bottom) bottom = y;
                    }
            if (right < 0)
                return Rectangle.Empty;
            int margin = Math.Max(2, Math.Min(width, height) / 100);
            return Rectangle.FromLTRB(Math.Max(0, left - margin), Math.Max(0, top - margin), Math.Min(width, right + margin + 1), Math.Min(height, bottom + margin + 1));
        }

        private static int Percentile(int[] histogram, int total, double share)
        {
            long count = 0;
            for (int i = 0; i < 256; i++)
            {
                count += histogram[i];
                if (count >= total * share)
                    return i;
            }
            return 255;
        }

        /// <summary>
        /// The quality a JPEG was saved at, estimated from its luminance quantization table the way
        /// the IJG library scales its standard table; 100 for other formats.
        /// </summary>
        private static int JpegQuality(byte[] data)
        {
            if (FormatOf(data) != NeatImageFormat.Jpeg)
                return 100;
            int[] standard = { 16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
                               18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
            for (int i = 2; i + 4 < data.Length; i++)
            {
                if (data[i] != 0xFF || data[i + 1] != 0xDB || (data[i + 4] & 0xF0) != 0)
                    continue;
                double sumTable = 0, sumStandard = 0;
                for (int k = 0; k < 64 && i + 5 + k < data.Length; k++)
                {
                    sumTable += data[i + 5 + k];
                    sumStandard += standard[k];
                }
                double scale = sumTable * 100 / sumStandard;
                int quality = scale <= 100 ? (int)Math.Round((200 - scale) / 2) : (int)Math.Round(5000 / scale);
                return Math.Max(1, Math.Min(100, quality));
            }
            return 100;
        }

        #endregion
    }
}
