/*
 * Restores a password-protected zipped backup into SQL Server Express by overriding the base
 * class's RestoreDatabase step. The archive is unpacked into the temporary folder, one connection
 * on the named instance restores nrprofessional and then ImageDB1 to ImageDB10 into the database
 * folder, and the search index folder is copied if the backup has one. Progress is reported at
 * fixed points: 0, 20, then 25 to 79 for the images, 90 and 100.
 */
using System;
using System.IO;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    /// <summary>
    /// Restores an old backup (.nrbak) into SQL Server Express: unpacks it, restores
    /// nrprofessional and ImageDB1-10 from their .bak files into the database folder, and copies
    /// the search index.
    /// </summary>
    internal class NrbakRestore : BaseDataRestore
    {
        /// <summary>
        /// The oldest backup version the upgrade scripts can bring forward (Jasmyn 2.1.3 is the
        /// first of them).
        /// </summary>
        public static Version EarliestSupportedLegacyDatabaseVersion = new Version(2, 1, 0);

        /// <summary>
        /// Every restore goes through a connection to this SQL Server Express instance.
        /// </summary>
        private const string INSTANCE_NAME = "NR2007";
        private readonly SqlExpressUtil _expressUtil;
        private readonly IZipFacade _zipFacade = new ZipFacade();

        /// <summary>
        /// Only expressUtil is null-checked here; the other dependencies go to the base
        /// constructor.
        /// </summary>
        public NrbakRestore(IDataRestorePreReqCheck preRestoreReqCheck, IBackupFileAttributeReader attributeReader, IFileUtilities fileUtilities, SqlExpressUtil expressUtil, inErrorLogger logger)
            : base(preRestoreReqCheck, attributeReader, fileUtilities, logger) {
            if (expressUtil == null) {
                throw new ArgumentNullException("expressUtil");
            }
            _expressUtil = expressUtil;
        }

        protected override void RestoreDatabase(FileInfo backupFile, DirectoryInfo dbLocation, DirectoryInfo indexLocation, DirectoryInfo tempDirForRestore) {
            NotifyProgressChanged(0, "Extracting backup file.");
            _zipFacade.Unzip(backupFile.FullName, tempDirForRestore.FullName, CryptKeeper.DatabaseBackupPassword);

            // The file lists are read at fixed positions: MainDataFiles at 0 and ImageDataFiles at
            // 0 to 9.
            var backupLocation = new ExpressBackupDatabaseLocation(tempDirForRestore.FullName);
            // A single connection to master serves all eleven restores. It is disposed after the
            // loop, before the index copy starts.
            using (var connection = _expressUtil.GetSQLServerConnection("master", INSTANCE_NAME)) {
                connection.Open();
                NotifyProgressChanged(20, "Restoring metadata.");
                _expressUtil.RestoreNow(connection, dbLocation, "nrprofessional", backupLocation.MainDataFiles[0], true);

                // Images follow the metadata: 10 databases over 25-85%.
                for (int i = 1; i <= 10; i++) {
                    // Each step is reported before its restore and moves by 6 points: i = 1 gives
                    // 25, i = 10 gives 25 + 9 * 6 = 79.
                    NotifyProgressChanged(25 + ((i - 1) * 6), "Restoring image database " + i + " of " + 10);
                    _expressUtil.RestoreNow(connection, dbLocation, "ImageDB" + i, backupLocation.ImageDataFiles[i - 1], true);
                }
            }

            NotifyProgressChanged(90, "Restoring index files.");
            var indexFolder = Path.Combine(tempDirForRestore.FullName, ccNameFactory.LUCENE_FOLDER_NAME);
            // The index folder is optional. When it is missing, nothing is copied and no error is
            // raised.
            if (FileUtilities.DirectoryExists(indexFolder)) {
                FileUtilities.CopyDirectory(indexFolder, indexLocation.FullName);
            }
            NotifyProgressChanged(100, "Restore complete.");
        }
    }
}
