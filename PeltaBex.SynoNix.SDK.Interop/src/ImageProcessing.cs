/*
 * Wraps NeatImage operations on encoded image byte buffers behind IImageProcessing, reached
 * through one shared instance from Instance. Most operations follow the same order: call Cleanup,
 * load the bytes (or a file) into a NeatImage inside a using block, apply one operation, read
 * ImageData back, then call Cleanup again from a finally block so it runs whether the operation
 * succeeds or throws. Format and rotation enum values are translated to NeatImage types through
 * Mapper.Convert, which throws InvalidOperationException for a value with no map. ConvertToImage
 * is the one method that skips NeatImage and Cleanup, decoding with System.Drawing instead.
 */
using System;
using System.Text;
using System.IO;

// From nCaptureEngine
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.Imaging.Neat;
using PriteNia.nCapture;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.OCR;

using System.Drawing;
using System.Drawing.Imaging;

namespace PeltaBex.SynoNix.SDK.Interop
{
    public class ImageProcessing : IImageProcessing
    {
        static readonly object SingletonLock = new object();
        private static IImageProcessing _singletonInstance;

        /// <summary>
        /// Returns a singleton instance of the ImageProcessing
        /// implementation of IImageProcessing.
        /// </summary>
        public static IImageProcessing Instance
        {
            get
            {
                // The first read that finds no instance creates one while holding SingletonLock;
                // once it is set, reads return the stored object without taking the lock.
                if (_singletonInstance == null )
                {
                    lock (SingletonLock)
                        _singletonInstance = new ImageProcessing();
                }

                return _singletonInstance;
            }
        }


        private ImageProcessing() { }


        #region IImageProcessing Members

        /// <summary>
        /// Crops with NeatImage's argument-free Crop, leaving the choice of region to NeatImage;
        /// the Rectangle overload further down crops to a region the caller gives. A null buffer
        /// throws before any Cleanup runs.
        /// </summary>
        public byte[] Crop(byte[] imageData)
        {
            if ( imageData == null )
                throw new Exception("Image must not be null");

            // HACK: Clears the memory
            Cleanup();

            byte[] processedImageData;

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    image.Crop();
                    processedImageData = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return processedImageData;
        }


        /// <summary>
        /// Width and height that CreateQueueThumbnail passes to CreateThumbnail; other sizes go
        /// through CreateThumbnail directly.
        /// </summary>
        const int QUEUE_THUMBNAIL_WIDTH = 117;
        const int QUEUE_THUMBNAIL_HEIGHT = 106;

        public byte[] CreateQueueThumbnail(byte[] imageData)
        {
            return CreateThumbnail(imageData, QUEUE_THUMBNAIL_WIDTH, QUEUE_THUMBNAIL_HEIGHT);
        }

