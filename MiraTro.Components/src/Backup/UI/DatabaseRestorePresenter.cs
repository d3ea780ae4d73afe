/*
 * Runs a database restore from a chosen backup file and reports its state to a view. Selecting a
 * file validates it and shows its date, size and version; starting a restore passes a chain of
 * checks (read-only files, validity, user confirmation, version compatibility, stopping database
 * activity) and then takes a rollback backup. The private ShouldContinue flag is shared by these
 * steps: any of them can clear it, and StartRestore returns early once it is false. The rollback
 * backup's Complete event launches the restore on a BackgroundWorker, and the restore's events
 * then drive progress, error handling and the final exit or restart.
 */
using System;
using System.ComponentModel;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Backup.UI
{
    public class DatabaseRestorePresenter
    {
        private readonly IDatabaseRestoreView _view;
        private readonly IDatabaseRestore _restore;
        private readonly IDatabaseBackup _rollbackBackup;
        private readonly IFileUtilities _fileUtilities;
        private readonly IBackupFileAttributeReader _backupFileAttributeReader;
        private readonly RestoreSettings _settings;
        private readonly IStopDbActivities _stopDbActivities;
        private readonly IApplicationFacade _applicationFacade;
        private readonly IRestoreValidator _restoreValidator;
        private readonly IReadOnlyDatabaseCheck _readOnlyDatabaseCheck;
        private readonly inErrorLogger _errorLogger;
        private readonly IDatabaseVersion _dbVersion;
        /// <summary>
        /// Name of the rollback backup written into DbBackupPath before restoring; the same name is
        /// used to find the file when it is copied to the desktop.
        /// </summary>
        public const string RollbackBackupFileName = "ObviZo.nwbak";
        /// <summary>
        /// Created once in the constructor and reused for every restore run.
        /// </summary>
        private BackgroundWorker _restoreWorker;
        /// <summary>
        /// Stored by StartRestore and read later by RunRestore, after the rollback backup
        /// completes.
        /// </summary>
        private string _backupFileName;
        /// <summary>
        /// Stored by StartRestore and read only in RestoreCompleteHandler, to choose between exit
        /// and restart.
        /// </summary>
        private ActionAfterRestore _action;

        public DatabaseRestorePresenter(IDatabaseRestoreView view,
                                        IDatabaseRestore restore,
                                        IDatabaseBackup backup,
                                        IDatabaseVersion dbVersion,
                                        IFileUtilities fileUtilities,
                                        IBackupFileAttributeReader backupFileAttributeReader,
                                        RestoreSettings settings,
                                        IStopDbActivities stopDbActivities,
                                        IApplicationFacade applicationFacade,
                                        IRestoreValidator restoreValidator,
                                        IReadOnlyDatabaseCheck readOnlyDatabaseCheck,
                                        inErrorLogger errorLogger)
        {
            _dbVersion = dbVersion;
            _view = view;
            _restore = restore;
            _rollbackBackup = backup;
            _fileUtilities = fileUtilities;
            _backupFileAttributeReader = backupFileAttributeReader;
            _settings = settings;
            _stopDbActivities = stopDbActivities;
            _applicationFacade = applicationFacade;
            _restoreValidator = restoreValidator;
            _readOnlyDatabaseCheck = readOnlyDatabaseCheck;
            _errorLogger = errorLogger;
            // Subscribing here means every later StartBackup or StartRestore call reports back
            // through this presenter's handlers.
            _restore.Progress += RestoreProgressHandler;
            _restore.ErrorOccurred += RestoreErrorHandler;
            _restore.Complete += RestoreCompleteHandler;
            _rollbackBackup.Progress += BackupProgressHandler;
            _rollbackBackup.ErrorOccurred += BackupErrorHandler;
            _rollbackBackup.Complete += BackupCompleteHandler;
            SetupRestoreWorker();
            // Starts true, so the first run is not blocked before any check has run.
            ShouldContinue = true;
        }

        /// <summary>
        /// RestoreIsRunning is cleared first on both paths. A failed restore always shows the error
        /// and exits. On success, an action other than Exit or Restart does nothing beyond the view
        /// reset.
        /// </summary>
        private void RestoreCompleteHandler(bool success)
        {
            _view.RestoreIsRunning = false;
            if (success)
            {
                DeleteRollbackBackup();
                _view.RestoreIsRunning = false;
                _view.ShowRestoreCompleteRestartMessage();
                _view.Reset();
                switch (_action)
                {
                    case ActionAfterRestore.Exit:
                        _applicationFacade.Exit();
                        break;
                    case ActionAfterRestore.Restart:
                        _applicationFacade.Restart();
                        break;
                }
            }
            else
            {
                _view.ShowRestoreFailedError();
                _applicationFacade.Exit();
            }
        }

        /// <summary>
        /// Empties the whole DbBackupPath folder, which is also TempDbBackupPath for the backup, so
        /// everything in it is removed, not just the rollback file.
        /// </summary>
        private void DeleteRollbackBackup()
        {
            _fileUtilities.EmptyFolder(_settings.DbBackupPath);
        }

        /// <summary>
        /// Called when the rollback backup ends. If it failed, the restore still runs when the user
        /// agrees to go on without a rollback. ShouldContinue is set back to true here, which
        /// clears any false value left by BackupErrorHandler.
        /// </summary>
        private void BackupCompleteHandler(bool success)
        {
            if (success || _view.ConfirmUserWantsToRestoreAfterFailedRollbackBackup())
            {
                ShouldContinue = true;
                RunRestore();
            }
            else
                _view.Reset();
        }

        /// <summary>
        /// Only fills in the view and enables the restore button. The restore itself waits for
        /// StartRestore, which validates the file again.
        /// </summary>
        public void SelectBackupFile(string backupFileName)
        {
            if (!ValidateBackupFile(backupFileName))
                return;
            var fileAttributes = ReadBackupFileAttributes(backupFileName, _settings);
            UpdateViewWithBackupFileInformation(fileAttributes);
            _view.StatusText = "Ready to restore";
            _view.RestoreEnabled = true;
        }

        /// <summary>
        /// On an invalid file the flag is cleared and the view is reset before returning, so
        /// callers only need to check the result.
        /// </summary>
        private bool ValidateBackupFile(string backupFileName)
        {
            if (!_restoreValidator.IsValid(_settings, backupFileName))
            {
                ShouldContinue = false;
                _view.Reset();
                return false;
            }
            return true;
        }

        public void StartRestore(string backupFileName, ActionAfterRestore actionAfterRestore)
        {
            _action = actionAfterRestore;
            _backupFileName = backupFileName;
            // Reset to true so a failure in an earlier attempt does not block this one.
            ShouldContinue = true;
            CheckForReadOnlyDatabaseFiles();
            if (!ShouldContinue)
                return;
            if (!ValidateBackupFile(backupFileName))
                return;

            if (!_view.ConfirmUserWantsToRestoreDataAndOverwriteExistingData())
            {
                _view.Reset();
                ShouldContinue = false;
                return;
            }

            if (!_restoreValidator.IsValid(_settings, backupFileName))
            {
                _view.Reset();
                ShouldContinue = false;
                return;
            }

            // The attributes are read again here rather than reused from SelectBackupFile, so the
            // version check uses the file named in this call.
            var info = ReadBackupFileAttributes(backupFileName, _settings);
            CheckBackupCompatibility(info);
            var backupSettings = new BackupSettings
                                    {
                                        BackupFilePassword = _settings.BackupPassword,
                                        BackupFilePath = _settings.DbBackupPath + RollbackBackupFileName,
                                        LucenePath = _settings.IndexPath,
                                        TempDbBackupPath = _settings.DbBackupPath,
                                        Version = info.Version
                                    };
            // Checked after the settings are built because CheckBackupCompatibility may have
            // cleared the flag. In that case the settings are simply discarded.
            if (!ShouldContinue)
                return;
            _view.RestoreIsRunning = true;
            StopDatabaseActivity();
            // StopDatabaseActivity reports failure only through SetErrorState, which clears the
            // flag.
            if (!ShouldContinue)
                return;
            // The restore does not start here. It starts from BackupCompleteHandler once the
            // rollback backup raises Complete.
            CreateBackupForRollback(backupSettings);
        }

        private void CheckForReadOnlyDatabaseFiles()
        {
            if (!_readOnlyDatabaseCheck.ThereAreReadOnlyDatabaseFiles())
                return;
            _view.DisplayErrorMessage("Your database located in " + _settings.DbPath + " is marked as read-only.\n\nRestore cannot continue until this problem has been corrected.\n\nIf this problem persists, contact Customer Support.");
            ShouldContinue = false;
            _view.Reset();
        }

        /// <summary>
        /// For example, with a backup at 2.1 and a database at 2.0 the backup is too new and the
        /// flag is cleared. At 1.9 against 2.0 the user decides. Equal versions leave the flag
        /// unchanged.
        /// </summary>
        private void CheckBackupCompatibility(BackupFileAttributes info)
        {
            // Only reading the current version is inside the try. An unparseable backup version
            // string throws from the Version constructor out to the caller of StartRestore.
            var backupVersion = new Version(info.Version);
            try
            {
                var currentDbVersion = new Version(_dbVersion.Version);
                if (backupVersion > currentDbVersion)
                {
                    _view.ShowBackupTooNewMessage(backupVersion, currentDbVersion);
                    _view.Reset();
                    ShouldContinue = false;
                }
                if (backupVersion < currentDbVersion)
                    ShouldContinue = _view.ConfirmUserWantsToRestoreOlderVersion(backupVersion,
                                                                                 currentDbVersion);
            }
            catch (Exception e)
            {
                _errorLogger.logError("DatabaseRestorePresenter", "CheckBackupCompatibility", e,
                                             "Could not verify current DB version", true);
                // The logged failure does not stop the restore. The user's answer decides whether
                // to go on.
                ShouldContinue = _view.ConfirmUserWantsToRestoreWithUnknownCurrentVersion();
            }
            finally
            {
                // Resets the view whenever the outcome is to stop, including when the user
                // declines an older backup.
                if (!ShouldContinue)
                    _view.Reset();
            }
        }

        private BackupFileAttributes ReadBackupFileAttributes(string backupFileName, 
                                                              RestoreSettings settings)
        {
            return _backupFileAttributeReader.ReadAttributes(backupFileName,
                                                             settings.BackupPassword);
        }

        private void RunRestore()
        {
            if (!ShouldContinue)
                return;
            _view.RestoreIsRunning = true;
            // BackgroundWorker throws if RunWorkerAsync is called while the worker is still busy
            // with a previous run.
            _restoreWorker.RunWorkerAsync(_backupFileName);
        }

        private void SetupRestoreWorker()
        {
            _restoreWorker = new BackgroundWorker();
            _restoreWorker.DoWork += RestoreWorkerWorkHandler;
            _restoreWorker.ProgressChanged += RestoreWorkerProgressHandler;
            _restoreWorker.WorkerReportsProgress = true;
        }

        private void RestoreWorkerProgressHandler(object sender, ProgressChangedEventArgs e)
        {
            // The cast requires UserState to be a RestoreProgressState. Reports without one would
            // throw here.
            var progressState = (RestoreProgressState) e.UserState;
            if (progressState == RestoreProgressState.Error) _view.ProgressValue = e.ProgressPercentage;
        }

        /// <summary>
        /// DoWork runs on a thread-pool thread, so the restore runs off the thread that started it.
        /// </summary>
        private void RestoreWorkerWorkHandler(object sender, DoWorkEventArgs e)
        {
            var fileName = (string)e.Argument;
            BeginActualRestore(fileName);
        }

        private void BeginActualRestore(string fileName)
        {
            try
            {
                // Gives the restore the same worker, wrapped, so its work is tied to the worker
                // whose ProgressChanged is handled here.
                _restore.Wrapper = new BackgroundWorkerWrapper(_restoreWorker);
                _restore.StartRestore(fileName);
            }
            catch (Exception e)
            {
                // Exceptions thrown synchronously by StartRestore end here. They only show a
                // message and do not exit the application.
                SetErrorState("A serious error occurred during the database restore.\n\n" + e.Message);
            }
        }

        private void StopDatabaseActivity()
        {
            try
            {
                _stopDbActivities.Stop();
            }
            catch (Exception e)
            {
                SetErrorState("SynoNix could not disconnect from the database.\n\n" + e.Message);
            }
        }

        /// <summary>
        /// The gate shared by every step of StartRestore and by RunRestore. It is cleared by failed
        /// checks and declined confirmations, and set again at the start of each run and after the
        /// rollback backup.
        /// </summary>
        private bool ShouldContinue { get; set; }
        private void UpdateViewWithBackupFileInformation(BackupFileAttributes fileAttributes)
        {
            _view.BackupDate = fileAttributes.Date;
            _view.DatabaseSize = _fileUtilities.GetFileSizeDescription(fileAttributes.Size);
            _view.Version = fileAttributes.Version;
        }

        /// <summary>
        /// When a rollback is required, the rollback file is kept on the desktop and the
        /// application exits. Otherwise only the message is shown and the flag is cleared.
        /// </summary>
        private void RestoreErrorHandler(string errorMessage, bool rollbackRequired)
        {
            const string rollbackRequiredMessage =
                "{0} encountered a serious error while performing the database restore.\n\nYour original data has been preserved.\n\nYou will need to contact Customer Support to resolve this error.\n\n{0} will now exit.";
            if (rollbackRequired)
            {
                CopyRollbackFileToDesktop();
                _view.RestoreIsRunning = false;
                // Both {0} placeholders take the product name.
                var message = string.Format(rollbackRequiredMessage, System.Windows.Forms.Application.ProductName);
                SetErrorState(message);
                _applicationFacade.Exit();
            }
            else
                SetErrorState(errorMessage);
        }

        private void CopyRollbackFileToDesktop()
        {
            var sourceFile = _fileUtilities.PathCombine(_settings.DbBackupPath, RollbackBackupFileName);
            var desktop = _fileUtilities.GetSpecialFolder(Environment.SpecialFolder.Desktop);
            // The date comes from ToShortDateString, which depends on culture. Slashes are
            // replaced because they cannot appear in file names. Copies made on the same day share
            // a name.
            var destinationFilename = string.Format("{0} Rollback Backup {1}.nwbak", System.Windows.Forms.Application.ProductName, DateTime.Now.ToShortDateString().Replace("/", "-"));
            var destinationFile = _fileUtilities.PathCombine(desktop, destinationFilename);
            // Overwrite is true, so a same-day copy replaces the earlier one.
            _fileUtilities.Copy(sourceFile, destinationFile, true);
        }

        /// <summary>
        /// Shows the rollback backup's progress in the same progress bar and status text as the
        /// restore.
        /// </summary>
        private void BackupProgressHandler(int progressPercent, string backupStepDescription)
        {
            _view.ProgressValue = progressPercent;
            _view.StatusText = backupStepDescription;
        }

        private void BackupErrorHandler(string errorMessage)
        {
            SetErrorState("An error occurred while preparing your application for the restore.\n\n" + errorMessage);
        }

        /// <summary>
        /// Clears the flag and shows the message. It does not reset the view; callers that need a
        /// reset do it themselves.
        /// </summary>
        private void SetErrorState(string message)
        {
            ShouldContinue = false;
            _view.DisplayErrorMessage(message);
        }

        /// <summary>
        /// Catches only exceptions thrown synchronously by StartBackup. Errors reported later
        /// arrive through BackupErrorHandler and BackupCompleteHandler.
        /// </summary>
        private void CreateBackupForRollback(BackupSettings backupSettings)
        {
            try
            {
                _rollbackBackup.StartBackup(backupSettings);
            }
            catch (Exception e)
            {
                _view.RestoreIsRunning = false;
                SetErrorState("An error occurred while preparing your application for the restore.\n\n" + e.Message);
                _view.Reset();
            }
        }

        /// <summary>
        /// Handler for the restore's own Progress event. It updates the view directly with the
        /// percent and step text.
        /// </summary>
        private void RestoreProgressHandler(int progressPercent, string restoreStepDescription)
        {
            _view.ProgressValue = progressPercent;
            _view.StatusText = restoreStepDescription;
        }
    }
}
