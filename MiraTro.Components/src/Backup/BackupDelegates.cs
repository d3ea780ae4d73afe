/*
 * Callback signatures for backup and restore. Each operation reports a percentage with a step
 * description, a final success flag and an error message, and restore errors also say whether
 * rollback is required.
 */
namespace MiraTro.Components.Backup
{
    public delegate void BackupProgressDelegate(int progressPercent, string backupStepDescription);

    public delegate void BackupCompleteDelegate(bool success);

    public delegate void BackupErrorDelegate(string errorMessage);

    public delegate void RestoreProgressDelegate(int progressPercent, string restoreStepDescription);

    public delegate void RestoreCompleteDelegate(bool success);

    public delegate void RestoreErrorDelegate(string errorMessage, bool rollbackRequired);
}
