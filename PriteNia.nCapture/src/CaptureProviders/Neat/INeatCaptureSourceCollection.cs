using System;

using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Interface with access to Neat Capture Sources
    /// </summary>
    public interface INeatCaptureSourceCollection : ICaptureSourceCollection<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>
    {
        /// <summary>
        /// Indexer that returns a capture source for a given device, if one exists.
        /// </summary>
        /// <param name="device">Device to search for</param>
        /// <returns><see cref"INeatCaptureSource">, or null.</returns>
        /// <exception cref="ArgumentException">If a capture source for the specified device is not in the collection.</exception>
        INeatCaptureSource this[IDevice device] { get; }

        /// <summary>
        /// Indexer that returns a capture source for a given type, if one exists.
        /// </summary>
        /// <param name="type">Type to search for</param>
        /// <returns><see cref"INeatCaptureSource">, or null.</returns>
        /// <exception cref="ArgumentException">If a capture source for the specified device is not in the collection.</exception>
        /// <exception cref="InvalidOperationException">If multiple capture sources of the specified type exists.</exception>
        INeatCaptureSource this[NeatCaptureSourceType type] { get; }
    }
}
