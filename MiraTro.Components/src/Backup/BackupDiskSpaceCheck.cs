/*
 * Estimates the disk space a backup or restore needs as the database folder size plus the search
 * index folder size, scaled by a multiplier. It compares that estimate with the free space on the
 * target path's disk. The estimate is recomputed from disk every time EstimatedSizeRequired is
 * read.
 */
using System;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Branding;
using MiraTro.Components.Database;
using MiraTro.Components.IO;

namespace MiraTro.Components.Backup
{
    public class BackupDiskSpaceCheck: IBackupDiskSpaceCheck
    {
        private readonly IFileUtilities _fileUtilities;
        private readonly IDatabaseLocation _databaseLocation;
        private readonly int _multiplier;

        private long _estimatedSize;

        public BackupDiskSpaceCheck(IFileUtilities fileUtilities, IDatabaseLocation databaseLocation, int multiplier)
        {
            _fileUtilities = fileUtilities;
            _databaseLocation = databaseLocation;
            _multiplier = multiplier;

            // The check runs after assignment but still inside the constructor, so zero or
            // negative values throw and no instance is ever returned holding them.
            if(_multiplier <= 0)
            {
                throw new ArgumentOutOfRangeException("multiplier", multiplier, "Multiplier must be greater than zero");
            }
        }

        public bool EnoughFreeSpaceIsAvailable(string backupPath)
        {
            CalculateEstimatedSize();

            var availableDiskSpace = _fileUtilities.GetDiskFreeSpace(backupPath);
            // The comparison is strict: free space exactly equal to the estimate counts as not
            // enough. Example: a 200 MB database and a 50 MB index with multiplier 2 need 500 MB.
            return (EstimatedSizeRequired < availableDiskSpace);
        }

        private void CalculateEstimatedSize()
        {
            // estimated size is the size of the database + the size of the lucene index
            EstimatedSizeRequired = (GetDatabaseSize() + GetIndexSize()) * _multiplier;
        }

        public long EstimatedSizeRequired
        {
            // The getter recalculates before returning, so any value assigned through the setter
            // is replaced on the next read.
            get
            {
                CalculateEstimatedSize();
                return _estimatedSize;
            }
            set { _estimatedSize = value; }
        }

        private long GetDatabaseSize()
        {
            return _fileUtilities.GetFolderSize(_databaseLocation.GetFilePath());
        }

        private long GetIndexSize()
        {
            // A missing index folder counts as zero bytes instead of making the check fail.
            if(!_fileUtilities.DirectoryExists(ccNameFactory.LUCENE_INDEX_FOLDER))
            {
                return 0;
            }

            return _fileUtilities.GetFolderSize(ccNameFactory.LUCENE_INDEX_FOLDER);
        }
    }
}
