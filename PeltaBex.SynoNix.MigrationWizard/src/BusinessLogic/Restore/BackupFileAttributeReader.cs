using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    internal class BackupFileAttributeReader : IBackupFileAttributeReader
    {
        private readonly IO.IZipFacade _zipFacade;
        private readonly Legacy.NeatWorks.Components.IO.IFileUtilities _fileUtilities;  
        public BackupFileAttributeReader(IO.IZipFacade zipFacade, Legacy.NeatWorks.Components.IO.IFileUtilities fileUtilities)
        {
            _zipFacade = zipFacade;
            _fileUtilities = fileUtilities;
        }

        /// <summary>
        /// Never throws. Any failure in the zip read, the size read or the date read yields an
        /// invalid result instead.
        /// </summary>
        public BackupFileAttributes ReadAttributes(string fileName, string password)
        {
            try
            {
                // The password is passed through to the zip read. The version is read from the
                // backup's Version.txt entry.
                string backupVersion = _zipFacade.ReadTextFileFromZip(fileName, "Version.txt", password);
                // Size covers only the \database\ folder inside the zip, not the whole file.
                long backupSize = _zipFacade.GetFolderSize(fileName, @"\database\");
                DateTime backupDate = _fileUtilities.GetLastWriteTime(fileName);

                return new BackupFileAttributes
                {
                    Valid = true,
                    Date = backupDate,
                    Size = backupSize,
                    Version = backupVersion,
                };


            }
            catch (Exception) 
            {
                return new BackupFileAttributes
                {
                    Valid = false,
                    Version = "0.0.0.0",
                };

            }
        }

      
    }

    public class BackupFileAttributes
    {
        public bool Valid { get; set; }
        public string Version { get; set; }
        public long Size { get; set; }
        public DateTime Date { get; set; }
    }
}
