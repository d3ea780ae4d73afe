/*
 * Wraps a native device manager created through nCaptureInterop and turns its callbacks into
 * managed notifications. The native layer calls __DeviceEventCallback with an event type and four
 * Unicode string pointers; the callback builds a Device, updates the cached device list on connect
 * or remove, notifies each connected receiver, then raises OnDeviceEvent. A receiver that connects
 * later is replayed the cached devices, so it starts with the same picture as earlier receivers.
 * Device class filters go to the native layer before they are stored locally, and Dispose releases
 * the native handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PriteNia.Common;

namespace PriteNia.nCapture.DeviceManager
{
    /// <summary>
    ///   The device manager dispatches TWAIN and WIA device updates
    /// to one or multiple <see cref="nCapture.DeviceManager.IDeviceReceiver">
    /// device receivers</see>.
    /// </summary>
    /// <example>
    ///   <code>
    ///      IDeviceManager deviceManager = new DeviceManager();
    ///      IDeviceReceiver receiver = new DeviceReceiver ();
    ///      deviceManager.ConnectReceiver (receiver);
    ///   </code>
    /// </example>
    /// <seealso cref="nCapture.DeviceManager.IDeviceManager"/>
    public class DeviceManager : IDeviceManager, IDisposable
    {
        public static readonly Guid GUID_DEVINTERFACE_IMAGE = new Guid("{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}");

        public static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("{A5DCBF10-6530-11D2-901F-00C04FB951ED}");

        #region Public Events

        /// <summary>Fired when a device state change is detected.</summary>
        public event EventHandler<DeviceEventArgs> OnDeviceEvent;

        #endregion

        #region Private Types

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable for this object's
        /// lifetime; a delegate referenced only from native code could be collected while the
        /// native side still calls it.
        /// </summary>
        private nCaptureInterop.ncDeviceManagerCallback m_eventCallback = null;
        /// <summary>
        /// These locks are static, so every DeviceManager instance shares them.
        /// </summary>
        private static readonly object m_filterLock = new object();
        private static readonly object m_receiverLock = new object();
        private static readonly object m_deviceLock = new object();
        private ICollection<Guid> m_deviceClassFilters;
        private ICollection<IDeviceReceiver> m_deviceReceivers;
        private ICollection<IDevice> m_devices;

        #endregion

        #region Private Methods

        /// <summary>
        /// The whole body runs under m_receiverLock, so the receiver list cannot change during
        /// dispatch; m_deviceLock is taken inside it, the same order ConnectReceiver uses.
        /// </summary>
        private void __DeviceEventCallback(NCDeviceEvent eventType, IntPtr vid, IntPtr pid, IntPtr name, IntPtr driverKey)
        {
            lock (m_receiverLock)
            {
                string vifStr = Marshal.PtrToStringUni(vid);
                string pifStr = Marshal.PtrToStringUni(pid);
                string nStr = Marshal.PtrToStringUni(name);
                string driverKeyStr = Marshal.PtrToStringUni(driverKey);

                // A Device is built for every event type, including suspend and resume, and is the
                // one passed to both receivers and OnDeviceEvent.
                var device = new Device(vifStr, pifStr, nStr, driverKeyStr);
                if (NCDeviceEvent.DeviceConnected == eventType)
                {
                    lock(m_deviceLock)
                        m_devices.Add(device);
                }

                // Removal matches on ProductId and VendorId only, the same fields Device's ==
                // operator compares, so the cached and reported instances need not be the same
                // object.
                if(NCDeviceEvent.DeviceRemoved == eventType)
                {
                    lock (m_deviceLock)
                    {
                        foreach (var dev in m_devices)
                        {
                            if (dev.ProductId.CompareTo(device.ProductId) == 0 &&
                               dev.VendorId.CompareTo(device.VendorId) == 0)
                            {
                                m_devices.Remove(dev);
                                // Only the first match is removed; the break also leaves the loop
                                // at once, since enumerating a List after Remove throws
                                // InvalidOperationException.
                                break;
                            }
                        }
                    }
                }
                // Receivers are notified in the order they were connected; an event type outside
                // the four cases reaches no receiver but still raises OnDeviceEvent.
                foreach (IDeviceReceiver deviceReceiver in m_deviceReceivers)
                {
                    switch (eventType)
                    {
                        case NCDeviceEvent.DeviceConnected:
                            deviceReceiver.NotifyDeviceConnected(device);
                            break;
                        case NCDeviceEvent.DeviceRemoved:
                            deviceReceiver.NotifyDeviceRemoved(device);
                            break;
                        case NCDeviceEvent.SystemResume:
                            deviceReceiver.NotifySystemResume();
                            break;
                        case NCDeviceEvent.SystemSuspend:
                            deviceReceiver.NotifySystemSuspend();
                            break;
                    }
                }

                // Raised after all receivers and still inside the receiver lock.
                if (OnDeviceEvent != null)
                {
                    OnDeviceEvent(this, new DeviceEventArgs(device, eventType));
                }
            }
        }

        #endregion

        #region IDeviceManager Members

        /// <exception cref="System.NullReferenceException">receiver == null</exception>
        public void ConnectReceiver(IDeviceReceiver receiver)
        {
            if (receiver == null) { throw new NullReferenceException("The receiver cannot be null."); }
            lock (m_receiverLock)
            {
                // == between two IDeviceReceiver values is reference equality, so the same
                // instance is never added twice.
                foreach (IDeviceReceiver rec in m_deviceReceivers)
                {
                    if (rec == receiver)
                    {
                        // Already connected...
                        return;
                    }
                }
                // Connect the receiver for updates.
                m_deviceReceivers.Add(receiver);
                // Provide the receiver with a device list.
                lock (m_deviceLock)
                {
                    // Replays the cached list so a new receiver learns of devices that arrived
                    // before it connected; holding both locks keeps the callback from interleaving
                    // an update with the replay.
                    foreach (IDevice device in m_devices)
                    {
                        receiver.NotifyDeviceConnected(device);
                    }
                }
            }
        }

        public void DisconnectReceiver(IDeviceReceiver receiver)
        {
            if (receiver == null) { throw new NullReferenceException("The receiver cannot be null."); }
            lock (m_receiverLock)
            {
                // Removing the first matching receiver and returning at once avoids continuing to
                // enumerate a modified list.
                foreach (IDeviceReceiver rec in m_deviceReceivers)
                {
                    if (rec == receiver)
                    {
                        m_deviceReceivers.Remove(receiver);
                        return;
                    }
                }
            }
        }

        public void AddDeviceClassFilter(Guid deviceClass)
        {
            // Guid.Empty is rejected before any lock is taken.
            if (Guid.Empty == deviceClass) 
            { throw new ArgumentException("The device class cannot be empty.", "deviceClass"); }

            lock (m_filterLock)
            {
                // Check for duplicate filters..
                foreach (Guid guid in m_deviceClassFilters)
                {
                    if (guid == deviceClass)
                    {
                        // Prevent re-adding.
                        return;
                    }
                }
                // Add the filter to the native layer.
                NeatInteropWrapper.NeatInteropError err =
                     nCaptureInterop.Instance.ncAddDeviceClassFilter(m_interopObj, deviceClass);
                // The filter is recorded locally only after the native call and its error handling
                // return, so a filter the native layer refused is not kept.
                nCaptureInterop.Instance.HandleInteropError(err);
                
                // Finally, store the filter.
                m_deviceClassFilters.Add(deviceClass);
            }
        }

        public void RemoveDeviceClassFilter(Guid deviceClass)
        {
            if (Guid.Empty == deviceClass) 
            { throw new ArgumentException("The device class cannot be empty.", "deviceClass"); }

            lock (m_filterLock)
            {
                // Look up the filter..
                foreach (Guid guid in m_deviceClassFilters)
                {
                    // A filter that was never added is ignored without calling the native layer.
                    if (guid == deviceClass)
                    {
                        // Remove the filter from the native layer.
                        NeatInteropWrapper.NeatInteropError err =
                            nCaptureInterop.Instance.ncRemoveDeviceClassFilter(m_interopObj, deviceClass);
                        nCaptureInterop.Instance.HandleInteropError(err);
                        // Return straight after Remove because the enumeration cannot continue
                        // over the changed list.
                        m_deviceClassFilters.Remove(guid);
                        return;
                    }
                }                
            }
        }

        /// <summary>
        /// These three properties return the live internal lists, not copies; changes made through
        /// them take no lock and do not reach the native layer.
        /// </summary>
        public ICollection<Guid> DeviceClassFilters { get { return m_deviceClassFilters; } }

        public ICollection<IDeviceReceiver> DeviceReceivers { get { return m_deviceReceivers; } }

        public ICollection<IDevice> Devices { get { return m_devices; } }

        #endregion

        #region Public Methods

        public DeviceManager()
        {
            // The delegate is stored in the field before it is passed to native code.
            m_eventCallback = __DeviceEventCallback;
            m_interopObj = nCaptureInterop.Instance.ncCreateDeviceManager(m_eventCallback);
            m_deviceClassFilters = new List<Guid>();
            m_deviceReceivers = new List<IDeviceReceiver>();
            m_devices = new List<IDevice>();
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// IntPtr.Zero means no native device manager is held.
        /// </summary>
        private IntPtr m_interopObj = IntPtr.Zero;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The native handle is freed and zeroed, so a second Dispose or a later finalizer run
        /// frees nothing again; disposing is true only from Dispose, which then suppresses
        /// finalization.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_interopObj != IntPtr.Zero) 
            {
                nCaptureInterop.Instance.ncDisposeDeviceManager(m_interopObj);
                m_interopObj = IntPtr.Zero;
            }
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Frees the native manager if Dispose was never called; it passes false so
        /// SuppressFinalize is not called.
        /// </summary>
        ~DeviceManager()
        {
            Dispose(false);
        }

        #endregion
    }
}
