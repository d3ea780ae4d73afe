using System;
using System.Collections.Generic;
using PriteNia.nCapture.CaptureSource.Settings;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureSource
{
    #region ICaptureSource

    /// <summary>
    /// A device that acquires pages: loaded, asked to acquire, and reporting each page and the end
    /// of the operation through its events.
    /// </summary>
    public interface ICaptureSource<TSettings, TPage, TResult> : IDeviceReceiver, IDisposable
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        string Name { get; }
        bool IsAvailable { get; }
        bool IsLoaded { get; }
        TSettings Settings { get; }

        void Load();
        void Unload();
        void Cancel();
        void Acquire();

        event EventHandler<CaptureSourceConnectionChangeEventArgs<ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>> OnConnectionChange;
        event EventHandler<CaptureSourceOperationEventArgs<ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>> OnAcquireComplete;
        event EventHandler<CaptureSourceAcquirePageEventArgs<ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>> OnAcquirePageComplete;
    }

    /// <summary>
    /// One acquired sheet: the front image and, when scanned duplex, the rear image.
    /// </summary>
    public interface ICapturePage : IDisposable
    {
        byte[] FrontImage { get; }
        byte[] RearImage { get; }
        int PageNumber { get; }
    }

    /// <summary>
    /// How an operation of a capture source ended.
    /// </summary>
    public enum CaptureSourceResult
    {
        Success = 0,
        Cancelled,
        Failure
    }

    public interface ICaptureSourceResult
    {
        CaptureSourceResult ResultType { get; }
        string Description { get; }
    }

    /// <summary>
    /// The capture sources of a provider, also found by name.
    /// </summary>
    public interface ICaptureSourceCollection<TSource, TSettings, TPage, TResult> : ICollection<TSource>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        TSource this[string name] { get; }
    }

    public interface ICaptureSourceEqualityComparer<TSource, TSettings, TPage, TResult> : IEqualityComparer<TSource>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
    }

    #endregion ICaptureSource
}
