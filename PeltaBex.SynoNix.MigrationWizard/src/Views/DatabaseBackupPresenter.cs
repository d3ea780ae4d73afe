/*
 * Runs a database backup dialog: it checks a chosen backup path, confirms overwrites with the
 * user, starts the backup and reacts to the backup's progress and completion events. The
 * constructor subscribes to the backup's ProgressChanged and Completed events, so StartBackup only
 * launches the work and the handlers update the view later. ShouldContinue is shared state: the
 * overwrite check sets it, StartBackup resets it to true, and a failed database restart sets it
 * false. On completion, database activities are restarted before the result is reported, and a
 * success records the date, folder and file name in the backup config.
 */
using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public class DatabaseBackupPresenter
    {
        private readonly IDatabaseBackupView _view;
        private readonly IDataBackup _backup;
        private readonly IFileUtilities _fileUtilities;
        private readonly BackupSettings _backupSettings;
        private readonly IBackupConfig _backupConfig;
        private readonly IRestartDatabaseActivities _restartDatabaseActivities;
        private readonly IApplicationFacade _applicationFacade;
        private readonly inErrorLogger _errorLogger;
        private readonly IDatabaseLocation _databaseLocation;
        private readonly PreviousApplicationFinder _finder;

        public bool ShouldContinue { get; set; }

        public string GetDefaultBackupFileName(string directory)
        {
            // Month and day are not zero-padded, and this first candidate has no numeric suffix.
            string backupFileName = "NW_Backup_" + DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year + ".nrbak";

            int fileIndex = 1;
            // Probes the real file system directly, not through _fileUtilities. When the name is
            // taken, suffixes _1, _2 and so on are tried until a free name is found, so the first
            // collision yields a name ending in "_1.nrbak".
            while (System.IO.File.Exists(System.IO.Path.Combine(directory, backupFileName)))
            {
                backupFileName = "NW_Backup_" + DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year + "_" + fileIndex + ".nrbak";
                fileIndex++;
            }
            return backupFileName;
        }

        public DatabaseBackupPresenter(
            IDatabaseBackupView view,
            IDataBackup backup,
            IFileUtilities fileUtilities,
            BackupSettings backupSettings,
            IBackupConfig backupConfig,
            IRestartDatabaseActivities restartDatabaseActivities,
            IApplicationFacade applicationFacade,
            inErrorLogger errorLogger,
            IDatabaseLocation databaseLocation,
            PreviousApplicationFinder finder)
        {
            // Only finder is null-checked; a null view or backup fails a few lines later when the
            // constructor dereferences it.
            if (finder == null) throw new ArgumentNullException("finder");

            this._view = view;
            this._backup = backup;
            this._fileUtilities = fileUtilities;
            this._backupSettings = backupSettings;
            this._backupConfig = backupConfig;
            this._restartDatabaseActivities = restartDatabaseActivities;
            this._applicationFacade = applicationFacade;
            this._errorLogger = errorLogger;
            this._databaseLocation = databaseLocation;
            this._finder = finder;

            this._view.CloseDialogAfterBackupError = true;

            this._backup.ProgressChanged += BackupProgressHandler;
            this._backup.Completed += BackupCompleteHandler;
            ShouldContinue = true;
        }

        public void StartBackup()
        {
            // Reset first so that a refusal from an earlier overwrite prompt does not leak into
            // this run.
            ShouldContinue = true;
            if (!CanSaveFileAtPath(_view.BackupFilePath))
                return;

            // A running earlier instance of the application blocks the backup, and the view is
            // told which one it found.
            var app = _finder.FindRunningApplication();
            if (app != null)
            {
                _view.ShowApplicationRunningError(app);
                return;
            }

            // These controls are disabled before the asynchronous backup starts, and nothing in
            // this class turns them back on; completion hands off to the view's success or failure
            // workflow.
            _view.CancelEnabled = false;
            _view.BackupIsRunning = true;
            _view.ProgressValue = 0;
            _view.BackupEnabled = false;
            _view.BrowseEnabled = false;
            // The completion handler reads the file name from this copy of the path.
            _backupSettings.BackupFilePath = _view.BackupFilePath;

            _backup.Backup(_backupSettings, _databaseLocation);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first one that fails shows its own error and
        /// returns false. The drive-type checks use the root of the path, while the other checks
        /// use the containing folder.
        /// </summary>
        protected bool CanSaveFileAtPath(string saveFileName)
        {
            if (!_fileUtilities.DirectoryExists(System.IO.Path.GetDirectoryName(saveFileName)))
            {
                _view.ShowFileLocationNotFoundError(System.IO.Path.GetDirectoryName(saveFileName));
                return false;
            }

            String rootDir = _fileUtilities.GetRootDir(saveFileName);
            if (_fileUtilities.IsDirectoryOnCDROMDrive(rootDir))
            {
                _view.ShowCannotSaveToCDROMDriveError(rootDir);
                return false;
            }

            if (_fileUtilities.IsDirectoryOnNetworkDrive(rootDir))
            {
                _view.ShowCannotSaveToNetworkDriveError(rootDir);
                return false;
            }

            if (_fileUtilities.IsDirectoryInWindowsPath(System.IO.Path.GetDirectoryName(saveFileName)))
            {
                _view.ShowCannotSaveToWindowsPathError(System.IO.Path.GetDirectoryName(saveFileName));
                return false;
            }

            if (!_fileUtilities.PathIsValidLength(saveFileName))
            {
                _view.ShowPathTooLongError();
                return false;
            }

            if (!_fileUtilities.DirectoryExists(System.IO.Path.GetDirectoryName(saveFileName)))
            {
                _fileUtilities.CreateDirectory(System.IO.Path.GetDirectoryName(saveFileName));
            }

            if (!_fileUtilities.CanWriteFileToPath(System.IO.Path.GetDirectoryName(saveFileName)))
            {
                _view.ShowCannotWriteToPathError(System.IO.Path.GetDirectoryName(saveFileName));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Outcomes: an existing read-only file is refused and ShouldContinue becomes false; an
        /// existing writable file sets ShouldContinue to the user's overwrite answer; a missing
        /// file sets it to true.
        /// </summary>
        private void CheckForExistingBackupAndConfirmOverwrite()
        {
            bool backupFileAlreadyExists = _fileUtilities.Exists(_view.BackupFilePath);
            bool backupFileIsReadOnly = _fileUtilities.FileIsReadOnly(_view.BackupFilePath);

            if (backupFileAlreadyExists)
            {
                if (backupFileIsReadOnly)
                {
                    _view.NotifyUserCantOverwriteReadonlyFile();
                    ShouldContinue = false;
                    return;
                }
            }

            if (backupFileAlreadyExists)
            {
                ShouldContinue = _view.UserWantsToOverwriteBackupFile(_view.BackupFilePath);
                return;
            }

            ShouldContinue = true;
        }

        private void BackupProgressHandler(object sender, WorkflowProgressEventArgs e)
        {
            // Copies each progress report straight into the view's progress value and status text.
            _view.ProgressValue = e.ProgressPercent;
            _view.StatusText = e.Description;
        }

        /// <summary>
        /// A restart failure is treated as fatal. It is logged, ShouldContinue is cleared, the user
        /// is told the product will exit, and the application facade is asked to exit.
        /// </summary>
        private void RestartDatabase()
        {
            try
            {
                _restartDatabaseActivities.Start();
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseBackupPresenter", "RestartDatabase", e, "Failed to reconnect to database", true);
                ShouldContinue = false;
                string msg = string.Format(
                    "{0} could not restart database activities after the backup.\n\n" +
                    "{0} will now exit.\n\n" +
                    "If the problem persists, contact Customer Support.", Application.ProductName);
                _view.DisplayErrorMessage(msg);
                _applicationFacade.Exit();
            }
        }

        private void BackupCompleteHandler(WorkflowResult result)
        {
            // Runs before the result is checked, so database activities are restarted whether or
            // not the backup succeeded.
            RestartDatabase();
            if (result.Result == Result.Succeeded)
            {
                // The folder comes from the view's current path, while the file name comes from
                // the path captured in StartBackup.
                string backupFileDir = _fileUtilities.GetFolderFromFullPath(_view.BackupFilePath);
                _backupConfig.LastBackupDate = DateTime.Now;
                _backupConfig.LastBackupDir = backupFileDir;
                _backupConfig.LastBackupFile = _fileUtilities.GetFileName(_backupSettings.BackupFilePath);
                _view.RunSuccessfulBackupWorkflow();
            }
            else
            {
                _view.RunFailedBackupWorkflow(result.Message);
            }
        }

        /// <summary>
        /// Sets BackupEnabled according to whether the path can be used, and may rewrite the view's
        /// path along the way.
        /// </summary>
        public void ValidateFileLocation(string filePath)
        {
            string backupFileDir = _fileUtilities.GetFolderFromFullPath(filePath);
            string userEnteredFileExtension = _fileUtilities.GetFileExtension(filePath);

            // The comparison is exact and case-sensitive, so ".NRBAK" is also rewritten. For
            // example, a view path of C:\Backups\data.bak becomes C:\Backups\data.nrbak.
            if (userEnteredFileExtension != ".nrbak")
            {
                _view.NotifyUserInvalidBackupFileNameWillBeChanged();
                var filenameWithBadExtension = _view.BackupFilePath;
                // Only the view's path is corrected; backupFileDir was already taken from
                // filePath, which is unaffected because changing the extension does not change the
                // folder.
                _view.BackupFilePath = System.IO.Path.ChangeExtension(filenameWithBadExtension, ".nrbak");
            }

            if (_fileUtilities.CanWriteFileToPath(backupFileDir) == false)
            {
                _view.BackupEnabled = false;
                _view.NotifyUserCantWriteToBackupPath(backupFileDir);
                return;
            }
            
            // This check reads the view's path, which already carries the corrected extension.
            CheckForExistingBackupAndConfirmOverwrite();
            if (!ShouldContinue)
            {
                _view.BackupEnabled = false;
                return;
            }

            _view.BackupEnabled = true;
        }
    }
}
