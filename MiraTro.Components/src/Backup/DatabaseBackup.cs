/*
 * Builds a password-protected zip backup of the database files, the search index folder and a
 * version text file. The archive is built in a temporary folder and then moved to the requested
 * path. StartBackup runs fixed steps in order; each step catches its own exceptions, logs them and
 * calls SetErrorState, which clears ShouldContinue and raises ErrorOccurred. After each step
 * StartBackup checks ShouldContinue and, if it is cleared, raises Complete(false) and stops. Zip
 * progress from the facade is relayed as Progress events alongside fixed milestone percentages.
 */
using System;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;

namespace MiraTro.Components.Backup
{
    public class DatabaseBackup : IDatabaseBackup
    {
        public const int BACKUP_INCOMPLETE_RETURN_CODE = 200;
        private const string VERSION_TEXT_FILE_NAME = "Version.txt";  
        /// <summary>
        /// Every backup name ends with this, giving the .nwbak extension that RestoreValidator
        /// requires.
        /// </summary>
        private const string BASE_BACKUP_FILE_NAME = "SynoNix.nwbak";

        private readonly IDatabaseLocation _databaseLocation;
        private readonly inErrorLogger _logger;
        private readonly IZipFacade _zipFacade;
        private readonly IFileUtilities _fileUtilities;

        public event BackupProgressDelegate Progress = delegate { };
        public event BackupErrorDelegate ErrorOccurred = delegate {};
        public event BackupCompleteDelegate Complete = delegate {};

        /// <summary>
        /// Example: a short date of 3/7/2014 gives "3-7-2014_SynoNix.nwbak". The format follows
        /// the current culture's short date pattern.
        /// </summary>
        public string BackupFileName { get { return GetDateNamePart() + BASE_BACKUP_FILE_NAME; } }
        /// <summary>
        /// StartBackup resets this to true. Setting it false from outside stops the run at the next
        /// check between steps, with Complete(false) but no ErrorOccurred.
        /// </summary>
        public bool ShouldContinue { get; set; }

        public DatabaseBackup(IZipFacade zipFacade, IFileUtilities fileUtilities, IDatabaseLocation databaseLocation, inErrorLogger logger)
        {
            ShouldContinue = true;
            _databaseLocation = databaseLocation;
            _logger = logger;
            _zipFacade = zipFacade;
            _fileUtilities = fileUtilities;
            // The handler stays subscribed for this object's lifetime, so every percentage the
            // facade reports becomes a Progress event.
            _zipFacade.PercentZipComplete += PercentZipCompleteHandler;
        }

        private void PercentZipCompleteHandler(byte percent, string filename)
        {
            // The facade's percentage is passed on unchanged instead of being mapped into the 30
            // to 90 band that CreateBackupFile uses. Reported progress can therefore move between
            // these values and the fixed milestones.
            Progress(percent, "Compressing " + filename);
        }

        public void StartBackup(BackupSettings backupSettings)
        {
            ShouldContinue = true;

            // The path is computed first because the delete, zip and move steps all use it. If
            // this step fails it returns an empty string, and the check below stops the run.
            string tempFilePath = GetTempFilePath(backupSettings);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            Progress(10, "Preparing Backup Location");
            PrepareBackupDirectory(backupSettings);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            // The name depends only on the date, so two runs on the same day use the same
            // temporary file. This step removes any earlier one.
            DeleteExistingTempBackupFile(tempFilePath);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            // This runs before any archive is written, so a missing database file stops the run
            // with an error.
            VerifyDatabaseIsComplete();
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            CreateBackupFile(backupSettings, tempFilePath);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            Progress(95, "Moving Backup File");
            MoveBackupFile(backupSettings, tempFilePath);
            if (!ShouldContinue)
            {
                Complete(false);
                return;
            }

            Progress(100, "Backup Complete");
            Complete(true);
        }

        private void VerifyDatabaseIsComplete()
        {
            // this verifies everything is in place before we try to back anything up
            var result = true;
            // An empty AllFiles list passes, and the loop stops at the first missing file.
            foreach (var file in _databaseLocation.AllFiles)
            {
                if (!_fileUtilities.Exists(file))
                {
                    result = false;
                    break;
                }
            }

            if (!result)
            {
                SetErrorState("One of your database files is missing.");
            }
        }

