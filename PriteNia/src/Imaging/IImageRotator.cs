/*
 * Rotates image bytes either by a free angle or by an ImageRotation state with a slope, returned
 * or in place.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageRotator : IDisposable
    {
        byte[] Rotate(byte[] image, double rotationAngle);
        void Rotate(ref byte[] image, double rotationAngle);
        byte[] Rotate(byte[] image, ImageRotation rotation, int slope);
        void Rotate(ref byte[] image, ImageRotation rotation, int slope);
    }
}
