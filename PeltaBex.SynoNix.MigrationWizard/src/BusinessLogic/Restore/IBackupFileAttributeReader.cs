/*
 * Reads the attributes of a backup file, using a password to open it.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    public interface IBackupFileAttributeReader
    {
        BackupFileAttributes ReadAttributes(string fileName, string password);
    }
}
