/*
 * Scales image bytes by a zoom factor, either returned or in place.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageZoomer : IDisposable
    {
        byte[] Zoom(byte[] image, double zoomFactor);
        void Zoom(ref byte[] image, double zoomFactor);
    }
}
