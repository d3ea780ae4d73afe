using PriteNia.nCapture.CaptureSource;
using System;

namespace PriteNia.nCapture.CaptureProviders
{
    #region CaptureProviderEventArgs

    /// <summary>
    /// Defines event args relating to a capture provider event.
    /// </summary>
    public class CaptureProviderEventArgs<TSource, TSettings, TSourceCollection, TPage, TResult>
        : EventArgs
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : CaptureSource.Settings.ICaptureSourceSettings
        where TSourceCollection : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        /// <summary>
        /// The internal provider associated with the event.
        /// </summary>
        private ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> m_provider;

        /// <summary>
        /// Constructs the object with the provider the event is associated
        /// with populated.
        /// </summary>
        /// <param name="captureProvider">The capture provider relating to the event.</param>
        public CaptureProviderEventArgs(ICaptureProvider<TSource, TSettings,
            TSourceCollection, TPage, TResult> captureProvider)
            : base()
        {
            // Save off members
            m_provider = captureProvider;
        }

        /// <summary>
        /// Public read-only access to the provider the event relates to.
        /// </summary>
        public ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> CaptureProvider
        {
            // Returns the provider given at construction, which may be null because the
            // constructor does not check it.
            get
            {
                return m_provider;
            }
        }
    }
    #endregion CaptureProviderEventArgs

    #region CaptureProviderSourceEventArgs

    /// <summary>
    /// Defines event args relating to a capture source.
    /// </summary>
    public class CaptureProviderSourceEventArgs<TSource, TSettings, TSourceCollection, TPage, TResult>
        : CaptureProviderEventArgs<TSource, TSettings, TSourceCollection, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : CaptureSource.Settings.ICaptureSourceSettings
        where TSourceCollection : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        /// <summary>
        /// The internal source associated with the event.
        /// </summary>
        private TSource m_source;

        /// <summary>
        /// Constructs the object with the provider the event is associated
        /// with populated.
        /// </summary>
        /// <param name="captureProvider">The capture provider relating to the event.</param>
        /// <param name="captureSource">The source raising the event.</param>
        public CaptureProviderSourceEventArgs(ICaptureProvider<TSource, TSettings,
            TSourceCollection, TPage, TResult> captureProvider, TSource captureSource)
            : base(captureProvider)
        {
            // Save off members
            m_source = captureSource;
        }

        /// <summary>
        /// Public read-only access to the source the event relates to.
        /// </summary>
        public TSource CaptureSource
        {
            // TSource may be a value type, in which case this returns a copy of the stored source.
            get
            {
                return m_source;
            }
        }
    };

    #endregion CaptureProviderSourceEventArgs

    #region CaptureProviderSourceConnectionEventArgs

    /// <summary>
    /// Defines the event args used for a source event.
    /// </summary>
    public class CaptureProviderSourceConnectionEventArgs<TSource, TSettings, TSourceCollection, TPage, TResult>
        : CaptureProviderSourceEventArgs<TSource, TSettings, TSourceCollection, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : CaptureSource.Settings.ICaptureSourceSettings
        where TSourceCollection : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        /// <summary>
        /// The internal connection state relating to the event.
        /// </summary>
        private bool m_connected;

        /// <summary>
        /// Constructs the event args with the provider and source given.
        /// </summary>
        /// <param name="captureProvider">The provider the event relates to.</param>
        /// <param name="captureSource">The source the event relates to.</param>
        public CaptureProviderSourceConnectionEventArgs(ICaptureProvider<TSource, TSettings, TSourceCollection,
            TPage, TResult> captureProvider, TSource captureSource, bool connected)
            : base(captureProvider, captureSource)
        {
            // Save off member
            m_connected = connected;
        }

        /// <summary>
        /// Returns true if this event is a connection event and false if its
        /// a disconnection event.
        /// </summary>
        public bool Connected
        {
            // The flag is fixed at construction, so the same args object cannot report both
            // connection and disconnection.
            get
            {
                return m_connected;
            }
        }
    }
    #endregion CaptureProviderSourceConnectionEventArgs

}
