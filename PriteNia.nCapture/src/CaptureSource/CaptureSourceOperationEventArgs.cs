/*
 * Event arguments for capture source events. Each class adds one read-only value, set only in its
 * constructor, to the source carried by CaptureSourceEventArgs. The three values are the result of
 * a finished operation, the new connection state, and one acquired page.
 */
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureSource
{
    #region CaptureSourceOperationEventArgs

    /// <summary>
    /// Raised when an operation (acquire, calibrate, clean) of a capture source ends.
    /// </summary>
    public class CaptureSourceOperationEventArgs<TSource, TSettings, TPage, TResult>
        : CaptureSourceEventArgs<TSource, TSettings, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        private readonly TResult m_result;

        /// <summary>
        /// The result is stored as given, and nothing here checks it.
        /// </summary>
        public CaptureSourceOperationEventArgs(TSource captureSource, TResult result)
            : base(captureSource)
        {
            m_result = result;
        }

        public TResult Result
        {
            get { return m_result; }
        }
    }

    #endregion CaptureSourceOperationEventArgs

    #region CaptureSourceConnectionChangeEventArgs

    /// <summary>
    /// Raised when the device of a capture source is connected or removed.
    /// </summary>
    public class CaptureSourceConnectionChangeEventArgs<TSource, TSettings, TPage, TResult>
        : CaptureSourceEventArgs<TSource, TSettings, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        private readonly bool m_connected;

        /// <summary>
        /// Pass true when the device arrives and false when it is removed.
        /// </summary>
        public CaptureSourceConnectionChangeEventArgs(TSource captureSource, bool connected)
            : base(captureSource)
        {
            m_connected = connected;
        }

        public bool Connected
        {
            get { return m_connected; }
        }
    }

    #endregion CaptureSourceConnectionChangeEventArgs

    #region CaptureSourceAcquirePageEventArgs

    /// <summary>
    /// Raised for each page a capture source acquires.
    /// </summary>
    public class CaptureSourceAcquirePageEventArgs<TSource, TSettings, TPage, TResult>
        : CaptureSourceEventArgs<TSource, TSettings, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        private readonly TPage m_page;

        /// <summary>
        /// Each instance holds a single page, so listeners get one instance per page rather than a
        /// batch.
        /// </summary>
        public CaptureSourceAcquirePageEventArgs(TSource captureSource, TPage page)
            : base(captureSource)
        {
            m_page = page;
        }

        public TPage Page
        {
            get { return m_page; }
        }
    }

    #endregion CaptureSourceAcquirePageEventArgs
}
