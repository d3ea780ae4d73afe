/*
 * Holds the version and download location read from the remote tax info descriptor.
 */
using System;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataFileInfo
    {
        /// <summary>
        /// Shared "no data" version, also used by empty TaxDataSet instances.
        /// </summary>
        public static Version NoVersion = new Version(0, 0, 0);

        public TaxDataFileInfo()
        {
            Version = NoVersion;
            Uri = String.Empty;
        }

        public Version Version { get; set; }

        public string Uri { get; set; }
    }
}
