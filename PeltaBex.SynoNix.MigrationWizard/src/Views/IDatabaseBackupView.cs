/*
 * Defines the screen that backs up the database: the target path, progress and status, button and
 * dialog flags, and messages for overwrite confirmation, success and failure workflows, and path
 * errors.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface IDatabaseBackupView
    {
        string BackupFilePath { get; set; }

        int ProgressValue { get; set; }

        bool ProgressVisible { get; set; }

        string StatusText { get; set; }

        bool BackupEnabled { get; set; }

        bool CancelEnabled { get; set; }

        bool BackupIsRunning { get; set; }

        /// <summary>
        /// A settable flag, separate from UserWantsToOverwriteBackupFile, which asks the user about
        /// a given destination.
        /// </summary>
        bool OverwriteConfirmed { get; set; }

        bool BrowseEnabled { get; set; }

        bool CloseDialogAfterBackupError { get; set; }

        bool UserWantsToOverwriteBackupFile(string zipdestination);

        /// <summary>
        /// Hands control back to the view after a successful backup; the failed variant below also
        /// gets the error text.
        /// </summary>
        void RunSuccessfulBackupWorkflow();

        void RunFailedBackupWorkflow(string errorMessage);

        void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir);

        void DisplayErrorMessage(string errorMessage);

        void NotifyUserCantWriteToBackupPath(string param);

        void NotifyUserInvalidBackupFileNameWillBeChanged();

        void NotifyUserCantOverwriteReadonlyFile();

        void ShowCannotWriteToPathError(string directoryName);

        void ShowCannotSaveToNetworkDriveError(string driveName);

        void ShowCannotSaveToCDROMDriveError(string driveName);

        void ShowCannotSaveToWindowsPathError(string dir);

        void ShowPathTooLongError();

        void ShowApplicationRunningError( ApplicationInfo runningApp);

        void ShowFileLocationNotFoundError(string directory);
    }
}
