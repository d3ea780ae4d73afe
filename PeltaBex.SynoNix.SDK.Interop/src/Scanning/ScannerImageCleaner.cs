using System;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning
{
    /// <summary>
    /// An image cleaner that only crops images when they are handed to the 
    /// EventProcessor.ProcessScannedOutput function. Certainly an example because it would probably
    /// be inappropriate for practically all use cases of this library
    /// </summary>
    public class ScannerImageCleaner : IScannerImageCleaner
    {
        /// <summary>
        /// Stored but not read by any code in this class.
        /// </summary>
        private readonly bool RemoveBlankPages;

        /// <summary>
        /// Don't use this.
        /// </summary>
        /// <param name="removeBlankPages"></param>
        public ScannerImageCleaner(bool removeBlankPages)
        {
            RemoveBlankPages = removeBlankPages;
        }

        /// <summary>
        /// Processes the scanned an image. All image processing should be done here
        /// </summary>
        /// <param name="image">An image to process</param>
        /// <returns>The processed image</returns>
        public byte[] ProcessScannedImage(byte[] image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            byte[] cropped;
            // Cropping is the only processing done; its output is what gets written to disk.
            cropped = ImageProcessing.Instance.Crop(image);

            return cropped;
        }

        /// <summary>
        /// Accepts every page, so no page is ever filtered out at this point, whatever
        /// RemoveBlankPages holds.
        /// </summary>
        public bool IsAGoodImage(byte[] image)
        {
            return true;
        }
    }
}
