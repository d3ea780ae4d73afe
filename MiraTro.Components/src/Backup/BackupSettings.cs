/*
 * Carries the paths, password and version text that one DatabaseBackup run needs.
 */
namespace MiraTro.Components.Backup{
    public class BackupSettings
    {
        public string BackupFilePath { get; set; }
        public string BackupFilePassword { get; set; }
        public string Version { get; set; }
        public string LucenePath { get; set; }
        public string TempDbBackupPath { get; set; }
    }
}
