using System;

using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface with access to TWAIN Capture Sources
    /// </summary>
    public interface ITwainCaptureSourceCollection : ICaptureSourceCollection<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        /// <summary>
        /// Indexer that returns a capture source for a given identity, if one exists.
        /// </summary>
        /// <param name="identity">Identity to search for</param>
        /// <returns><see cref"ITwainCaptureSource">, or null.</returns>
        /// <exception cref="ArgumentException">If a capture source for the specified identity is not in the collection.</exception>
        ITwainCaptureSource this[TwainIdentity identity] { get; }
    }
}
