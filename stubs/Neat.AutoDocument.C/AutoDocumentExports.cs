// Stand-in for the native Neat.AutoDocument.C.dll. The image step reports the page's size,
// colour and orientation; the classifier is a keyword rule on the OCR text and the page shape:
// receipts (totals, taxes, tendered and change with money amounts), business cards (short text
// with a phone, e-mail or web address on a small landscape page) and documents.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using PriteNia.Common;
using PriteNia.Classification.Neat.AutoDocument;
using Neat.Engines.Common;

namespace Neat.AutoDocument.C
{
    public class AutoDocumentExports : NeatExports
    {
        internal static NeatInteropWrapper.NeatInteropError ncImageProcessingAutoDoc(byte[] inImgBuffer, int inImgBufferLength,
            out IntPtr outCropImgBuffer, out int outCropImgBufferLength, out IntPtr outOutImgBuffer, out int outOutImgBufferLength,
            out AutoDocumentInterop.NCImageInfo outImgInfo, out UInt16 outImgOpt)
        {
            outCropImgBuffer = outOutImgBuffer = IntPtr.Zero;
            outCropImgBufferLength = outOutImgBufferLength = 0;
            outImgInfo = new AutoDocumentInterop.NCImageInfo();
            outImgOpt = 0;
            try
            {
                byte[] image = Slice(inImgBuffer, inImgBufferLength);
                using (Bitmap bitmap = Decode(image))
                {
                    outImgInfo.iwDecision = AutoDocumentInterop.NCImageProcessingWorkflow.NC_IMAGE_KEEP;
                    outImgInfo.nPhysicalWidth = (int)Math.Round(bitmap.Width * 100 / Math.Max(1f, bitmap.HorizontalResolution));
                    outImgInfo.nPhysicalHeight = (int)Math.Round(bitmap.Height * 100 / Math.Max(1f, bitmap.VerticalResolution));
                    outImgInfo.bPortrait = bitmap.Height >= bitmap.Width;
                    outImgInfo.bColor = IsColor(bitmap);
                }
                ToNative(image, out outCropImgBuffer, out outCropImgBufferLength);
                ToNative(image, out outOutImgBuffer, out outOutImgBufferLength);
                return NeatInteropWrapper.NeatInteropError.None;
            }
            catch (Exception ex)
            {
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidData, "Not an image: " + ex.Message, ex.ToString());
            }
        }

        internal static NeatInteropWrapper.NeatInteropError ncClassification(byte[] inImgBuffer, int inImgBufferLength, IntPtr inTextData,
            ref AutoDocumentInterop.NCImageInfo inoutImgInfo, out IntPtr outClassName, out int outClassValue, out double outClassConfidence)
        {
            string text = Marshal.PtrToStringAnsi(inTextData) ?? string.Empty;
            int money = Regex.Matches(text, @"\$?\d+[.,]\d{2}\b").Count;
            int receiptWords = Regex.Matches(text, @"\b(SUB-?TOTAL|TOTAL|TAX|GST|HST|PST|CHANGE|CASH|TENDERED|BALANCE|AMOUNT|VISA|MASTERCARD|AMEX|RECEIPT|QTY)\b", RegexOptions.IgnoreCase).Count;
            int cardWords = Regex.Matches(text, @"@|\bwww\.|\.com\b|\b(tel|phone|fax|cell|mobile)\b|\(?\d{3}\)?[ .\-]\d{3}[ .\-]\d{4}", RegexOptions.IgnoreCase).Count;
            int lines = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            bool cardShape = inImgBuffer != null && !inoutImgInfo.bPortrait && inoutImgInfo.nPhysicalWidth > 0 && inoutImgInfo.nPhysicalWidth < 500;

            NeatDocumentType type;
            double confidence;
            if (receiptWords >= 2 && money >= 2)
            {
                type = NeatDocumentType.Receipt;
                confidence = Math.Min(0.95, 0.5 + 0.05 * (receiptWords + money));
            }
            else if (cardWords >= 2 && lines <= 15 && money == 0)
            {
                type = NeatDocumentType.BusinessCard;
                confidence = Math.Min(0.95, (cardShape ? 0.6 : 0.4) + 0.05 * cardWords);
            }
            else
            {
                type = NeatDocumentType.Document;
                confidence = text.Trim().Length > 0 ? 0.5 : 0.0;
            }

            outClassValue = (int)type;
            outClassConfidence = confidence;
            outClassName = ToNative(type.ToString());
            return NeatInteropWrapper.NeatInteropError.None;
        }

        private static bool IsColor(Bitmap bitmap)
        {
            int step = Math.Max(1, Math.Max(bitmap.Width, bitmap.Height) / 100), colored = 0, total = 0;
            for (int y = 0; y < bitmap.Height; y += step)
                for (int x = 0; x < bitmap.Width; x += step)
                {
                    Color c = bitmap.GetPixel(x, y);
                    total++;
                    if (Math.Max(Math.Abs(c.R - c.G), Math.Max(Math.Abs(c.G - c.B), Math.Abs(c.R - c.B))) > 40)
                        colored++;
                }
            return colored > total / 100;
        }
    }
}
