/*
 * Defines the screen that migrates a backup file into a new file: file names, backup details,
 * progress and status, button states, and dialogs for confirmations and errors. DatabaseSize,
 * BackupDate and Version are write-only, so the presenter can push values in but cannot read them
 * back. The two Confirm methods return the user's choice as a boolean.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface IBackupMigrationView
    {
        string BackupFileName { get; set; }

        string SaveFileName { get; set; }

        /// <summary>
        /// Write-only, and the database size is set as display text.
        /// </summary>
        string DatabaseSize { set; }

        DateTime BackupDate { set; }

        string Version { set; }

        bool ProgressVisible { get; set; }

        string StatusText { get; set; }

        bool RestoreIsRunning { get; set; }

        int ProgressValue { get; set; }

        bool RestoreEnabled { get; set; }

        bool CloseEnabled { get; set; }

        /// <summary>
        /// Takes the estimated size and the root directory to show in the message.
        /// </summary>
        void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir);

        void ShowMigrationCompleteMessage();

        void ShowMigrationFailedError();

        void ShowInvalidBackupFileError();

        void ResetInfoLabels();

        void ClearRestoreFileName();

        void Reset(bool resetStatus);

        bool ConfirmUserWantsToMigrateBackupWithUnknownVersion();

        bool ConfirmUserWantsToOverwriteExistingFile(string fileName);

        void ShowCannotWriteToPathError(string directoryName);

        void ShowCannotSaveToNetworkDriveError(string driveName);

        void ShowCannotSaveToCDROMDriveError(string driveName);

        void ShowCannotSaveToWindowsPathError(string dir);

        void ShowCannotWriteToFolderError(string dir);

        /// <summary>
        /// Takes the backup's version to show in the message.
        /// </summary>
        void ShowBackupTooOldMessage(Version version);

        void ShowErrorMessage(string message);

        void ShowPathTooLongError();

        void ShowInvalidSaveFileExtensionError();

        /// <summary>
        /// Takes the running application to name in the message.
        /// </summary>
        void ShowApplicationRunningError(ApplicationInfo runningApp);

        void ShowFileNotFoundError(string fileName);
        void ShowFileLocationNotFoundError(string directoryName);
    }
}
