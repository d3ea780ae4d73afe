// Stand-in for the native Neat.OCR.C.dll: recognition hands on to Debian's tesseract-ocr
// (`tesseract image stdout tsv`), whose word boxes give the page text (lines rebuilt from the
// boxes, \r\n between lines) and the character boxes. Quarter turns come from tesseract's
// orientation detection (--psm 0), upright or upside down from the way up in which the words read
// with more confidence, skew from the projection profile of the dark pixels.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.OCR;
using Neat.Engines.Common;

namespace Neat.OCR.C
{
    public class OcrExports : NeatExports
    {
        #region Exports

        public static NeatInteropWrapper.NeatInteropError ncCreateNeatOCR(ref IntPtr neatEngine)
        {
            neatEngine = NewHandle();
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncDisposeNeatOCR(IntPtr neatEngine)
        {
        }

        public static NeatInteropWrapper.NeatInteropError ncProcessOCR(IntPtr neatEngine, byte[] pInImg, int nInImg, bool bAutoRotate,
            out IntPtr pOCRImg, out int OCRImgLen, out IntPtr outText, out IntPtr pCharBoxes, out int nCharBoxes)
        {
            pOCRImg = outText = pCharBoxes = IntPtr.Zero;
            OCRImgLen = nCharBoxes = 0;
            try
            {
                byte[] image = Slice(pInImg, nInImg);
                List<TextBox> words = ReadWords(image);
                var text = new StringBuilder();
                var boxes = new List<int>();
                foreach (List<TextBox> line in BuildLines(words))
                {
                    if (text.Length > 0)
                        text.Append("\r\n");
                    text.Append(LineText(line, 0.3));
                    foreach (TextBox word in line)
                    {
                        // The word box is shared out evenly among its characters.
                        int count = word.Text.Length;
                        for (int i = 0; i < count; i++)
                        {
                            boxes.Add((int)CharacterType.Character);
                            boxes.Add(word.Bounds.Left + word.Bounds.Width * i / count);
                            boxes.Add(word.Bounds.Top);
                            boxes.Add(word.Bounds.Left + word.Bounds.Width * (i + 1) / count);
                            boxes.Add(word.Bounds.Bottom);
                            boxes.Add(word.Text[i]);
                        }
                    }
                }

                ToNative(image, out pOCRImg, out OCRImgLen);
                outText = ToNative(text.ToString());
                pCharBoxes = ToNative(boxes.ToArray());
                nCharBoxes = boxes.Count / 6;
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "OCR failed: " + ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// The rotation that turns the page upright, and its remaining skew in tenths of a degree
        /// (positive when the lines fall to the right).
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncGetRotationInfo(IntPtr neatEngine, byte[] pInImg, int nInImg, out ImageRotation rotation, out int slope)
        {
            rotation = ImageRotation.None;
            slope = 0;
            try
            {
                byte[] image = Slice(pInImg, nInImg);
                rotation = DetectOrientation(image);
                using (Bitmap bitmap = Decode(image))
                using (Bitmap upright = RotateBy(bitmap, DegreesOf(rotation)))
                {
                    slope = DetectSlope(upright);
                }
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.General, "Rotation detection failed: " + ex.Message, ex.ToString());
            }
        }

        #endregion

        #region Tesseract

        private static List<TextBox> ReadWords(byte[] image)
        {
            var words = new List<TextBox>();
            string tsv = RunTesseract(image, "--psm", "6", "tsv");
            foreach (string row in tsv.Split('\n'))
            {
                string[] cells = row.TrimEnd('\r').Split('\t');
                if (cells.Length < 12 || cells[0] != "5" || cells[11].Trim() == string.Empty)
                    continue;
                words.Add(new TextBox(cells[11].Trim(), new Rectangle(int.Parse(cells[6]), int.Parse(cells[7]), int.Parse(cells[8]), int.Parse(cells[9]))));
            }
            return words;
        }

        private static ImageRotation DetectOrientation(byte[] image)
        {
            string osd = RunTesseract(image, "--psm", "0");
            Match rotate = Regex.Match(osd, @"Rotate:\s*(\d+)");
            Match confidence = Regex.Match(osd, @"Orientation confidence:\s*([\d.]+)");
            if (rotate.Success && confidence.Success && double.Parse(confidence.Groups[1].Value, CultureInfo.InvariantCulture) >= 0.5)
            {
                // Tesseract tells the clockwise turn that makes the page upright.
                switch (int.Parse(rotate.Groups[1].Value))
                {
                    case 90: return ImageRotation.Right;
                    case 270: return ImageRotation.Left;
                }
            }
            // Between upright and upside down its guess can't be trusted for capitals (an upright
            // receipt in capitals comes back as "Rotate: 180", one upside down as "Rotate: 0"), so
            // the way up in which the words read with more confidence wins.
            using (Bitmap bitmap = Decode(image))
            using (Bitmap turned = RotateBy(bitmap, 180))
            {
                return WordConfidence(Encode(turned, NeatImageFormat.Png, 0)) > WordConfidence(image) ? ImageRotation.Down : ImageRotation.None;
            }
        }

        /// <summary>
        /// The mean confidence tesseract gives the words it reads; 0 for a page without words.
        /// </summary>
        private static double WordConfidence(byte[] image)
        {
            double sum = 0;
            int count = 0;
            foreach (string row in RunTesseract(image, "--psm", "6", "tsv").Split('\n'))
            {
                string[] cells = row.TrimEnd('\r').Split('\t');
                if (cells.Length < 12 || cells[0] != "5" || cells[11].Trim() == string.Empty)
                    continue;
                sum += double.Parse(cells[10], CultureInfo.InvariantCulture);
                count++;
            }
            return count == 0 ? 0 : sum / count;
        }

        private static double DegreesOf(ImageRotation rotation)
        {
            switch (rotation)
            {
                case ImageRotation.Right: return 90;
                case ImageRotation.Down: return 180;
                case ImageRotation.Left: return 270;
                default: return 0;
            }
        }

        private static string RunTesseract(byte[] image, params string[] arguments)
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
                    Arguments = "\"" + file + "\" stdout " + string.Join(" ", arguments)
                };
                using (Process process = Process.Start(info))
                {
                    process.ErrorDataReceived += (sender, e) => { };
                    process.BeginErrorReadLine();
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return output;
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        #endregion

        #region Skew

        /// <summary>
        /// Tries angles up to 10 degrees either way: the angle at which the rows of dark pixels line
        /// up best (the sharpest row profile) is the page's skew.
        /// </summary>
        private static int DetectSlope(Bitmap upright)
        {
            double scale = Math.Min(1.0, 800.0 / Math.Max(upright.Width, upright.Height));
            using (var small = new Bitmap(upright, Math.Max(1, (int)(upright.Width * scale)), Math.Max(1, (int)(upright.Height * scale))))
            {
                byte[] luminance = Luminance(small);
                int threshold = Math.Min(OtsuThreshold(luminance), 160);
                var dark = new List<Point>();
                for (int i = 0; i < luminance.Length; i++)
                {
                    if (luminance[i] < threshold)
                        dark.Add(new Point(i % small.Width, i / small.Width));
                }
                if (dark.Count < 50)
                    return 0;

                int bestTenths = 0;
                double bestScore = -1;
                int rows = small.Height + small.Width;
                for (int tenths = -100; tenths <= 100; tenths += 2)
                {
                    double tan = Math.Tan(tenths / 10.0 * Math.PI / 180);
                    int[] profile = new int[rows * 2];
                    foreach (Point p in dark)
                    {
                        int row = (int)Math.Round(p.Y - p.X * tan) + rows;
                        if (row >= 0 && row < profile.Length)
                            profile[row]++;
                    }
                    double score = 0;
                    foreach (int count in profile)
                        score += (double)count * count;
                    if (score > bestScore)
                    {
                        bestScore = score;
                        bestTenths = tenths;
                    }
                }
                return bestTenths;
            }
        }

        #endregion
    }
}
