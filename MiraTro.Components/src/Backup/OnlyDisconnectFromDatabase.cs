/*
 * Stops database activity only by closing connections through DBConnection.CloseConnections, with
 * no other shutdown steps.
 */
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Database;

namespace MiraTro.Components.Backup
{
    class OnlyDisconnectFromDatabase : IStopDbActivities
    {
        public void Stop()
        {
            DBConnection.CloseConnections();
        }
    }
}
