/*
 * Prepares everything a database backup needs before any data is written. It resets the temporary
 * folder, starts the server and confirms all databases exist and connect, checks free disk space,
 * and finally saves data and stops database activity. DoesSatisfyRequirements runs these four
 * stages in a fixed order and returns the first Failed result, so the caller can show that stage's
 * message. The file, space and preparation stages turn exceptions into Failed results, while the
 * server stage lets them propagate. Progress from 0 to 100 is raised through ProgressChanged
 * between stages.
 */
using System;
using System.IO;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    internal class NrbakBackupPreReqCheck : IDataBackupPreReqCheck
    {
        private readonly IExpressUtil _expressUtil;
        private readonly IServiceController _sqlServiceController;
        private readonly IBackupDiskSpaceCheck _diskSpaceCheckForBackup;
        private readonly IStopDbActivities _stopDbActivities;
        private readonly IFileUtilities _fileUtilities;
        private readonly inErrorLogger _errorLogger;
        private readonly IPersistDataBeforeBackup _persistDataBeforeBackup;

        /// <summary>
        /// Starting with an empty handler means ProgressChanged can be raised without a null check,
        /// even when nobody has subscribed.
        /// </summary>
        public event WorkflowProgressEventHandler ProgressChanged = (s, e) => { return; };

        public NrbakBackupPreReqCheck(IExpressUtil expressUtil, IServiceController sqlServiceController, IBackupDiskSpaceCheck diskSpaceCheckForBackup, IStopDbActivities stopDbActivities, IFileUtilities fileUtilities, inErrorLogger errorLogger, IPersistDataBeforeBackup persistDataBeforeBackup) {
            if (expressUtil == null) {
                throw new ArgumentNullException("expressUtil");
            }
            if (sqlServiceController == null) {
                throw new ArgumentNullException("sqlServiceController");
            }
            if (diskSpaceCheckForBackup == null) {
                throw new ArgumentNullException("diskSpaceCheckForBackup");
            }
            if (stopDbActivities == null) {
                throw new ArgumentNullException("stopDbActivities");
            }
            if (fileUtilities == null) {
                throw new ArgumentNullException("fileUtilities");
            }
            if (errorLogger == null) {
                throw new ArgumentNullException("errorLogger");
            }
            if (persistDataBeforeBackup == null) {
                throw new ArgumentNullException("persistDataBeforeBackup");
            }
            _expressUtil = expressUtil;
            _sqlServiceController = sqlServiceController;
            _diskSpaceCheckForBackup = diskSpaceCheckForBackup;
            _stopDbActivities = stopDbActivities;
            _fileUtilities = fileUtilities;
            _errorLogger = errorLogger;
            _persistDataBeforeBackup = persistDataBeforeBackup;
        }

        /// <summary>
        /// Saving data and stopping database activity come last, so nothing is stopped when the
        /// folder, server or disk-space stage fails.
        /// </summary>
        public WorkflowResult DoesSatisfyRequirements(BackupSettings backupSettings, IDatabaseLocation dbLocation) {
            NotifyProgressChanged(0, "Preparing backup resources.");
            WorkflowResult preReqResult = CleanAndPrepareBackupResources(backupSettings);
            if (preReqResult.Result == Result.Failed) {
                return preReqResult;
            }

            NotifyProgressChanged(20, "Ensuring database availability.");
            preReqResult = EnsureDatabaseAvailability();
            if (preReqResult.Result == Result.Failed) {
                return preReqResult;
            }

            NotifyProgressChanged(40, "Validating free space.");
            preReqResult = ValidateFreeSpace(backupSettings);
            if (preReqResult.Result == Result.Failed) {
                return preReqResult;
            }

            NotifyProgressChanged(90, "Preparing database for backup.");
            preReqResult = PrepareDatabase();
            if (preReqResult.Result == Result.Failed) {
                return preReqResult;
            }

            NotifyProgressChanged(100, "Backup pre-requirement check complete.");
            // On success the individual stage messages are dropped and an empty message is
            // returned.
            return new WorkflowResult { Result = Result.Succeeded, Message = string.Empty };
        }

        /// <summary>
        /// Saving comes before stopping. Either failure is returned with a fixed message, and the
        /// exception itself is discarded without being logged.
        /// </summary>
        private WorkflowResult PrepareDatabase() {
            try {
                _persistDataBeforeBackup.Save();
            }
            catch (Exception) {
                return new WorkflowResult {Result = Result.Failed, Message = "Could not persist data before the backup."};
            }

            try {
                _stopDbActivities.Stop();
            }
            catch (Exception) {
                return new WorkflowResult { Result = Result.Failed, Message = "Could not stop interaction with the database before the backup." };
            }

            return new WorkflowResult {Result = Result.Succeeded, Message = "Database successfully prepared for backup."};
        }

        /// <summary>
        /// Empties or creates the temporary folder and removes any file left at BackupFilePath,
        /// which NrbakBackup later moves its archive onto.
        /// </summary>
        private WorkflowResult CleanAndPrepareBackupResources(BackupSettings backupSettings) {
            try {
                _fileUtilities.EnsureCleanDirectoryExists(new DirectoryInfo(backupSettings.TempDbBackupPath));
                if (_fileUtilities.Exists(backupSettings.BackupFilePath)) {
                    _fileUtilities.Delete(backupSettings.BackupFilePath);
                }
                return new WorkflowResult { Result = Result.Succeeded, Message = "Backup resources prepared." };
            }
            catch (Exception ex) {
                _errorLogger.logError("DatabaseBackup", "StartBackup", ex, "Failed to check disk space", true);
                return new WorkflowResult {Result = Result.Failed, Message = "Could not determine if there is enough free space."};
            }
        }

        /// <summary>
        /// Each check depends on the one before it: files are checked only after the service
        /// starts, and connections only after every database is found.
        /// </summary>
        private WorkflowResult EnsureDatabaseAvailability() {
		    if (!_sqlServiceController.Start()) {
                return new WorkflowResult { Result = Result.Failed, Message = "Could not start the database server." };
            }

		    bool filesExist = VerifyDatabaseIsComplete();
            
            if (!filesExist) {
                return new WorkflowResult { Result = Result.Failed, Message = "Could not locate all database files."};
            }

            if(!_expressUtil.ValidateDatabaseConnections(30)) {
                return new WorkflowResult { Result = Result.Failed, Message = "Could not validate all database connections." };
            }

            return new WorkflowResult { Result = Result.Succeeded, Message = "Database server successfully started."};
        }

        private bool VerifyDatabaseIsComplete() {
            return _expressUtil.DatabasesExist();
        }

        /// <summary>
        /// Checks the folder that will hold the final backup file, not the temporary folder. On a
        /// shortage, the failure message names the drive and the estimated size.
        /// </summary>
        private WorkflowResult ValidateFreeSpace(BackupSettings backupSettings) {
            try {
                long bytes = 0;
                string drive = string.Empty;
                if (!CheckAvailableDiskSpace(backupSettings.BackupFilePath, out bytes, out drive)) {
                    // 1048576 is bytes per megabyte (2^20), and the cast truncates. An estimate of
                    // 524,300,000 bytes therefore shows as 500.
                    int megabytes = (int)(bytes/1048576.0);
                    string message = String.Format(
                        "There is not enough free disk space on {0} to execute the backup. Please free at least {1} Megabytes to continue.", drive, megabytes);
                    return new WorkflowResult { Result = Result.Failed, Message = message};
                }
                return new WorkflowResult { Result = Result.Succeeded, Message = "Required disk space exists."};
            }
            catch (Exception ex) {
                _errorLogger.logError("DatabaseBackup", "StartBackup", ex, "Failed to check disk space", true);
                return new WorkflowResult { Result = Result.Failed, Message = "Could not determine if there is enough free space." };
            }
        }

        /// <summary>
        /// The out values carry real data only when space is short: the drive root for the message
        /// and the size estimate. When space suffices they are empty and zero.
        /// </summary>
        private bool CheckAvailableDiskSpace(string saveToFile, out long estimatedSize, out string rootDir) {
            var saveToDir = Path.GetDirectoryName(saveToFile);
            // Only the directory is checked; for example, D:\Backups\data.bak is checked as
            // D:\Backups.
            var enoughSpace = _diskSpaceCheckForBackup.EnoughFreeSpaceIsAvailable(Path.GetDirectoryName(saveToFile));

            if (!enoughSpace) {
                rootDir = _fileUtilities.GetRootDir(saveToDir);
                estimatedSize = _diskSpaceCheckForBackup.EstimatedSizeRequired;
            } else {
                rootDir = string.Empty;
                estimatedSize = 0L;
            }

            return enoughSpace;
        }

        /// <summary>
        /// Raises ProgressChanged synchronously, using this check's own 0 to 100 scale.
        /// </summary>
        private void NotifyProgressChanged(int progressPercent, string description) {
            WorkflowProgressEventArgs e = new WorkflowProgressEventArgs(progressPercent, description);
            this.ProgressChanged(this, e);
        }
    }
}
