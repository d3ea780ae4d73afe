/*
 * Builds a password-protected zip holding database backups, the index folder and a version entry,
 * then moves the zip to the requested backup path. SQL backups of nrprofessional, the optional
 * NRQueue and ImageDB1 to ImageDB10 are first written as .bak files into the temporary folder. The
 * archive is assembled at TempDbBackupFile, and the .bak files go in last. The finished archive is
 * moved to BackupFilePath only after every part is in, with progress reported in fixed steps from
 * 0 to 100.
 */
using System;
using System.IO;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    internal class NrbakBackup : BaseDataBackup
    {
        private const string VERSION_TEXT_FILE_NAME = "Version.txt";
        private readonly IExpressUtil _expressDBUtil;
        private readonly IZipFacade _zipFacade;

        public NrbakBackup(IExpressUtil expressDbUtil, IDataBackupPreReqCheck preRestoreReqCheck, IFileUtilities fileUtilities, IZipFacade zipFacade, inErrorLogger errorLogger)
            : base(preRestoreReqCheck, fileUtilities, errorLogger)
        {
            if (expressDbUtil == null) {
                throw new ArgumentNullException("expressDbUtil");
            }
            if (zipFacade == null) {
                throw new ArgumentNullException("zipFacade");
            }
            _expressDBUtil = expressDbUtil;
            _zipFacade = zipFacade;
        }

        /// <summary>
        /// The archive is built at the temporary path and only then moved, so BackupFilePath
        /// receives a complete file. Progress 95 marks the move.
        /// </summary>
        protected override void BackupDatabase(BackupSettings backupSettings, IDatabaseLocation dbLocation) {
            NotifyProgressChanged(0, "Beginning backup.");
            CreateBackupFile(backupSettings);
            NotifyProgressChanged(95, "Moving backup file");
            MoveBackupFile(backupSettings);
            NotifyProgressChanged(100, "Backup complete");
         }

        private void CreateBackupFile(BackupSettings backupSettings) {
            var sqlExpress = _expressDBUtil.GetSQLServerInstance();

            NotifyProgressChanged(1, "Backing up metadata");

            // nrprofessional is always backed up. Its .bak is zipped later, together with the
            // other fixed names.
            _expressDBUtil.BackupNow(
             sqlExpress, "nrprofessional", Path.Combine(backupSettings.TempDbBackupPath, "nrprofessional.bak"));

            // NRQueue is optional, so it is backed up and zipped only when the database exists.
            if (_expressDBUtil.DoesDatabaseExist("NRQueue")) {
                _expressDBUtil.BackupNow(
                    sqlExpress, "NRQueue", Path.Combine(backupSettings.TempDbBackupPath, "NRQueue.bak"));
                _zipFacade.AddFileToZip(backupSettings.TempDbBackupFile, Path.Combine(backupSettings.TempDbBackupPath, "NRQueue.bak"), backupSettings.BackupFilePassword);
            }

            for (int i = 1; i <= 10; i++) {
                string databaseName = "ImageDB" + i;
                // Progress is 6 + (i - 1) * 4, so it reads 6, 10, ... 42 for databases 1 to 10.
                NotifyProgressChanged(6 + ((i-1)*4), "Backing up image database " + i + " of " + 10);
                _expressDBUtil.BackupNow(
                    sqlExpress, databaseName, Path.Combine(backupSettings.TempDbBackupPath, databaseName + ".bak"));
            }

            // The SQL connection is closed once all backups are written, because the remaining
            // steps only work on files.
            sqlExpress.DisConnect();

            // A missing index folder is skipped rather than failing the backup.
            if (Directory.Exists(backupSettings.LucenePath)) {
                NotifyProgressChanged(45, "Adding index files to zip.");
                _zipFacade.AddFolderToZip(backupSettings.TempDbBackupFile, backupSettings.LucenePath, backupSettings.BackupFilePassword);
            }

            NotifyProgressChanged(46, "Adding version information to zip.");
            // new Version throws if the settings string cannot be parsed, which stops the backup
            // before any .bak file is archived.
            var version = new Version(backupSettings.Version);
            var fileContents = version.Major + "." + version.Minor + "." + version.Build;
            _zipFacade.AddVirtualFileToZip(backupSettings.TempDbBackupFile, VERSION_TEXT_FILE_NAME, fileContents, backupSettings.BackupFilePassword);

            // The file list comes from the fixed names, not a directory listing, so NRQueue.bak is
            // archived separately above.
            ExpressBackupDatabaseLocation dbLocation = new ExpressBackupDatabaseLocation(backupSettings.TempDbBackupPath);
            int fileCount = dbLocation.AllFiles.Count;
            // With the eleven fixed names, 46 / 11 is 4 under integer division. Archiving progress
            // therefore reads 48, 52, ... 88 and stays below the 95 used for the move.
            var backupFileIncrement = 46/fileCount;
            for (int i = 0; i < fileCount; i++) {
                NotifyProgressChanged(48+(i*backupFileIncrement), "Archiving database backup file " + (i+1) + " of " + fileCount);
                // Each path is the temporary folder joined with a fixed name, which matches the
                // paths BackupNow wrote above.
                _zipFacade.AddFileToZip(backupSettings.TempDbBackupFile, dbLocation.AllFiles[i], backupSettings.BackupFilePassword);
            }
        }

        private void MoveBackupFile(BackupSettings backupSettings) {
            // NrbakBackupPreReqCheck deletes any file already at BackupFilePath before the backup
            // starts, so an older file there is gone when this move runs.
            FileUtilities.Move(backupSettings.TempDbBackupFile, backupSettings.BackupFilePath);
        }
    }
}
