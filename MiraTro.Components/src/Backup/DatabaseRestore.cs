/*
 * Restores a database and its search index from a backup archive. Both are first extracted into
 * temporary restore folders; then the live folders are emptied and the extracted files are moved
 * into them. Each step catches its own exceptions, logs them and calls SetErrorState, and
 * StartRestore stops with Complete(false) once ShouldContinue is cleared. Progress is raised as
 * the Progress event and, when Wrapper is set, is also sent to a background worker wrapper with a
 * working or error state.
 */
using System;   
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Backup{
    public class DatabaseRestore : IDatabaseRestore
    {
        private readonly IZipFacade _zipFacade;
        private readonly IFileUtilities _fileUtilities;
        private readonly RestoreSettings _settings;
        private readonly inErrorLogger _logger;

        /// <summary>
        /// This is optional. While it is null, progress is raised only as the Progress event.
        /// </summary>
        private IBackgroundWorkerWrapper _wrapper;

        /// <summary>
        /// Only the constructor sets this to true, and StartRestore does not reset it. Once it is
        /// cleared, a later call on the same instance stops after its first step.
        /// </summary>
        public bool ShouldContinue { get; set; }

        public event RestoreProgressDelegate Progress = delegate { };
        public event RestoreErrorDelegate ErrorOccurred = delegate { };

        public event RestoreCompleteDelegate Complete = delegate{};

        public IBackgroundWorkerWrapper Wrapper
        {
            get { return _wrapper; }
            set { _wrapper = value; }
        }

        public DatabaseRestore(IZipFacade zipFacade, IFileUtilities fileUtilities, RestoreSettings settings, 
                            inErrorLogger logger)
        {
            _zipFacade = zipFacade;
            // Extraction percentages from the facade flow through ReportProgress as they arrive.
            _zipFacade.PercentZipComplete += ZipProgressHandler;
            _fileUtilities = fileUtilities;
            _settings = settings;
            _logger = logger;

            ShouldContinue = true;
        }

        private void ZipProgressHandler(byte percent, string filename)
        {
            ReportProgress(percent,"Extracting " + filename + " from backup.");
        }

        private void SetErrorState(string errorMessage, bool rollbackRequired)
        {
            ShouldContinue = false;
            // The rollback flag tells subscribers whether the live folders may already have been
            // changed. It is true only for a failure in MoveRestoredFilesToProductionLocation.
            ErrorOccurred(errorMessage, rollbackRequired);
        }

        private void ReportProgress(int percent, string message)
        {
            if (_wrapper != null)
            {
                var workerState = RestoreProgressState.Working;
                // After an error the wrapper gets the Error state along with the percentage, so a
                // background worker caller can tell failure apart from progress.
                if (!ShouldContinue)
                {
                    workerState = RestoreProgressState.Error;
                }
                _wrapper.ReportProgress(percent, workerState);
            }

            Progress(percent, message);
        }

        public void StartRestore(string backupFileName)
        {
            ReportProgress(5, "Starting Restore");
            // Clearing the temporary folders first keeps files left from an earlier restore from
            // being moved into the live folders with the new ones.
            EmptyTempRestoreFolder();
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            ReportProgress(10, "Extracting Backup Files");
            ExtractFilesFromBackup(backupFileName);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            ReportProgress(90, "Moving Backup Files");
            MoveRestoredFilesToProductionLocation();
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            ReportProgress(100,"Restore Complete");
            Complete(true);
        }

        private void EmptyTempRestoreFolder()
        {
            try
            {
                _fileUtilities.EmptyFolder(_settings.IndexRestorePath);
                _fileUtilities.EmptyFolder(_settings.DbRestorePath);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseRestore","EmptyTempRestoreFolder", ex, "Failed to clean up temp restore directories", true);
                SetErrorState("Could not clean up the temporary restore directory.\n\nError:" + ex.Message, false);
            }
        }

        private void MoveRestoredFilesToProductionLocation()
        {
            try
            {
                // The live folders are emptied before anything is moved in, so a failure from here
                // on can leave them partly or fully empty. That is why this step reports
                // rollbackRequired as true.
                _fileUtilities.EmptyFolder(_settings.IndexPath);
                _fileUtilities.EmptyFolder(_settings.DbPath);

                _fileUtilities.MoveFolderContents(_settings.IndexRestorePath, _settings.IndexPath);
                _fileUtilities.MoveFolderContents(_settings.DbRestorePath, _settings.DbPath);

                // The temporary folders are cleared after a successful move so the next restore
                // starts empty.
                _fileUtilities.EmptyFolder(_settings.IndexRestorePath);
                _fileUtilities.EmptyFolder(_settings.DbRestorePath);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseRestore", "MoveRestoredFilesToProductionLocation", ex, "Failed to move files", true);
                SetErrorState("Could not move restored files to application directory.\n\nError:" + ex.Message, true);
            }
        }

        private void ExtractFilesFromBackup(string backupFileName)
        {
            try
            {
                // The database and index entries are extracted by entry path into separate
                // temporary folders. Any exception from the facade is caught below, before any
                // live folder has been touched.
                _zipFacade.Unzip(backupFileName, @"\database\", _settings.DbRestorePath, _settings.BackupPassword);
                _zipFacade.Unzip(backupFileName, @"\idx\", _settings.IndexRestorePath, _settings.BackupPassword);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseRestore","ExtractFilesFromBackup", ex, "Could not extract files",true);
                SetErrorState("Files could not be extracted from your backup.\n" + ex.Message, false);
            }
        }
    }
}
