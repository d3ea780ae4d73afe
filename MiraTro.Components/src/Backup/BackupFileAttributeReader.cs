/*
 * Reads three things about a backup archive: its version text, the size of its database entries
 * and the file's creation time. Any failure is reported as an attributes object marked invalid
 * instead of an exception.
 */
using System;
using MiraTro.Components.IO;

namespace MiraTro.Components.Backup
{
    class BackupFileAttributeReader : IBackupFileAttributeReader
    {
        private readonly IZipFacade _zipFacade;
        private readonly IFileUtilities _fileUtilities;

        public BackupFileAttributeReader(IZipFacade zipFacade, IFileUtilities fileUtilities)
        {
            _zipFacade = zipFacade;
            _fileUtilities = fileUtilities;
        }

        public BackupFileAttributes ReadAttributes(string fileName, string password)
        {
            try
            {
                // The password is used only to read Version.txt. A wrong password or a missing
                // entry makes the facade throw, which lands in the catch below.
                var version = _zipFacade.ReadTextFileFromZip(fileName, "Version.txt",password);
                var size = _zipFacade.GetFolderSize(fileName, @"\database\");
                // The date comes from the file system, not from inside the archive.
                var date = _fileUtilities.GetCreationTime(fileName);

                return new BackupFileAttributes
                           { 
                               Valid = true,
                               Date = date,
                               Size = size,
                               Version = version,
                           };
            }
            catch (Exception)
            {
                // Only Valid is set, so Version is null, Size is zero and Date is
                // DateTime.MinValue.
                return new BackupFileAttributes
                           {
                               Valid = false
                           };
            }
        }
    }
}
