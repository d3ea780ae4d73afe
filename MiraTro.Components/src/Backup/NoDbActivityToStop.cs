/*
 * Stop does nothing; this is for setups with no database activity to halt.
 */
using MiraTro.Components.Backup.Interface;

namespace MiraTro.Components.Backup
{
    public class NoDbActivityToStop : IStopDbActivities
    {
        public void Stop(){}
    }
}
