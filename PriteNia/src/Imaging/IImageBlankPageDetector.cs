/*
 * Disposable check that judges whether image bytes hold a blank page.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageBlankPageDetector : IDisposable
    {
        bool IsBlankPage(byte[] image);
    }
}
