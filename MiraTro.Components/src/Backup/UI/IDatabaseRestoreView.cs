/*
 * Passive view for a restore screen. A caller pushes backup details, progress and button states
 * into it. It also asks the view to show messages or yes-or-no confirmations, whose bool results
 * steer the restore.
 */
using System;

namespace MiraTro.Components.Backup.UI
{
  public interface IDatabaseRestoreView
  {
    // Backup Details

    string DatabaseSize { set; }

    /// <summary>
    /// Write-only, like DatabaseSize and Version, so the view can display these backup details but
    /// nothing can read them back from it.
    /// </summary>
    DateTime BackupDate { set; }

    string Version { set; }

    // Progress bar
    bool ProgressVisible { get; set; }

    // Restore Status text
    string StatusText { get; set; }

    // Restore is running
    bool RestoreIsRunning { get; set; }

    int ProgressValue { get; set; }

    bool RestoreEnabled { get; set; }

    bool CancelEnabled { get; set; }

    void ShowSpaceNotAvailableMessage( long estimatedSize, string rootDir );

    /// <summary>
    /// Takes System.Version values rather than strings, so the caller parses both versions before
    /// the view is involved.
    /// </summary>
    void ShowBackupTooNewMessage( Version backupVersion, Version currentVersion );

    bool ConfirmUserWantsToRestoreOlderVersion( Version backupVersion, Version currentVersion );

    void DisplayErrorMessage( string message );

    void ShowRestoreCompleteRestartMessage();

    bool ConfirmUserWantsToRestoreAfterFailedRollbackBackup();

    void ShowRestoreFailedError();

    void ShowInvalidBackupFileError();

    void ShowBackupFilePermissionError();

    void ResetInfoLabels();

    void ShowBackupNotExistError();

    bool ConfirmUserWantsToRestoreDataAndOverwriteExistingData();

    void ClearRestoreFileName();

    void Reset();

    bool ConfirmUserWantsToRestoreWithUnknownCurrentVersion();
  }
}
