/*
 * Converts image bytes from a stated current format, either returned or in place, or merges
 * several image files into one output file; CanConvert lets a caller test the input beforehand.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageConverter : IDisposable
    {
        bool CanConvert(byte[] image, NeatImageFormat currentFormat);
        byte[] Convert(byte[] image, NeatImageFormat currentFormat);
        void Convert(ref byte[] image, NeatImageFormat currentFormat);
        void Convert(string[] imageFiles, string outImageFile);
        void SetCompressionQuality(int desiredQuality);
    }
}
