/*
 * Drives a wizard view that converts a .nrbak backup into a .nwbak file. SelectBackupFile
 * validates the chosen backup, suggests a save name and shows the backup's details, and
 * SelectSaveFileName records the target; once both names are set, the view's restore button is
 * enabled. StartRestore runs a chain of file, path, disk and running-application checks before
 * StartNrbakMigration checks version compatibility and starts the workflow asynchronously.
 * Progress and completion come back through workflow events subscribed in the constructor, which
 * update the view and reset the selection. The fields carry the current selection between these
 * calls.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Resources;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public class BackupMigrationPresenter
    {
        private readonly IBackupMigrationView _view;
        private readonly IFileUtilities _fileUtilities;
        private readonly IBackupFileAttributeReader _nrBackupFileAttributeReader;
        private readonly inErrorLogger _errorLogger;
        private readonly PreviousApplicationFinder _finder;
        private readonly INrbakToNwbakMigration _workflow;
        /// <summary>
        /// Both names stay empty until a selection succeeds, and Reset empties them again;
        /// CheckIfReadyForRestore treats empty as not chosen.
        /// </summary>
        private string _backupFileName;
        private string _saveFileName;
        private BackupFileType _backupFileType;
        /// <summary>
        /// Set only by SelectBackupFile, and also read by CanSaveFileAtPath for its free-space
        /// check.
        /// </summary>
        private BackupFileAttributes _backupFileAttributes;

        public BackupMigrationPresenter(IBackupMigrationView view, INrbakToNwbakMigration workflow, IFileUtilities fileUtilities,
                                     IBackupFileAttributeReader nrBackupFileAttributeReader, inErrorLogger errorLogger, PreviousApplicationFinder finder)
        {
            if (finder == null) throw new ArgumentNullException("finder");

            _view = view;
            _fileUtilities = fileUtilities;
            _nrBackupFileAttributeReader = nrBackupFileAttributeReader;
            _errorLogger = errorLogger;
            _finder = finder;
            // CheckBackupCompatibility overwrites this before StartNrbakMigration reads it.
            ShouldContinue = true;

            _workflow = workflow;
            // Subscribed once for the presenter's lifetime, so every migration run reports back
            // through these two handlers.
            _workflow.ProgressChanged += DBRestoreProgressChanged;
            _workflow.Completed += OnRestoreComplete;

            Reset(true);
        }

        #region Public Methods
        /// <summary>
        /// Clears only the two names; _backupFileType and _backupFileAttributes keep the last
        /// selection. The flag is passed straight to the view.
        /// </summary>
        private void Reset(bool resetViewStatus)
        {
            _backupFileName = string.Empty;
            _saveFileName = string.Empty;
            _view.Reset(resetViewStatus);
        }

        /// <summary>
        /// Only ever enables restore; when a name is still missing it leaves the view unchanged.
        /// </summary>
        private void CheckIfReadyForRestore()
        {
            if (string.IsNullOrEmpty(_backupFileName) == false &&
                string.IsNullOrEmpty(_saveFileName) == false)
            {
                _view.StatusText = BackupMigrationViewResources.ReadyToRestore;
                _view.RestoreEnabled = true;
            }
        }

        public void SelectBackupFile(string fileName)
        {
            // The extension is lowercased, so "Data.NRBAK" yields ".nrbak" and is accepted here.
            string extension = System.IO.Path.GetExtension(fileName).ToLower();

            // File validation
            IBackupFileAttributeReader backupFileAttributeReader;
            BackupFileType usedFileType;

            // .nrbak is the only accepted type; any other extension shows an error and keeps the
            // previous selection.
            if (extension == ".nrbak")
            {
                backupFileAttributeReader = _nrBackupFileAttributeReader;
                usedFileType = BackupFileType.NRBAK;
            }
            else
            {
                _view.ShowInvalidBackupFileError();
                return;
            }

            // Backup validation
            BackupFileAttributes info = backupFileAttributeReader.ReadAttributes(fileName, CryptKeeper.DatabaseBackupPassword);
            // An invalid backup also returns before the fields below, so a failed pick never
            // replaces an earlier valid one.
            if (info.Valid == false)
            {
                _view.ShowInvalidBackupFileError();
                return;
            }

            _backupFileName = fileName;
            _backupFileType = usedFileType;
            _backupFileAttributes = info;

            // The save name is suggested before the readiness check, so a first selection can
            // enable restore at once.
            UpdateViewWithSaveAsIfNotExisting(fileName);
            UpdateViewWithBackupFileInformation(_backupFileAttributes);

            CheckIfReadyForRestore();
        }

        private void UpdateViewWithSaveAsIfNotExisting(string originalBackupFile)
        {
            // Only fills in a name when the view has none, keeping the user's choice. Replace is
            // case-sensitive: "C:\b\Data.NRBAK" passes through unchanged, then SelectSaveFileName
            // changes it to "C:\b\Data.nwbak" and shows the extension error.
            if (string.IsNullOrEmpty(_view.SaveFileName))
                SelectSaveFileName(originalBackupFile.Replace(".nrbak", ".nwbak"));
        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and returns false; a missing
        /// directory is created as a side effect before the write check.
        /// </summary>
        protected bool CanSaveFileAtPath(string saveFileName)
        {
            var rootDrive = _fileUtilities.GetRootDir(saveFileName);

            if (_fileUtilities.IsDirectoryOnCDROMDrive(rootDrive))
            {
                _view.ShowCannotSaveToCDROMDriveError(rootDrive);
                return false;
            }

            if (_fileUtilities.IsDirectoryOnNetworkDrive(rootDrive))
            {
                _view.ShowCannotSaveToNetworkDriveError(rootDrive);
                return false;
            }

            if (_fileUtilities.IsDirectoryInWindowsPath(System.IO.Path.GetDirectoryName(saveFileName)))
            {
                _view.ShowCannotSaveToWindowsPathError(System.IO.Path.GetDirectoryName(saveFileName));
                return false;
            }

            // The backup's size stands in for the output size: a 500 MB backup with 200 MB free on
            // the root drive shows the space message and fails.
            if (_backupFileAttributes.Size > _fileUtilities.GetDiskFreeSpace(rootDrive))
            {
                _view.ShowSpaceNotAvailableMessage(_backupFileAttributes.Size, rootDrive);
                return false;
            }


            if (_fileUtilities.PathIsValidLength(saveFileName) == false)
            {
                _view.ShowPathTooLongError();
                return false;
            }

            if (_fileUtilities.DirectoryExists(System.IO.Path.GetDirectoryName(saveFileName)) == false)
            {
                _fileUtilities.CreateDirectory(System.IO.Path.GetDirectoryName(saveFileName));
            }

            if (_fileUtilities.CanWriteFileToPath(System.IO.Path.GetDirectoryName(saveFileName)) == false)
            {
                _view.ShowCannotWriteToPathError(System.IO.Path.GetDirectoryName(saveFileName));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The comparison is case-sensitive, so ".NWBAK" is also changed to ".nwbak" with a
        /// warning. The method returns true in every case.
        /// </summary>
        public bool SelectSaveFileName(string saveFileName)
        {
            if (System.IO.Path.GetExtension(saveFileName) != ".nwbak")
            {
                saveFileName = System.IO.Path.ChangeExtension(saveFileName, ".nwbak");
                _view.ShowInvalidSaveFileExtensionError();
            }

            _saveFileName = saveFileName;
            _view.SaveFileName = saveFileName;
            CheckIfReadyForRestore();

            return true;
        }

        /// <summary>
        /// Each failed check returns without starting anything; the overwrite prompt comes before
        /// the path checks, so the user may confirm and still be stopped later.
        /// </summary>
        public void StartRestore()
        {
            if (_fileUtilities.Exists(_backupFileName) == false)
            {
                _view.ShowFileNotFoundError(_backupFileName);
                return;
            }

            if (_fileUtilities.DirectoryExists(System.IO.Path.GetDirectoryName(_saveFileName)) == false)
            {
                _view.ShowFileLocationNotFoundError(System.IO.Path.GetDirectoryName(_saveFileName));
                return;
            }

            if (_fileUtilities.Exists(_saveFileName) &&
                _view.ConfirmUserWantsToOverwriteExistingFile(System.IO.Path.GetFileName(_saveFileName)) == false)
            {
                return;
            }

            if (!CanSaveFileAtPath(_saveFileName))
            {
                return;
            }

            // A non-null result means a running application that blocks the migration.
            ApplicationInfo info = _finder.FindRunningApplication();

            if (info != null)
            {
                _view.ShowApplicationRunningError(info);
                return;
            }

            // The enum has a single member, so this branch runs whenever the checks above pass.
            if (_backupFileType == BackupFileType.NRBAK)
            {
                StartNrbakMigration();
            }
        }

        /// <summary>
        /// Result values other than Succeeded and Failed only clear the running flag.
        /// </summary>
        private void OnRestoreComplete(WorkflowResult result)
        {
            _view.RestoreIsRunning = false;

            switch (result.Result)
            {
                case Result.Succeeded:
                    _view.ShowMigrationCompleteMessage();
                    Reset(true);
                    break;
                case Result.Failed:
                    _view.StatusText = BackupMigrationViewResources.RestoreFailed;
                    _view.ShowMigrationFailedError();
                    Reset(false);
                    break;
            }
        }

        #endregion

        #region Protected/Private Methods

        private void CheckBackupCompatibility(BackupFileAttributes info)
        {
            try
            {
                // Underscores become dots, so "5_2_1" parses as 5.2.1; an unparseable or null
                // version throws into the catch below.
                Version currentVersion = new Version(info.Version.Replace("_", "."));
                if (currentVersion < NrbakRestore.EarliestSupportedLegacyDatabaseVersion)
                {
                    _view.ShowBackupTooOldMessage(currentVersion);
                    Reset(true);
                    ShouldContinue = false;
                }
                else
                {
                    ShouldContinue = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure to read the version is logged and the user decides; their answer
                // becomes ShouldContinue.
                _errorLogger.logError("DatabaseRestorePresenter", "CheckBackupCompatibility", ex, "Could not verify current DB version", true);
                ShouldContinue = _view.ConfirmUserWantsToMigrateBackupWithUnknownVersion();
            }
            finally
            {
                // Resets whenever the outcome is not to continue, including when the user declines
                // in the catch.
                if (ShouldContinue == false)
                {
                    Reset(true);
                }
            }
        }

        /// <summary>
        /// Set by CheckBackupCompatibility and read right after it by StartNrbakMigration.
        /// </summary>
        private bool ShouldContinue { get; set; }

        private void UpdateViewWithBackupFileInformation(BackupFileAttributes fileAttributes)
        {
            _view.BackupDate = fileAttributes.Date;
            // Turns the byte size into display text for the view.
            _view.DatabaseSize = _fileUtilities.GetFileSizeDescription(fileAttributes.Size);
            _view.Version = fileAttributes.Version;
        }

        /// <summary>
        /// Reached from DBRestoreProgressChanged for each workflow progress event.
        /// </summary>
        private void RestoreProgressHandler(int progressPercent, string restoreStepDescription)
        {
            _view.ProgressValue = progressPercent;
            _view.StatusText = restoreStepDescription;
        }

        public void StartNrbakMigration()
        {
            CheckBackupCompatibility(_backupFileAttributes);
            if (ShouldContinue == false)
            {
                Reset(true);
                return;
            }
            // The view is marked running before the asynchronous call; OnRestoreComplete clears it
            // when the workflow finishes.
            _view.RestoreIsRunning = true;

            // The source path is taken from the view's BackupFileName, not from _backupFileName.
            _workflow.MigrateAsync(_view.BackupFileName, _saveFileName, _backupFileAttributes);
        }

        private void DBRestoreProgressChanged(object sender, WorkflowProgressEventArgs e)
        {
            RestoreProgressHandler(e.ProgressPercent, e.Description);
        }
        #endregion

        #region Helper Objects
        protected enum BackupFileType
        {
            NRBAK
        }
        #endregion
    }
}
