/*
 * Drives a backup dialog: StartBackup runs guard steps in order (read-only database files,
 * overwrite confirmation, disk space, saving pending data, stopping database activity) and starts
 * the backup only if each leaves ShouldContinue true. Guards report to the view and clear that
 * shared flag instead of throwing. Results return through the Progress, ErrorOccurred and Complete
 * events wired in the constructor. On completion the database is restarted, the last backup
 * location is recorded and the success or failure workflow is chosen. ValidateFileLocation and
 * GetDefaultBackupFile prepare the path and enable Backup before a run.
 */
using System;
using System.Windows.Forms;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Backup.UI
{
    public class DatabaseBackupPresenter
    {
        #region Dependencies
        private readonly IDatabaseBackupView _view;
        private readonly IDatabaseBackup _backup;
        private readonly IFileUtilities _fileUtilities;
        private readonly IStopDbActivities _stopDbActivities;
        private readonly IPersistDataBeforeBackup _persistDataBeforeBackup;
        private readonly BackupSettings _backupSettings;
        private readonly IBackupDiskSpaceCheck _backupDiskSpaceCheckForBackup;
        private readonly IBackupConfig _backupConfig;
        private readonly IRestartDatabaseActivities _restartDatabaseActivities;
        private readonly IApplicationFacade _applicationFacade;
        private readonly inErrorLogger _errorLogger;
        private readonly IReadOnlyDatabaseCheck _readOnlyDatabaseCheck;
        private readonly IDatabaseLocation _databaseLocation;

        #endregion

        /// <summary>
        /// Shared outcome flag: the guard steps and RestartDatabase write it, and StartBackup,
        /// ValidateFileLocation and BackupCompleteHandler read it after each call; StartBackup
        /// resets it to true so a refusal from an earlier attempt does not block the next one.
        /// </summary>
        public bool ShouldContinue { get; set; }

        public DatabaseBackupPresenter(IDatabaseBackupView view,
                                       IDatabaseBackup backup,
                                       IFileUtilities fileUtilities,
                                       IBackupDiskSpaceCheck backupDiskSpaceCheck,
                                       IPersistDataBeforeBackup persistDataBeforeBackup,
                                       IStopDbActivities stopDbActivities,
                                       BackupSettings backupSettings,
                                       IBackupConfig backupConfig,
                                       IRestartDatabaseActivities restartDatabaseActivities,
                                       IApplicationFacade applicationFacade,
                                       inErrorLogger errorLogger,
                                       IReadOnlyDatabaseCheck readOnlyDatabaseCheck,
                                       IDatabaseLocation databaseLocation
            )
        {
            _view = view;
            _backup = backup;
            _fileUtilities = fileUtilities;
            _backupDiskSpaceCheckForBackup = backupDiskSpaceCheck;
            _stopDbActivities = stopDbActivities;
            _persistDataBeforeBackup = persistDataBeforeBackup;
            _backupSettings = backupSettings;
            _backupConfig = backupConfig;
            _restartDatabaseActivities = restartDatabaseActivities;
            _applicationFacade = applicationFacade;
            _errorLogger = errorLogger;
            _readOnlyDatabaseCheck = readOnlyDatabaseCheck;
            _databaseLocation = databaseLocation;

            _view.CloseDialogAfterBackupError = false;
            // These subscriptions are how results come back after _backup.StartBackup is called;
            // they are never detached here, so the backup object keeps this presenter reachable
            // while it lives.
            _backup.Progress += BackupProgressHandler;
            _backup.ErrorOccurred += BackupErrorHandler;
            _backup.Complete += BackupCompleteHandler;
			ShouldContinue = true;
        }

        /// <summary>
        /// Only shows the message; it does not touch ShouldContinue, so the success or failure
        /// workflow is decided solely in BackupCompleteHandler.
        /// </summary>
        private void BackupErrorHandler(string errorMessage)
        {
            _view.DisplayErrorMessage(errorMessage);
        }

        public string DefaultBackupFileName
        {
            get { return _backup.BackupFileName; }
        }

        /// <summary>
        /// Returns at the first guard that clears ShouldContinue. The read-only and overwrite
        /// checks change nothing, and they come before saving data and stopping database activity,
        /// so a refusal there leaves the running database untouched. Only when all five pass is the
        /// view's path copied into the settings and the backup started.
        /// </summary>
        public void StartBackup()
        {
			ShouldContinue = true;
            // Controls are locked before the checks run; the early returns below only change
            // BackupIsRunning.
            _view.CancelEnabled = false;
            _view.ProgressValue = 0;
            _view.BackupEnabled = false;
            _view.BrowseEnabled = false;

            CheckForReadOnlyDatabaseFiles();

            if (!ShouldContinue)
            {
                _view.BackupIsRunning = false;
                return;
            }

            CheckForExistingBackupAndConfirmOverwrite();
			
			if (!ShouldContinue)
            {
                _view.BackupIsRunning = false;
                return;
            }
			
            // Marked as running only after the read-only and overwrite checks pass; from here each
            // refusal sets it back to false before returning.
            _view.BackupIsRunning = true;

            CheckAvailableDiskSpace();
            if (!ShouldContinue)
            {
                _view.BackupIsRunning = false;
                return;
            }

            PersistDataBeforeBackup();

            if (!ShouldContinue)
            {
                _view.BackupIsRunning = false;
                return;
            }


            // Runs after PersistDataBeforeBackup so pending data is saved before activity stops;
            // once this passes, the database stays stopped until BackupCompleteHandler calls
            // RestartDatabase.
            DisconnectFromDatabaseAndShutdownLucene();

            if (!ShouldContinue)
            {
                _view.BackupIsRunning = false;
                return;
            }

            // Copied here, after any rename made by ValidateFileLocation; BackupCompleteHandler
            // later reads the file name back from these settings.
            _backupSettings.BackupFilePath = _view.BackupFilePath;
            _backup.StartBackup(_backupSettings);
        }

        /// <summary>
        /// Failure is fatal: it is logged, the user is told, and the application is asked to exit
        /// with the incomplete-backup return code. The lines after Exit disable Backup and clear
        /// ShouldContinue, which makes StartBackup return without starting the backup if control
        /// comes back from Exit.
        /// </summary>
        private void DisconnectFromDatabaseAndShutdownLucene()
        {
            try
            {
                _stopDbActivities.Stop();
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseBackupPresenter",
                                      "DisconnectFromDatabaseAndShutdownLucene", e, "Failed to disconnect from db", true);
                string msg = string.Format(
                    "A serious error happened and database backup cannot continue.\n\n{0} will now exit.\n\nIf this problem persists, contact Customer Support.",
                                  Application.ProductName);
                _view.DisplayErrorMessage(msg);
                _applicationFacade.Exit(DatabaseBackup.BACKUP_INCOMPLETE_RETURN_CODE);
                _view.BackupEnabled = false;
                ShouldContinue = false;
            }
        }

        /// <summary>
        /// Same fatal pattern as the disconnect step, but it runs before activity is stopped, so a
        /// failure here exits while the database is still running.
        /// </summary>
        private void PersistDataBeforeBackup()
        {
            try
            {
                _persistDataBeforeBackup.Save();
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseBackupPresenter",
                                      "PersistDataBeforeBackup", e, "Failed to persist data", true);
                string msg = string.Format(
                    "A serious database error has happened and backup cannot continue.\n\n{0} will now exit.\n\nIf the problem persists, contact Customer Support.",
                                  Application.ProductName);
                _view.DisplayErrorMessage(msg);
                _applicationFacade.Exit(DatabaseBackup.BACKUP_INCOMPLETE_RETURN_CODE);
                _view.BackupEnabled = false;
                ShouldContinue = false;
            }
        }

        /// <summary>
        /// Only ever clears the flag, never sets it to true, so it relies on StartBackup having
        /// reset ShouldContinue first.
        /// </summary>
        private void CheckForReadOnlyDatabaseFiles()
        {
            if(_readOnlyDatabaseCheck.ThereAreReadOnlyDatabaseFiles())
            {
                _view.DisplayErrorMessage("Your database located in " + _databaseLocation.GetFilePath()
                                          + " is marked as read-only." +
                                          "\n\nBackup cannot continue until this problem has been corrected.\n\nIf this problem persists, contact Customer Support.");
                ShouldContinue = false;
            }
        }

        /// <summary>
        /// Three cases. An existing read-only file: the user is told and the flag is false. An
        /// existing writable file: the flag takes the user's answer to the overwrite prompt. No
        /// file: true. The read-only test runs even when the file does not exist, but its result is
        /// used only when it does. Example: choosing an existing writable file and declining the
        /// prompt sets false, which stops StartBackup and leaves BackupEnabled unchanged in
        /// ValidateFileLocation.
        /// </summary>
        private void CheckForExistingBackupAndConfirmOverwrite()
        {
            bool fileExists = _fileUtilities.Exists(_view.BackupFilePath);
            var fileIsReadOnly = _fileUtilities.FileIsReadOnly(_view.BackupFilePath);
            if (fileExists)
            {
                if (fileIsReadOnly)
                {
                    _view.NotifyUserCantOverwriteReadonlyFile();
                    ShouldContinue = false;
                    return;
                }
            }
            if (fileExists)
                ShouldContinue = _view.UserWantsToOverwriteBackupFile(_view.BackupFilePath);
            else
                ShouldContinue = true;
        }

        /// <summary>
        /// A throwing space check is logged and reported and stops the run, but unlike the other
        /// failures it does not exit the application. When the check returns false, the root of the
        /// target path and EstimatedSizeRequired, read from the same check object right after the
        /// call, are shown.
        /// </summary>
        private void CheckAvailableDiskSpace()
        {
            bool enoughFreeSpace;
            try
            {
                enoughFreeSpace = _backupDiskSpaceCheckForBackup.EnoughFreeSpaceIsAvailable(_view.BackupFilePath);
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseBackupPresenter",
                                      "CheckAvailableDiskSpace", e, "Failed to check disk space", true);
                _view.DisplayErrorMessage("Could not determine if there is enough free space.");
                ShouldContinue = false;
                return;
            }
            if (!enoughFreeSpace)
            {
                string driveLetter = _fileUtilities.GetRootDir(_view.BackupFilePath);
                _view.ShowSpaceNotAvailableMessage(_backupDiskSpaceCheckForBackup.EstimatedSizeRequired, driveLetter);
                ShouldContinue = false;
            }
        }

        /// <summary>
        /// Values pass straight through from the Progress event, e.g. (40, text) sets the bar to 40
        /// and the status line to that text.
        /// </summary>
        private void BackupProgressHandler(int progressPercent, string backupStepDescription)
        {
            _view.ProgressValue = progressPercent;
            _view.StatusText = backupStepDescription;
        }

        /// <summary>
        /// Clears ShouldContinue before showing the message and exiting, so BackupCompleteHandler
        /// takes the failed workflow even when the backup itself reported success.
        /// </summary>
        private void RestartDatabase()
        {
            try
            {
                _restartDatabaseActivities.Start();
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseBackupPresenter",
                                      "RestartDatabase", e, "Failed to reconnect to database", true);
                ShouldContinue = false;
                string msg = string.Format(
                      "{0} could not connect to your database after the backup.\n\n{0} will now exit.\n\nIf the problem persists, contact Customer Support.",
                      Application.ProductName);

                _view.DisplayErrorMessage(msg);
                _applicationFacade.Exit(DatabaseBackup.BACKUP_INCOMPLETE_RETURN_CODE);
            }
        }

        /// <summary>
        /// Restarts the database first whatever the result, since StartBackup stopped it; a failed
        /// restart turns success into failure. On success, LastBackupDir comes from the view's
        /// current path while LastBackupFile comes from the settings path captured at start, and
        /// the date is local time.
        /// </summary>
        private void BackupCompleteHandler(bool success)
        {
            RestartDatabase();
            if(!ShouldContinue)
            {
                success = false;
            }
            if (success)
            {
                string backUpDir = _fileUtilities.GetFolderFromFullPath(_view.BackupFilePath);
                _backupConfig.LastBackupDate = DateTime.Now;
                _backupConfig.LastBackupDir = backUpDir;
                _backupConfig.LastBackupFile = _fileUtilities.GetFileName(_backupSettings.BackupFilePath);
                _view.RunSuccessfulBackupWorkflow();
            }
            else
            {
                _view.RunFailedBackupWorkflow();
            }
        }

        /// <summary>
        /// Any extension other than ".nwbak" triggers a notice and a rewrite of the view's current
        /// path. With no extension it is appended, e.g. "D:\Backups\data" gives
        /// "D:\Backups\data.nwbak". Otherwise the extension text is replaced, e.g.
        /// "D:\Backups\data.bak" gives "D:\Backups\data.nwbak". The folder tested for writing is
        /// taken from filePath as passed in.
        /// </summary>
        public void ValidateFileLocation(string filePath)
        {
            string backUpDir = _fileUtilities.GetFolderFromFullPath(filePath);
            string backUpFileExtension = _fileUtilities.GetFileExtension(filePath);
            if (backUpFileExtension != ".nwbak")
            {
                _view.NotifyUserInvalidBackupFileNameWillBeChanged();
                string currentFilePath = _view.BackupFilePath;
                if (string.IsNullOrEmpty(backUpFileExtension))
                    _view.BackupFilePath = currentFilePath + ".nwbak";
                else
                    _view.BackupFilePath = currentFilePath.Replace(backUpFileExtension, ".nwbak");               
            }
            
            // An unwritable folder disables Backup and returns before the overwrite prompt is
            // shown; BackupEnabled becomes true only after both checks pass.
            if (!_fileUtilities.CanWriteToPath(backUpDir))
            {
                _view.BackupEnabled = false;
                _view.NotifyUserCantWriteToBackupPath(backUpDir);                
                return;
            }
            CheckForExistingBackupAndConfirmOverwrite();
            if (!ShouldContinue)
            {
                return;
            }
            _view.BackupEnabled = true;
        }

        /// <summary>
        /// Pre-fills the path by joining the last recorded backup folder with the backup's default
        /// file name. When no folder was recorded or it is not writable, the view's path and Backup
        /// button are left as they were.
        /// </summary>
        public void GetDefaultBackupFile()
        {
            if (_backupConfig.LastBackupDir != string.Empty && _fileUtilities.CanWriteToPath(_backupConfig.LastBackupDir))
            {
                _view.BackupFilePath = _fileUtilities.PathCombine(_backupConfig.LastBackupDir, _backup.BackupFileName);
                _view.BackupEnabled = true;
            }
        }
    }
}
