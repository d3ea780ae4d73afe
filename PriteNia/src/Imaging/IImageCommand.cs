/*
 * Disposable command on image bytes, either returning a result or replacing it in place.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageCommand : IDisposable
    {
        byte[] Execute(byte[] image);
        void Execute(ref byte[] image);
    }
}
