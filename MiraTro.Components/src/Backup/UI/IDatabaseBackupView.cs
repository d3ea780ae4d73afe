using System;

namespace MiraTro.Components.Backup.UI
{
  /// <summary>
  /// View driven by backup logic; the flags below switch buttons and the progress bar on and off as
  /// a backup starts, runs and ends.
  /// </summary>
  public interface IDatabaseBackupView
  {
    // Database Backup text box
    string BackupFilePath { get; set; }

    // Progress bar
    int ProgressValue { get; set; }
    bool ProgressVisible { get; set; }

    // Backup Status text
    string StatusText { get; set; }

    // Backup Button
    bool BackupEnabled { get; set; }

    // Cancel Button
    bool CancelEnabled { get; set; }

    // Backup is running
    bool BackupIsRunning { get; set; }

    // Overwrite Confirmation
    bool OverwriteConfirmed { get; set; }

    // Browse button
    bool BrowseEnabled { get; set; }

    // if user clicks 'Browse' button and selects location for backup file, then clicks 'No'
    // on confirm overwrite dialog then perform reset
    bool CloseDialogAfterBackupError { get; set; }

    /// <summary>
    /// Returns true only when the user agrees to overwrite the existing file at zipdestination.
    /// </summary>
    bool UserWantsToOverwriteBackupFile(string zipdestination);

    void RunSuccessfulBackupWorkflow();

    void RunFailedBackupWorkflow();

    /// <summary>
    /// estimatedSize is a byte count, and rootDir is the drive that lacks that much free space.
    /// </summary>
    void ShowSpaceNotAvailableMessage(long estimatedSize, string rootDir);

    void DisplayErrorMessage(string errorMessage);

    void NotifyUserCantWriteToBackupPath(string param);

    void NotifyUserInvalidBackupFileNameWillBeChanged();

    void NotifyUserCantOverwriteReadonlyFile();
  }
}