        /// <summary>
        /// Method executed for Thumbnail to be desirable
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public byte[] CreateThumbnail(byte[] imageData, int thumbWidth, int thumbHeight)
        {
            if ( imageData == null )
                throw new Exception("Image must not be null");

            // A zero width or height throws before the first Cleanup call.
            if ( thumbHeight == 0 || thumbWidth == 0 )
                throw new Exception("Thumbnail dimensions must be non-zero");
            
            // HACK: Clears the memory
            Cleanup();

            try
            {
                // The inner try catches every failure from loading, resizing or converting; the
                // outer finally still calls Cleanup after the rethrow, and also after the return
                // inside the using block.
                try
                {
                    using (var image = new NeatImage(imageData))
                    {
                        image.Resize(thumbWidth, thumbHeight);
                        // Thumbnails always come back as PNG, whatever the input format.
                        image.Convert(NeatImageFormat.NR_PNG_IMAGE);
                        return image.ImageData;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the original input bytes are written to a new temporary file and
                    // its path goes into the message, with the caught exception kept as
                    // InnerException; for example, a 2048-byte buffer that fails to decode gives a
                    // message naming length 2048 and the file's path. If writing the file itself
                    // fails, that IO exception propagates instead of the wrapped one.
                    string tempFileName = Path.GetTempFileName();
                    File.WriteAllBytes(tempFileName, imageData);
                    throw new Exception("There was an error creating a NeatImage with imageData of length: " + imageData.Length
                        + ".  Image data was saved to disk as the file: " + tempFileName, ex);
                }
            }

            finally
            {
                // HACK: clears the memory
                Cleanup();
            }
        }

        /// <summary>
        /// Re-encodes any input format as JPEG at jpegQuality; unlike CompressJpeg it accepts input
        /// that is not already JPEG.
        /// </summary>
        public byte[] ConvertToJpeg(byte[] imageData, int jpegQuality)
        {
            if ( imageData == null )
                throw new Exception("Image must not be null");
        
            byte[] data = null;
            
            // HACK: Clears the memory
            Cleanup();

            try
            {
                using (var i = new NeatImage(imageData))
                {
                    i.SetJPEGCompressionQuality(jpegQuality);
                    i.Convert(NeatImageFormat.NR_JPEG_IMAGE);

                    data = i.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return data;
        }

        /// <summary>
        /// The flag is copied to a local inside the using block so it is still available after the
        /// image is disposed.
        /// </summary>
        public bool DetectBlankPage(byte[] imageData)
        {
            bool isBlankPage;

            // HACK: Clears the memory
            Cleanup();

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    isBlankPage = image.IsBlankPage;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return isBlankPage;
        }

        /// <summary>
        /// Thresholds with NeatImageManualBinarizer instead of a NeatImage; Threshold is set before
        /// Execute so the conversion uses the caller's value.
        /// </summary>
        public byte[] Binarize(byte[] imageData, int threshold)
        {
            // HACK: Clears the memory
            Cleanup();

            byte[] processedImageData;

            try
            {
                using (var tiffBinarizer = new NeatImageManualBinarizer())
                {
                    tiffBinarizer.Threshold = threshold;
                    processedImageData = tiffBinarizer.Execute(imageData);
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return processedImageData;
        }

        public byte[] Rotate(byte[] imageData, WorkflowImageRotation imageRotation)
        {
            // HACK: Clears the memory
            Cleanup();

            byte[] processedImageData;

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    // Mapper turns the enum into degrees: Left gives -90, None gives 0 and Right
                    // gives 90, so a Right request passes 90 to Rotate. A rotation value without a
                    // map throws InvalidOperationException before Rotate is called.
                    image.Rotate(Mapper.Convert<WorkflowImageRotation, int>(imageRotation));
                    processedImageData = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return processedImageData;
        }

        /// <summary>
        /// Loads through NeatImage's file-path constructor and returns the decoded image's
        /// ImageData, with the same Cleanup calls around it.
        /// </summary>
        public byte[] LoadImageFromFile(string fileName)
        {
            // HACK: Clears the memory
            Cleanup();

            byte[] data = null;

            try
            {
                using (var image = new NeatImage(fileName))
                {
                    data = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return data;
        }

        public void SaveImageBufferToFile(byte[] imageData, WorkflowImageFormat imageFormat, string fileName)
        {
            // HACK: Clears the memory
            Cleanup();

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    // The format goes through Mapper, so WorkflowImageFormat.NR_PNG_IMAGE becomes
                    // NeatImageFormat.NR_PNG_IMAGE; the result is written to fileName and nothing
                    // is returned.
                    image.Save(fileName, Mapper.Convert<WorkflowImageFormat, NeatImageFormat>(imageFormat));
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }
        }

        public byte[] ConvertFormatFromBuffer(byte[] imageData, WorkflowImageFormat destinationFormat)
        {
            // A null buffer yields null here, whereas Crop, CreateThumbnail and ConvertToJpeg
            // throw for null input; this check also comes before the first Cleanup.
            if(imageData == null)
            {
                return null;
            }

            // HACK: Clears the memory
            Cleanup();
            byte[] data = null;

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    image.Convert(Mapper.Convert<WorkflowImageFormat, NeatImageFormat>(destinationFormat));

                    data = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return data;
        }

        public byte[] CompressJpeg(byte[] imageData, int quality)
        {
            // HACK: Clears the memory
            Cleanup();

            byte[] data = null;
            try
            {
                using (var image = new NeatImage(imageData))
                {
                    // Rejects non-JPEG input after decoding; the throw happens inside the using
                    // block, so the image is disposed and the finally still calls Cleanup.
                    if (image.ImageFormat != NeatImageFormat.NR_JPEG_IMAGE)
                        throw new Exception("The image format is not JPEG.");

                    image.SetJPEGCompressionQuality(quality);
                    image.Save(NeatImageFormat.NR_JPEG_IMAGE);

                    data = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return data;
        }

        public System.Drawing.Image ConvertToImage(byte[] imageData)
        {
            System.Drawing.Bitmap nImage;

            // The bitmap keeps reading from this stream, so the stream is left open for as long as
            // the returned bitmap lives.
            var memoryStream = new System.IO.MemoryStream(imageData);
            nImage = (Bitmap)Bitmap.FromStream(memoryStream);
            // SetResolution changes only the DPI stored on the bitmap, to 300 in both directions;
            // the pixel data is not resampled.
            nImage.SetResolution(300.0F, 300.0F);

            return nImage;
        }
		
		/// <summary>
		/// Crops to the caller's rectangle rather than letting NeatImage choose the region.
		/// </summary>
		public byte[] Crop(byte[] imageData, Rectangle cropRect)
        {
            // HACK: Clears the memory
            Cleanup();

            byte[] processedImageData;

            try
            {
                using (var image = new NeatImage(imageData))
                {
                    image.Crop(cropRect);
                    processedImageData = image.ImageData;
                }
            }
            finally
            {
                // HACK: clears the memory
                Cleanup();
            }

            return processedImageData;
        }
		
        #endregion



        /// <summary>
        /// Calls ProcessingServices.CollectMemory; every NeatImage-based method here runs it once
        /// before its work and once in its finally block, and being public it can also be called
        /// directly.
        /// </summary>
        public void Cleanup()
        {
            ProcessingServices.CollectMemory();
        }
    }
}
