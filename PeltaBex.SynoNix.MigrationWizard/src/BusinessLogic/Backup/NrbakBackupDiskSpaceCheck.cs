using System;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    /// <summary>
    /// Estimates needed space as (database size + search index size) × multiplier and compares it
    /// with the free space at the target.
    /// </summary>
    public class NrbakBackupDiskSpaceCheck : IBackupDiskSpaceCheck
    {
        private readonly IFileUtilities _fileUtilities;
        private readonly SqlExpressUtil _expressUtil;
        private readonly int _multiplier;
        private long _estimatedSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="NrbakBackupDiskSpaceCheck"/> class.
        /// </summary>
        /// <param name="fileUtilities">The file utilities.</param>
        /// <param name="expressUtil">The express util.</param>
        /// <param name="multiplier">The multiplier.</param>
        public NrbakBackupDiskSpaceCheck(IFileUtilities fileUtilities, SqlExpressUtil expressUtil, int multiplier)
        {
            if (expressUtil == null) throw new ArgumentNullException("expressUtil");

            _fileUtilities = fileUtilities;
            _expressUtil = expressUtil;
            _multiplier = multiplier;
            // The multiplier is assigned before this check, but a failing check throws, so no
            // object with a non-positive multiplier is ever returned.
            if (_multiplier <= 0) throw new ArgumentOutOfRangeException("multiplier", multiplier, "Multiplier must be greater than zero");
        }

        /// <summary>
        /// Determines whether [is enough free space is available] [the specified backup path].
        /// </summary>
        /// <param name="backupPath">The backup path.</param>
        /// <returns>
        /// 	<c>true</c> if [is enough free space is available] [the specified backup path]; otherwise, <c>false</c>.
        /// </returns>
        public bool EnoughFreeSpaceIsAvailable(string backupPath)
        {
            CalculateEstimatedSize();

            var freeSpace = _fileUtilities.GetDiskFreeSpace(backupPath);
            // Strictly less than: free space exactly equal to the estimate fails.
            return EstimatedSizeRequired < freeSpace;
        }

        // Calculates the estimated size.
        private void CalculateEstimatedSize()
        {
            EstimatedSizeRequired = (_expressUtil.GetTotalDatabaseSize() + GetIndexSize())*_multiplier;
        }

        /// <summary>
        /// Gets or sets the size of the estimated.
        /// </summary>
        /// <value>The size of the estimated.</value>
        public long EstimatedSizeRequired
        {
            // Every read recalculates, so the setter's value is overwritten on the next get. Each
            // get queries the database size again.
            get
            {
                CalculateEstimatedSize(); 
                return _estimatedSize;
            }
            set
            {
                _estimatedSize = value;
            }
        }

        private long GetIndexSize()
        {
            // A missing index folder counts as zero bytes.
            if (!_fileUtilities.DirectoryExists(ccNameFactory.LUCENE_INDEX_FOLDER))
                return 0;

            return _fileUtilities.GetFolderSize(ccNameFactory.LUCENE_INDEX_FOLDER);
        }
    }
}
