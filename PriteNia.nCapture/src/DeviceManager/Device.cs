using System;

namespace PriteNia.nCapture.DeviceManager
{
    /// <summary>
    ///   Models a physical device. A device is the encapsulation of the 
    /// physical device identifiers. These identifiers can be used to
    /// match driver updates to devices.
    /// </summary>
    public class Device : IDevice, IDisposable
    {
        #region IDevice Members


        /// <remarks>
        /// Barcode Readers, for example, may 
        /// not populate this field. However, it can be used
        /// in conjunction with the VendorId to identify a 
        /// device.
        /// </remarks>
        public string VendorId { get { return m_vendorId; } }

        /// <remarks>
        /// Barcode Readers, for example, may not populate this field. However,
        /// This field is often used in conjuction with the VendorId to identify
        /// a device.
        /// </remarks>
        public string ProductId { get { return m_productId; } }

        public string DriverKey { get { return m_driverKey; } }

        public string Name { get { return m_name; } }

        #endregion

        #region Private Fields

        private string m_vendorId;
        private string m_productId;
        private string m_driverKey;
        private string m_name;

        #endregion

        #region Public Methods

        /// <remarks>
        /// The VendorId and PorductId are sourced from the  
        /// Device Interface path for a given device. Not all devices
        /// populate the VendorId and/or ProductId. However, for those
        /// who do, these fields can be used to distinguish between devices.
        /// Additionally, if the device does populate this data, it is likely
        /// that future drivers that support this device will match this device
        /// by checking both the VendorId and the ProductId.
        /// </remarks>

        /// <summary>
        /// Compares one device to another, and determines equality.
        /// </summary>
        /// <param name="deviceA"></param>
        /// <param name="deviceB"></param>
        /// <returns>
        /// True, if the objects are identical. False, otherwise.
        /// </returns>
        public static bool operator ==(Device deviceA, IDevice deviceB)
        {
            // Equality uses only VendorId and ProductId. Name and DriverKey play no part, so
            // "ABC"/"123" named "Scanner" equals "ABC"/"123" named "Camera". String.CompareTo is a
            // culture-sensitive comparison, and 0 means equal.
            if (ReferenceEquals(deviceA, null) || ReferenceEquals(deviceB, null))
            {
                return ReferenceEquals(deviceA, deviceB);
            }
            return (deviceA.VendorId.CompareTo(deviceB.VendorId) == 0 &&
                deviceA.ProductId.CompareTo(deviceB.ProductId) == 0 );
        }

        /// <summary>
        /// Compares one device with another, returns inquality.
        /// </summary>
        /// <param name="deviceA"></param>
        /// <param name="deviceB"></param>
        /// <returns>
        /// True, if the objects differ. False, otherwise.
        /// </returns>
        /// <remarks>
        /// Read about operator overloading to understand why this method can be declared this way.
        /// </remarks>
        public static bool operator !=(Device deviceA, IDevice deviceB)
        {
            // Same ids as ==, negated.
            return !(deviceA == deviceB);
        }
 
        /// <summary>
        /// Tests two objects for equality. If both are of type Device, then those objects
        /// are tested with the overloaded == operator. Otherwise, false is returned.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only Device instances can be equal here. Other IDevice implementations return false,
            // even though == would accept them.
            IDevice dev = obj as Device;
            // dev is typed IDevice, so this test is a reference comparison and does not reach the
            // overloaded operator.
            if (dev == null) { return false; }

            return (this == dev);
            
        }

        /// <summary>
        /// Tests this instance for equality with another Device object.
        /// </summary>
        /// <param name="device">The device to test for equality with this instance.</param>
        public bool Equals(IDevice device)
        {
            // The left operand is Device, so this uses the overloaded id comparison.
            return (this == device);
        }
 
        /// <summary>
        /// Calculates the HashCode for this object.
        /// </summary>
        /// <returns>A new HashCode instance for this device object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Encapsulation constructor sets all default values.
        /// </summary>
        public Device()
        {
            // Empty strings give the ids a non-null starting value. The four-argument constructor
            // overwrites them, so nulls passed there replace these.
            m_vendorId = String.Empty;
            m_productId = String.Empty;
            m_name = String.Empty;
            m_driverKey = String.Empty;
        }

        /// <summary>
        /// This constructor is reserved for internal implementation.
        /// </summary>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        /// <param name="name"></param>
        /// <param name="driverKey"></param>
        public Device(string vid, string pid, string name, string driverKey)
            : this()
        {
            m_vendorId = vid;
            m_productId = pid;
            m_name = name;
            m_driverKey = driverKey;
        }

        /// <summary>
        /// Converts this instance into a simple string sequence.
        /// </summary>
        /// <example>
        ///   Logitech_CameraMin
        /// </example>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // The form is vendor, underscore, product. VendorId "ABC" and ProductId "123" give
            // "ABC_123". Empty ids give "_".
            return String.Format("{0}_{1}", VendorId, ProductId);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion
    }
}
