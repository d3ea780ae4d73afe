/*
 * Contracts for reading a backup file's attributes with a password and for checking restore
 * settings against a backup file, plus the states a restore's progress can be in.
 */
namespace MiraTro.Components.Backup
{
    public interface IBackupFileAttributeReader
    {
        BackupFileAttributes ReadAttributes(string fileName, string password);
    }

    public interface IRestoreValidator
    {
        bool IsValid(RestoreSettings restoreSettings, string backupFileName);
    }
    
    public enum RestoreProgressState
    {
        Unknown = 0,
        Error = 1,
        Working = 2,
        Complete = 3
    }
}
