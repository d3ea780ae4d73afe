/*
 * Decides whether a given file is a valid backup.
 */
namespace MiraTro.Components.Backup.Interface
{
    public interface IBackupFileValidator
    {
       bool IsValidBackup(string backupFile);
    }
}
