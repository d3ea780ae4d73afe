/*
 * Declares image operations on images held in byte arrays: cropping, thumbnails, format and JPEG
 * conversion, rotation, binarization, blank-page detection, and loading from and saving to files.
 * ConvertToImage is the only member that hands back a System.Drawing.Image instead of bytes.
 */
using System.Drawing;
using PriteNia.OCR;

namespace PeltaBex.SynoNix.SDK.Interop
{
    public interface IImageProcessing
    {
        byte[] Crop(byte[] imageData);
        byte[] CreateQueueThumbnail(byte[] imageData);
        byte[] CreateThumbnail(byte[] imageData, int thumbWidth, int thumbHeight);
        byte[] ConvertToJpeg(byte[] imageData, int jpegQuality);
        bool DetectBlankPage(byte[] imageData);
        void Cleanup();
        byte[] Binarize(byte[] imageData, int threshold);
        byte[] LoadImageFromFile(string fileName);
        byte[] Rotate(byte[] imageData, WorkflowImageRotation imageRotation);
        void SaveImageBufferToFile(byte[] imageData, WorkflowImageFormat imageFormat, string fileName);
        byte[] ConvertFormatFromBuffer(byte[] imageData, WorkflowImageFormat destinationFormat);
        byte[] CompressJpeg(byte[] imageData, int quality);
        Image ConvertToImage(byte[] imageData);
        /// <summary>
        /// Overloads the one-argument Crop with an explicit System.Drawing.Rectangle.
        /// </summary>
        byte[] Crop(byte[] imageData, Rectangle cropRect);
    }
}
