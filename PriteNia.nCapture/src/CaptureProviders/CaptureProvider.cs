using PriteNia.nCapture.CaptureSource;
using System;
using System.Runtime.CompilerServices;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders
{
#region CaptureProvider

    /// <summary>
    /// The base class for all types of capture providers.
    /// </summary>
    /// <typeparam name="TSource">The type of source the provider controls.</typeparam>
    /// <typeparam name="TSettings">The type of source settings objects used by the provider.</typeparam>
    /// <typeparam name="TSourceCollection">The type of collection the provider uses to list all sources.</typeparam>
    /// <typeparam name="TPage">The type of capture page the sources capture.</typeparam>
    /// <typeparam name="TResult">The type of result object the provider and sources use to return status.</typeparam>
    public abstract class CaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> : ICaptureProvider<TSource, TSettings, TSourceCollection,
        TPage, TResult> 
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : CaptureSource.Settings.ICaptureSourceSettings
        where TSourceCollection : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        #region Fields

        /// <summary>
        /// The locking object used to synchronize interaction with the sources list
        /// and all source connection change events.
        /// </summary>
        private static readonly object m_sourceLock = new object();

        /// <summary>
        /// The provider name.
        /// </summary>
        private string m_name;

        /// <summary>
        /// The source list provided at construction for use in the provider.
        /// </summary>
        private TSourceCollection m_captureSources;

        #endregion Fields

        #region Construction / Disposal

        /// <summary>
        /// Constructs the CaptureProvider over the given source collection.
        /// </summary>
        /// <param name="sourceList">The collection to use in the provider.</param>
        protected CaptureProvider(string name, TSourceCollection sourceList)
        {
            // Save them off
            m_name = name;
            // The collection is kept by reference, not copied, so sources added later through
            // AddCaptureSource show up in CaptureSources and in the suspend and resume loops.
            m_captureSources = sourceList;
        }

        /// <summary>
        /// Disposes the capture provider and all capture sources in it.
        /// </summary>
        public abstract void Dispose();

        #endregion Construction / Disposal

        #region Events

        /// <summary>
        /// Raised when and source connection or disconnection events are raised.
        /// </summary>
        public event EventHandler<CaptureSourceConnectionChangeEventArgs<TSource, TSettings, TPage, TResult>> 
            OnSourceConnectionChange
        {
            // A synchronized accessor locks on this instance, not on m_sourceLock, so adding or
            // removing a handler does not wait for a running add or notify loop.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_sourceConnectionChangeEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_sourceConnectionChangeEvent -= value;
            }
        }


        /// <summary>
        /// Starting with an empty lambda means the delegate is never null while at least that
        /// handler remains, so RaiseConnectionChangeEvent can invoke it without a null check.
        /// </summary>
        private EventHandler<CaptureSourceConnectionChangeEventArgs<TSource, TSettings, TPage, TResult>>
            m_sourceConnectionChangeEvent = new EventHandler<CaptureSourceConnectionChangeEventArgs<TSource, TSettings, TPage, TResult>>
                                             ((sender, e) => { });

        #endregion Events

        #region Methods

        /// <summary>
        /// Adds a capture source to the provider.
        /// </summary>
        /// <param name="source">The source to add.</param>
        protected void AddCaptureSource(TSource source, ICaptureSourceEqualityComparer<TSource, TSettings,
            TPage, TResult> comparer)
        {
            // m_sourceLock is static, so one lock covers every provider of the same closed generic
            // type, and a slow source in one provider's suspend loop holds up all the others.
            lock (m_sourceLock)
            {
                // A linear scan with the comparer, so adding n sources costs O(n²) comparisons;
                // this keeps the list free of duplicates without needing a hashing collection.
                foreach (TSource existingSource in m_captureSources)
                {
                    // If the sources are equal, break out with the original source
                    // since this will not be the "same" source
                    if (comparer.Equals(existingSource, source))
                    {
                        // A match keeps the source already in the list and drops the new one, so
                        // whatever state the first instance holds is preserved.
                        return;
                    }
                }

                // Add to the capture source list
                m_captureSources.Add(source);
            }
        }

        /// <summary>
        /// Raises a connection event.
        /// </summary>
        protected void RaiseConnectionChangeEvent(TSource captureSource, bool connected)
        {
            // This runs outside m_sourceLock and after any add, so handlers may read
            // CaptureSources or call back into the provider without deadlocking on the lock.
            m_sourceConnectionChangeEvent(this, new CaptureSourceConnectionChangeEventArgs<TSource,
                TSettings, TPage, TResult>(captureSource, connected));
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Returns the name of the provider.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Returns the list of sources.
        /// </summary>
        public TSourceCollection CaptureSources
        {
            get
            {
                return m_captureSources;
            }
        }

        #endregion Properties

        #region IDeviceReceiver Members

        /// <summary>
        /// Notifies all interfaces that a new device has connected.
        /// </summary>
        /// <param name="device">The newly connected device.</param>
        public virtual void NotifyDeviceConnected(IDevice device)
        {
        }

        /// <summary>
        /// Notifies all interfaces that a device has been removed.
        /// </summary>
        /// <param name="device">The removed device.</param>
        public virtual void NotifyDeviceRemoved(IDevice device)
        {
        }

        /// <summary>
        /// Notifies the capture provider that the system is going to suspend.
        /// </summary>
        public virtual void NotifySystemSuspend()
        {
            // Holding the lock while each source handles suspend keeps the list from changing
            // mid-loop; a source that blocks here also blocks AddCaptureSource.
            lock (m_sourceLock)
            {
                foreach (TSource source in m_captureSources)
                {
                    // If one source throws, the loop stops and the sources after it are not
                    // notified.
                    source.NotifySystemSuspend();
                }
            }
        }

        /// <summary>
        /// Notifies the capture provider that the system has resumed.
        /// </summary>
        public virtual void NotifySystemResume()
        {
            // Resume walks the sources in the same list order as suspend.
            lock (m_sourceLock)
            {
                foreach (TSource source in m_captureSources)
                {
                    source.NotifySystemResume();
                }
            }
        }

        #endregion IDeviceReceiver Members
    }

    #endregion CaptureProvider
}
