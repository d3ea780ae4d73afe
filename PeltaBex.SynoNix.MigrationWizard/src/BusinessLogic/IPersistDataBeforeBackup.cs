/*
 * Saves data that has to be stored before a backup is taken.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public interface IPersistDataBeforeBackup
    {
        void Save();
    }
}
