using System;
using System.Collections.Generic;

namespace PriteNia.nCapture.DeviceManager
{
    /// <summary>
    /// A connected hardware device, known by its vendor and product ids.
    /// </summary>
    public interface IDevice
    {
        string VendorId { get; }
        string ProductId { get; }
        string DriverKey { get; }
        string Name { get; }
    }

    /// <summary>
    /// Receives the device and power notifications of a device manager.
    /// </summary>
    public interface IDeviceReceiver
    {
        void NotifyDeviceConnected(IDevice device);
        void NotifyDeviceRemoved(IDevice device);
        void NotifySystemSuspend();
        void NotifySystemResume();
    }

    /// <summary>
    /// Watches the devices of the registered device classes and tells its receivers about them.
    /// </summary>
    public interface IDeviceManager : IDisposable
    {
        event EventHandler<DeviceEventArgs> OnDeviceEvent;

        void ConnectReceiver(IDeviceReceiver receiver);
        void DisconnectReceiver(IDeviceReceiver receiver);
        void AddDeviceClassFilter(Guid deviceClass);
        void RemoveDeviceClassFilter(Guid deviceClass);

        ICollection<Guid> DeviceClassFilters { get; }
        ICollection<IDeviceReceiver> DeviceReceivers { get; }
        ICollection<IDevice> Devices { get; }
    }

    /// <summary>
    /// The events the native device manager reports. The values cross the interop boundary.
    /// </summary>
    public enum NCDeviceEvent
    {
        DeviceConnected = 0,
        DeviceRemoved,
        SystemSuspend,
        SystemResume
    }

    public class DeviceEventArgs : EventArgs
    {
        private readonly IDevice m_device;
        private readonly NCDeviceEvent m_eventType;

        public DeviceEventArgs(IDevice device, NCDeviceEvent eventType)
        {
            m_device = device;
            m_eventType = eventType;
        }

        public IDevice Device
        {
            get { return m_device; }
        }

        public NCDeviceEvent EventType
        {
            get { return m_eventType; }
        }
    }
}
