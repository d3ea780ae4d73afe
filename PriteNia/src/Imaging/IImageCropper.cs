/*
 * Image command that adds crop overloads taking an explicit crop rectangle.
 */
using System;
using System.Drawing;

namespace PriteNia.Imaging
{
    public interface IImageCropper : IImageCommand, IDisposable
    {
        byte[] Execute(byte[] image, Rectangle cropRegion);
        void Execute(ref byte[] image, Rectangle cropRegion);
    }
}
