/*
 * Starts database activities again; it takes no input and returns nothing.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    public interface IRestartDatabaseActivities
    {
        void Start();
    }
}