        private void MoveBackupFile(BackupSettings backupSettings, string tempBackupFile)
        {
            try
            {
                // the previous backup is removed only now that the new one is finished
                if (_fileUtilities.Exists(backupSettings.BackupFilePath))
                {
                    _fileUtilities.Delete(backupSettings.BackupFilePath);
                }
                _fileUtilities.Move(tempBackupFile,backupSettings.BackupFilePath);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseBackup", "MoveBackupFile", ex);
                SetErrorState("Could not move backup file to " + backupSettings.BackupFilePath);
            }
        }

        private string GetTempFilePath(BackupSettings backupSettings)
        {
            try
            {
                // Example: with a temporary folder T and the name 3-7-2014_SynoNix.nwbak, the
                // archive is built at T combined with that name.
                return _fileUtilities.PathCombine(backupSettings.TempDbBackupPath, BackupFileName);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseBackup", "GetTempFilePath", ex);
                SetErrorState("Soemthing bad happened while getting the temp file path: " + ex.Message);
            }

            return string.Empty;
        }

        private void PrepareBackupDirectory(BackupSettings backupSettings)
        {
            try
            {
                // Only the temporary folder where the archive is built is created here.
                if (!_fileUtilities.DirectoryExists(backupSettings.TempDbBackupPath))
                {
                    _fileUtilities.CreateDirectory(backupSettings.TempDbBackupPath);
                }
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseBackup","PrepareBackupDirectory", ex);
                SetErrorState("Unable to prepare backup directory.");
            }
        }

        private void DeleteExistingTempBackupFile(string tempBackupFile)
        {
            try
            {
                if (_fileUtilities.Exists(tempBackupFile))
                {
                    _fileUtilities.Delete(tempBackupFile);
                }
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseBackup", "DeleteExistingTempBackupFile", ex);
                SetErrorState("Could not delete existing temporary backup file.");
            }
        }

        private void CreateBackupFile(BackupSettings backupSettings, string tempBackupFile)
        {
            try
            {
                Progress(30, "Adding Files To Zip.");
                if (!_fileUtilities.DirectoryExists(_databaseLocation.GetFilePath()))
                {
                    _fileUtilities.CreateDirectory(_databaseLocation.GetFilePath());
                }
                // Database files go under the \database\ entry path. The attribute reader sizes
                // that same path, the validator counts its entries and the restore extracts it.
                _zipFacade.Zip(tempBackupFile, @"\database\", _databaseLocation.AllFiles, backupSettings.BackupFilePassword);

                Progress(60, "Adding Files To Zip.");

                // An absent index folder is created empty so AddFolderToZip still has a folder to
                // add.
                if (!_fileUtilities.DirectoryExists(backupSettings.LucenePath))
                {
                    _fileUtilities.CreateDirectory(backupSettings.LucenePath);
                }
                _zipFacade.AddFolderToZip(tempBackupFile, backupSettings.LucenePath, backupSettings.BackupFilePassword);

                Progress(90, "Adding Files To Zip.");
                // The version text becomes an archive entry written from a string, not from a
                // file. BackupFileAttributeReader later reads it back by the same name.
                _zipFacade.AddVirtualFileToZip(tempBackupFile, VERSION_TEXT_FILE_NAME, backupSettings.Version, backupSettings.BackupFilePassword);
            }
            catch (Exception ex)
            {
                _logger.logError("DatabaseBackup", "CreateBackupFile", ex);
                SetErrorState("Unable to create backup file:\n\n" + ex.Message);
            }
        }

        private static string GetDateNamePart()
        {
            // Only spaces and slashes are replaced, so a culture whose short date uses dots or
            // hyphens keeps those characters in the name.
            return (DateTime.Now.ToShortDateString()).Replace(" ", "_").Replace("/", "-") + "_";
        }

        private void SetErrorState(string errorMessage)
        {
            // ShouldContinue is cleared before ErrorOccurred is raised, so handlers already see
            // the run as stopped.
            ShouldContinue = false;
            ErrorOccurred(errorMessage);
        }
    }
}
