/*
 * Resizes image bytes to a given width and height, either returned or in place.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageResizer : IDisposable
    {
        byte[] Resize(byte[] image, int width, int height);
        void Resize(ref byte[] image, int width, int height);
    }
}
