using MiraTro.Components.Backup.Interface;
using MiraTro.Components.IO;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Backup
{
    /// <summary>
    /// Accepts a backup only if its attributes can be read and its database folder holds exactly
    /// the expected number of files.
    /// </summary>
    class BackupFileValidator : IBackupFileValidator
    {
        private readonly IZipFacade _zipFacade;
        /// <summary>
        /// This is a critical component of the backup design pattern.  Normally this would
        /// ne in the CreateBackupFile function of DatabaseBackup, but unit testing requires
        /// that we check it.  Having this guarantees that our unit test will catch it if 
        /// we decide to change the unique file count during a backup
        /// </summary>
        private const int _originalFileCountForVersion70 = 11;
        private readonly IBackupFileAttributeReader _reader;

        public BackupFileValidator(IZipFacade zipFacade, IBackupFileAttributeReader reader)
        {
            _zipFacade = zipFacade;
            _reader = reader;
        }

        /// <summary>
        /// Checks to see if the backup file is valid based on the number of unique files in the
        /// database folder of the backup
        /// </summary>
        public bool IsValidBackup(string backupFile)
        {
            // The fixed backup password is used here, not a password from the settings.
            var fileAttributes = _reader.ReadAttributes(backupFile, DatabasePasswords.DatabaseBackupPassword);

            if (!fileAttributes.Valid)
            {
                return false;
            }

            // this is a critical component of the backup.  If it ever changes, this will start failing
            var fileCount = _zipFacade.GetFileCount(backupFile, @"\database\", DatabasePasswords.DatabaseBackupPassword);

            // Both more and fewer files fail the check, so adding or removing a database file
            // breaks restore of every existing backup.
            if (fileCount != _originalFileCountForVersion70)
            {
                return false;
            }

            return true;
        }
    }
}
