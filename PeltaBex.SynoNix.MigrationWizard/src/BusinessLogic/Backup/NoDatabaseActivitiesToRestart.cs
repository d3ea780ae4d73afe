/*
 * An IRestartDatabaseActivities whose Start does nothing.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    internal class NoDatabaseActivitiesToRestart : IRestartDatabaseActivities
    {
        public void Start() {}
    }
}
