/*
 * Moves newer tax data from the web to the local file, then from the file to the database, in that
 * order. UpdateTaxData compares the disk version with the remote descriptor, downloads and saves
 * the set only when it is newer, then copies disk data to the database when the database is
 * behind. Two static flags, shared by all instances, record the outcome.
 */
using System;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Logging;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxInfoUpdateController : ITaxInfoUpdateController
    {
        /// <summary>
        /// Set to true once the database receives disk data; nothing in this class resets it.
        /// </summary>
        public static bool WasTaxInfoUpdated;

        public static bool ErrorOccurredParsingTaxData;

        private readonly ITaxDataWebAccess _webAccess;
        private readonly ITaxDataDiskAccess _diskAccess;
        private readonly ITaxDataDbAccess _dbAccess;

        public TaxInfoUpdateController(
            ITaxDataWebAccess webAccess, 
            ITaxDataDiskAccess diskAccess,
            ITaxDataDbAccess dbAccess)
        {
            if (webAccess == null)
            {
                throw new ArgumentNullException("webAccess");
            }
            if (diskAccess == null)
            {
                throw new ArgumentNullException("diskAccess");
            }
            if (dbAccess == null)
            {
                throw new ArgumentNullException("dbAccess");
            }

            _webAccess = webAccess;
            _diskAccess = diskAccess;
            _dbAccess = dbAccess;
        }

        public void UpdateTaxData()
        {
            // Read outside the try, so a missing file gives NoVersion, but a parse error from a
            // corrupt file goes to the caller unlogged.
            Version diskVersion = _diskAccess.Read().Version;

            try
            {
                if (!_webAccess.DoesInternetAccessExist())
                {
                    // Without network access the method ends here and skips the database step,
                    // even if disk data is newer.
                    return;
                }

                TaxDataFileInfo taxDataFileInfo = _webAccess.GetLatestTaxDataInfoFile();
                if (diskVersion.CompareTo(taxDataFileInfo.Version) < 0)
                {
                    TaxDataSet dataSet = _webAccess.Read(taxDataFileInfo);
                    // An empty set from a failed download is not newer than the disk data.
                    if (diskVersion.CompareTo(dataSet.Version) < 0)
                    {
                        _diskAccess.Write(dataSet);
                        // Re-reading takes the version from what was written. For example, with
                        // disk at 1.0.0 and remote at 1.1.0, diskVersion becomes 1.1.0 and a
                        // database at 1.0.0 is updated below.
                        diskVersion = _diskAccess.Read().Version;
                    }
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("TaxInfoUpdateController", "UpdateTaxData", ex, 
                    "There was a problem reading tax information from the web.", false, true);
                ErrorOccurredParsingTaxData = true;
                // Returning here skips the database sync after any web or parse failure.
                return;
            }

            Version dbVersion = _dbAccess.GetCurrentVersionInUse();
            // A database at the same or a newer version is left alone.
            if (dbVersion.CompareTo(diskVersion) >= 0)
            {
                return;
            }

            TaxDataSet dataSetDisk = _diskAccess.Read();
            _dbAccess.Write(dataSetDisk);
            WasTaxInfoUpdated = true;
        }
    }
}
