/*
 * Start does nothing; this is for setups with no database activities to restart.
 */
using MiraTro.Components.Backup.Interface;

namespace MiraTro.Components.Backup
{
    class NoDatabaseActivitiesToRestart : IRestartDatabaseActivities
    {
        public void Start()
        {
        }
    }
}
