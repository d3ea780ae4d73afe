/*
 * Pairs an OCR page's text with the processed, rotated image bytes.
 */
using PriteNia.OCR;

namespace PeltaBex.SynoNix.SDK.Interop
{
    public struct WorkflowOcrResult
    {
        public string Ascii;
        public byte[] ProcessedRotatedImage;

        /// <summary>
        /// Only the page's Text is read, so ocrResult must not be null.
        /// </summary>
        public WorkflowOcrResult(IOCREnginePage ocrResult, byte[] processedRotatedImage)
        {
            Ascii = ocrResult.Text;
            ProcessedRotatedImage = processedRotatedImage;
        }
    }
}
