/*
 * Save does nothing; this is for setups with no data to write before a backup.
 */
using MiraTro.Components.Backup.Interface;

namespace MiraTro.Components.Backup
{
    public class NoDataToPersistBeforeBackup : IPersistDataBeforeBackup
    {
        public void Save() {}
    }
}
