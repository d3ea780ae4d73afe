/*
 * An IStopDbActivities whose Stop does nothing, for cases with no database activity to halt.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    class NoDatabaseActivitiesToStop : IStopDbActivities {
        public void Stop() {
            // do nothing
        }
    }
}
