using System;

using PriteNia.nCapture.DeviceManager;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders
{
    /// <summary>
    /// Interface for all capture providers. Capture providers expose capture source collections.
    /// </summary>
    public interface ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> : IDeviceReceiver, IDisposable
        where TSource       : ICaptureSource<TSettings, TPage, TResult>
        where TSettings     : ICaptureSourceSettings
        where TSourceCollection      : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage         : ICapturePage
        where TResult       : ICaptureSourceResult
    {
        /// <summary>
        /// This event is fired when the connection status to the underlying CaptureSource's change.
        /// </summary>
        event EventHandler<CaptureSourceConnectionChangeEventArgs<TSource, TSettings, TPage, TResult>> OnSourceConnectionChange;

        /// <summary>
        /// Returns the name of the CaptureProvider that is provided by the specified instance.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Returns a collection of CaptureSources that are provided by the specified instance.
        /// </summary>
        TSourceCollection CaptureSources { get; }
    }
}
