/*
 * Image command that can also act on an INeatImage object instead of raw bytes.
 */
using System;
using PriteNia.Imaging.Neat;

namespace PriteNia.Imaging
{
    public interface INeatImageCommand : IImageCommand, IDisposable
    {
        byte[] Execute(INeatImage image);
        void Execute(ref INeatImage image);
    }
}
