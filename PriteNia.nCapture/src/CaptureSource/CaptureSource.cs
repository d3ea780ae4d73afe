using PriteNia.nCapture.CaptureSource.Settings;
using PriteNia.nCapture.DeviceManager;
using PriteNia.nCapture.CaptureProviders;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PriteNia.nCapture.CaptureSource
{
#region ICaptureSource

    /// <summary>
    /// Defines the interface for all capture sources.
    /// </summary>
    /// <typeparam name="TSettings">The settings object type to use with the source.</typeparam>
    /// <typeparam name="TPage">The type of capture page to supply with the source.</typeparam>
    /// <typeparam name="TResult">The result object type to supply with the source.</typeparam>
    public abstract class CaptureSource<TSettings, TPage, TResult> : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        #region ICaptureSource<TSettings,TView,TPage,TResult> Members

        /// <summary>
        /// Returns a name for the device.
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Returns whether the device is present (plugged in etc).
        /// </summary>
        public abstract bool IsAvailable
        {
            get;
        }

        /// <summary>
        /// Loads the device for future access and content acquisition. This method
        /// also starts the process of enumerating document media feeding available
        /// on the device and allows media to be inserted for scanning without further
        /// delay.
        /// </summary>
        /// <exception cref="PriteNia.nCapture.CaptureSource.CaptureSourceException"></exception>
        public abstract void Load();

        /// <summary>
        /// Unloads the device. This causes media feeding to be disabled and settings
        /// to be unpopulated.
        /// </summary>
        public abstract void Unload();

        /// <summary>
        /// Returns true if the device is loaded.
        /// </summary>
        public abstract bool IsLoaded
        {
            get;
        }

        /// <summary>
        /// Cancels the current active operation that the device is performing,
        /// if any.
        /// </summary>
        public abstract void Cancel();

        /// <summary>
        /// Acquires image content from the device for delivery in the OnAcquireComplete.
        /// </summary>
        public abstract void Acquire();

        /// <summary>
        /// Returns a user-modifyable settings object and is also used to populate the
        /// Properties object. This will return nothing if the Load has not been
        /// called on the device.
        /// </summary>
        public abstract TSettings Settings
        {
            get;
        }

        /// <summary>
        /// Raised when a connection or disconnection event happens.
        /// </summary>
        public event EventHandler<CaptureSourceConnectionChangeEventArgs
            <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>> OnConnectionChange
        {
            // Synchronized locks on this instance, so all three events on one source share a
            // single lock for subscribing and unsubscribing.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_connectionChangeEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_connectionChangeEvent -= value;
            }
        }

        /// <summary>
        /// Raised when and acquire process has completed.
        /// </summary>
        public event EventHandler<CaptureSourceOperationEventArgs
            <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>>
            OnAcquireComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_operationCompleteEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_operationCompleteEvent -= value;
            }
        }

        /// <summary>
        /// Raised when a page acquire operation has been completed.
        /// </summary>
        public event EventHandler<CaptureSourceAcquirePageEventArgs
            <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>>
            OnAcquirePageComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_acquirePageCompleteEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_acquirePageCompleteEvent -= value;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Raised when a connection or disconnection event happens.
        /// </summary>
        private EventHandler<CaptureSourceConnectionChangeEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>> m_connectionChangeEvent
            = new EventHandler<CaptureSourceConnectionChangeEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>>((o, e) => { });

        /// <summary>
        /// Raised when and acquire process has completed.
        /// </summary>
        private EventHandler<CaptureSourceOperationEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>> m_operationCompleteEvent
            = new EventHandler<CaptureSourceOperationEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>>((o, e) => { });

        /// <summary>
        /// Raised when a page acquire operation has been completed.
        /// </summary>
        private EventHandler<CaptureSourceAcquirePageEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>> m_acquirePageCompleteEvent
            = new EventHandler<CaptureSourceAcquirePageEventArgs<ICaptureSource<TSettings, TPage, TResult>,
            TSettings, TPage, TResult>>((o, e) => { });

        #endregion Event handlers

        #region Methods

        /// <summary>
        /// Raises the connect/disconnect event.
        /// </summary>
        protected void RaiseOnConnectionChange(bool connected)
        {
            // Each raise method invokes its delegate directly; this is safe from null only while
            // the empty default handler remains in the delegate list.
            m_connectionChangeEvent(this, new CaptureSourceConnectionChangeEventArgs
                <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>(this, connected));
        }

        /// <summary>
        /// Raises the acquire page complete event.
        /// </summary>
        protected void RaiseOnAcquirePageComplete(TPage page)
        {
            // Handlers run on whatever thread calls this method, so Windows Forms handlers must
            // marshal to the UI thread themselves.
            m_acquirePageCompleteEvent(this, new CaptureSourceAcquirePageEventArgs
                <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>(this, page));
        }

        /// <summary>
        /// Raises the acquire complete event.
        /// </summary>
        protected void RaiseOnAcquireComplete(TResult result)
        {
            // If a handler throws, the exception reaches the caller of RaiseOnAcquireComplete and
            // the handlers after it are not called.
            m_operationCompleteEvent(this, new CaptureSourceOperationEventArgs
                <ICaptureSource<TSettings, TPage, TResult>, TSettings, TPage, TResult>(this, result));
        }

        /// <summary>
        /// Disposes the source and cleans up all references.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion Methods

        #region IDeviceReceiver Members

        /// <summary>
        /// Notifies all interfaces that a new device has connected.
        /// </summary>
        /// <param name="device">The newly connected device.</param>
        public virtual void NotifyDeviceConnected(DeviceManager.IDevice device)
        {
        }

        /// <summary>
        /// Notifies all interfaces that a device has been removed.
        /// </summary>
        /// <param name="device">The removed device.</param>
        public virtual void NotifyDeviceRemoved(DeviceManager.IDevice device)
        {
        }

        /// <summary>
        /// Notifies the capture source that the system is going to suspend.  Prepares
        /// the source to shut down pop-up windows and other actions to make sure a smooth
        /// shutdown for the system.
        /// </summary>
        public virtual void NotifySystemSuspend()
        {
        }

        /// <summary>
        /// Notifies the capture source that the system is resuming operation.
        /// </summary>
        public virtual void NotifySystemResume()
        {
        }

        #endregion IDeviceReceiver Members
    }

#endregion ICaptureSource
}
