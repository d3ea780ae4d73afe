/*
 * Carries the settings of one backup run; TempDbBackupFile lazily builds a random file name under
 * TempDbBackupPath and keeps returning that same name.
 */
using System.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    public class BackupSettings
    {
        public string BackupFilePath { get; set; }
        public string BackupFilePassword { get; set; }
        public string Version { get; set; }
        public string LucenePath { get; set; }
        public string TempDbBackupPath { get; set; }
        private string _tempDbBackupFile = string.Empty;

        public string TempDbBackupFile
        {
            get
            {
                // Set TempDbBackupPath before the first read, because the name is chosen only once
                // and later changes to the path do not alter it.
                if (_tempDbBackupFile == string.Empty)
                {
                    _tempDbBackupFile = Path.Combine(TempDbBackupPath, Path.GetRandomFileName());
                }
                return _tempDbBackupFile;
            }
        }
    }
}
