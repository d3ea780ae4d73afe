/*
 * Estimates how much disk a backup needs and compares it with the free space on the target drive.
 * The estimate is the byte size of the database folder plus the index folder, scaled by the
 * multiplier given to the constructor. It is recomputed on every read of EstimatedSizeRequired, so
 * a value set from outside is replaced the next time it is read.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    /// <summary>
    /// Needed space is (database size + index size) times the multiplier, all in bytes from
    /// GetFolderSize.
    /// </summary>
    public class NwbakBackupDiskSpaceCheck : IBackupDiskSpaceCheck {
        private readonly IFileUtilities _fileUtilities;
        private readonly IDatabaseLocation _databaseLocation;
        private readonly int _multiplier;
        private long _estimatedSize;

        public NwbakBackupDiskSpaceCheck(IFileUtilities fileUtilities, IDatabaseLocation databaseLocation, int multiplier) {
            _fileUtilities = fileUtilities;
            _databaseLocation = databaseLocation;
            _multiplier = multiplier;

            // The fields are assigned before this check runs. Zero or a negative multiplier
            // throws, since either would give an estimate of zero or less, which always fits.
            if (_multiplier <= 0) {
                throw new ArgumentOutOfRangeException("multiplier", multiplier, "Multiplier must be greater than zero");
            }
        }

        public bool EnoughFreeSpaceIsAvailable(string backupPath) {
            CalculateEstimatedSize();
            var freeSpace = _fileUtilities.GetDiskFreeSpace(backupPath);
            // The comparison is strict: with an estimate of 300 bytes and exactly 300 bytes free,
            // the check fails.
            return (EstimatedSizeRequired < freeSpace);
        }

        private void CalculateEstimatedSize() {
            EstimatedSizeRequired = (GetDatabaseSize() + GetIndexSize()) * _multiplier;
        }

        public long EstimatedSizeRequired {
            get {
                CalculateEstimatedSize();
                return _estimatedSize;
            }
            set {
                _estimatedSize = value;
            }
        }

        private long GetDatabaseSize() {
            return _fileUtilities.GetFolderSize(_databaseLocation.GetFilePath());
        }

        private long GetIndexSize() {
            // A missing index folder counts as 0 bytes. For example, a 100-byte database with
            // multiplier 3 needs 300 bytes.
            if (!_fileUtilities.DirectoryExists(ccNameFactory.LUCENE_INDEX_FOLDER)) {
                return 0;
            }
            return _fileUtilities.GetFolderSize(ccNameFactory.LUCENE_INDEX_FOLDER);
        }
    }
}
