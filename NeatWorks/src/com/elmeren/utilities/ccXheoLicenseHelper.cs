using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using MiraTro.Components.Branding;
using Xheo.Licensing;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The local licence check. A serial number has the form of the activation dialog's four
    /// boxes (8-5-5-5 letters and digits) and must be accepted by the licensing library for this
    /// product. The user's name, e-mail and serial are stored in the licence file with the
    /// profile of the machine they were entered on; the licence is valid only while the stored
    /// serial is accepted and the machine is the same.
    /// </summary>
    internal class ccXheoLicenseHelper : inXheoLicenseHelper
    {
        private static readonly Regex rxSERIAL_NUMBER_FORMAT = new Regex("^[A-Z0-9]{8}-[A-Z0-9]{5}-[A-Z0-9]{5}-[A-Z0-9]{5}$");

        private const string sROOT_TAG = "License";
        private const string sUSER_FULL_NAME_TAG = "UserFullName";
        private const string sUSER_EMAIL_TAG = "UserEmail";
        private const string sSERIAL_NUMBER_TAG = "SerialNumber";
        private const string sMACHINE_PROFILE_HASH_TAG = "MachineProfileHash";

        private readonly string _licenseFile;
        private string _userFullName = "";
        private string _userEmail = "";
        private string _serialNumber = "";
        private string _storedMachineProfileHash = "";

        public ccXheoLicenseHelper()
            : this(ccNameFactory.LICENSE_FILE)
        {
        }

        public ccXheoLicenseHelper(string licenseFile)
        {
            _licenseFile = licenseFile;
            ReadLicenseFile();
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public string UserFullName
        {
            get { return _userFullName; }
        }

        public string UserEmail
        {
            get { return _userEmail; }
        }

        public string ProductName
        {
            get { return ccNameFactory.ACTIVATION_PRODUCT_NAME; }
        }

        public string ProductVersion
        {
            get { return Application.ProductVersion; }
        }

        /// <summary>
        /// A hash of what identifies this machine: its name, processor count and operating system.
        /// </summary>
        public string MachineProfileHash
        {
            get
            {
                string profile = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
                using (SHA1 sha1 = SHA1.Create())
                {
                    byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(profile));
                    return BitConverter.ToString(hash).Replace("-", "");
                }
            }
        }

        /// <summary>
        /// True when the serial number has the right form and the licensing library accepts it
        /// for this product.
        /// </summary>
        public bool SerialNumberIsValid(string serialNumber)
        {
            if (serialNumber == null || !rxSERIAL_NUMBER_FORMAT.IsMatch(serialNumber))
            {
                return false;
            }
            return SerialNumberValidator.IsValid(ProductName, serialNumber);
        }

        public void SaveEnteredData(string userFullName, string userEmail, string serialNumber)
        {
            _userFullName = userFullName ?? "";
            _userEmail = userEmail ?? "";
            _serialNumber = serialNumber ?? "";
            _storedMachineProfileHash = MachineProfileHash;
            WriteLicenseFile();
        }

        public void RemoveEnteredSerialNumber()
        {
            _serialNumber = "";
            WriteLicenseFile();
        }

        /// <summary>
        /// False unless a serial number is stored, it is still accepted, and it was entered on
        /// this machine.
        /// </summary>
        public bool LicenseIsValid()
        {
            return _serialNumber.Length > 0 &&
                   _storedMachineProfileHash == MachineProfileHash &&
                   SerialNumberIsValid(_serialNumber);
        }

        private void ReadLicenseFile()
        {
            if (!File.Exists(_licenseFile))
            {
                return;
            }
            XmlDocument document = new XmlDocument();
            document.Load(_licenseFile);
            _userFullName = ReadValue(document, sUSER_FULL_NAME_TAG);
            _userEmail = ReadValue(document, sUSER_EMAIL_TAG);
            _serialNumber = ReadValue(document, sSERIAL_NUMBER_TAG);
            _storedMachineProfileHash = ReadValue(document, sMACHINE_PROFILE_HASH_TAG);
        }

        private static string ReadValue(XmlDocument document, string tag)
        {
            XmlNode node = document.SelectSingleNode("/" + sROOT_TAG + "/" + tag);
            return node == null ? "" : node.InnerText;
        }

        private void WriteLicenseFile()
        {
            string folder = Path.GetDirectoryName(_licenseFile);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (XmlTextWriter writer = new XmlTextWriter(_licenseFile, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(sROOT_TAG);
                writer.WriteElementString(sUSER_FULL_NAME_TAG, _userFullName);
                writer.WriteElementString(sUSER_EMAIL_TAG, _userEmail);
                writer.WriteElementString(sSERIAL_NUMBER_TAG, _serialNumber);
                writer.WriteElementString(sMACHINE_PROFILE_HASH_TAG, _storedMachineProfileHash);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
