/*
 * Groups the folder paths and archive password a restore needs. Each live database or index folder
 * is paired with a temporary folder that DatabaseRestore extracts into first.
 */
namespace MiraTro.Components.Backup{
    public class RestoreSettings
    {
        public string DbBackupPath { get; set; }
        public string DbRestorePath { get; set; }
        public string IndexRestorePath { get; set; }
        public string IndexPath { get; set; }
        public string DbPath { get; set; }
        public string BackupPassword { get; set; }
    }
}
