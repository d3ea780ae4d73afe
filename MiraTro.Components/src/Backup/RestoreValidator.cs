/*
 * Decides whether a chosen backup file may be restored. It runs these checks in order and stops at
 * the first failure: extension, existence and read access, archive validity, attribute reading and
 * free disk space. Most failed checks also tell the view which message to show. The private
 * ShouldContinue flag carries the helper checks' results back to IsValid, which resets it to true
 * at the start of each call.
 */
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Backup.UI;
using MiraTro.Components.IO;

namespace MiraTro.Components.Backup
{
    class RestoreValidator : IRestoreValidator
    {
        private readonly IDatabaseRestoreView _view;
        private readonly IFileUtilities _fileUtilities;
        private readonly IBackupDiskSpaceCheck _backupDiskSpaceCheck;
        private readonly IBackupFileValidator _backupFileValidator;
        private readonly IBackupFileAttributeReader _backupFileAttributeReader;

        public RestoreValidator(IDatabaseRestoreView view, IFileUtilities fileUtilities, IBackupDiskSpaceCheck backupDiskSpaceCheck,
                                IBackupFileValidator backupFileValidator, IBackupFileAttributeReader backupFileAttributeReader)
        {
            _view = view;
            _fileUtilities = fileUtilities;
            _backupDiskSpaceCheck = backupDiskSpaceCheck;
            _backupFileValidator = backupFileValidator;
            _backupFileAttributeReader = backupFileAttributeReader;
        }

        private bool ShouldContinue { get; set; }

        public bool IsValid(RestoreSettings restoreSettings, string backupFileName)
        {
            ShouldContinue = true;
            // A wrong extension disables restore on the view, instead of resetting the view as the
            // later checks do.
            if (!BackupFileIsNwbak(backupFileName))
            {
                ShouldContinue = false;
                _view.ShowInvalidBackupFileError();
                _view.RestoreEnabled = false;
                return false;
            }

            // Existence and readability are checked before the archive is opened, so the user gets
            // a specific message instead of a generic invalid-file error.
            TryToReadBackupFile(backupFileName);
            if(!ShouldContinue)
            {
                return false;
            }
            // The validator opens the archive with its own fixed password and requires a set count
            // of database entries, so a file can pass the extension check and still fail here.
            CheckBackupFileValidity(backupFileName);
            if (!ShouldContinue)
            {
                return false;
            }
            // The attributes are read again, this time with the password from the restore
            // settings. An invalid result returns false without showing any view message.
            var fileAttributes = ReadBackupFileAttributes(backupFileName, restoreSettings);

            if (!fileAttributes.Valid)
            {
                ShouldContinue = false;
                return false;
            }

            // The estimate comes from the current database and index sizes, not from the archive.
            // Space is checked on the drive of the temporary database restore folder, where
            // extraction writes first.
            if (!_backupDiskSpaceCheck.EnoughFreeSpaceIsAvailable(restoreSettings.DbRestorePath))
            {
                var drive = _fileUtilities.GetRootDir(restoreSettings.DbRestorePath);
                _view.ShowSpaceNotAvailableMessage(_backupDiskSpaceCheck.EstimatedSizeRequired, drive);
                return false;
            }

            return true;
        }

        private bool BackupFileIsNwbak(string filename)
        {
            var result = _fileUtilities.GetFileExtension(filename);
            // The == comparison is ordinal and case-sensitive, so a result of .NWBAK fails unless
            // GetFileExtension changes the case.
            return result == ".nwbak";
        }

        private void CheckBackupFileValidity(string backupFileName)
        {
            var valid = _backupFileValidator.IsValidBackup(backupFileName);
            if (!valid)
            {
                _view.ShowInvalidBackupFileError();
                _view.Reset();
                ShouldContinue = false;
            }
        }

        private void TryToReadBackupFile(string filename)
        {
            // A missing file is reported before permissions, and the method returns so CanReadFile
            // is never called on it.
            if (!_fileUtilities.Exists(filename))
            {
                _view.ShowBackupNotExistError();
                _view.Reset();
                ShouldContinue = false;
                return;
            }

            if (!_fileUtilities.CanReadFile(filename))
            {
                _view.ShowBackupFilePermissionError();
                _view.Reset();
                ShouldContinue = false;
            }
        }

        private BackupFileAttributes ReadBackupFileAttributes(string backupFileName, RestoreSettings settings)
        {
            return _backupFileAttributeReader.ReadAttributes(backupFileName, settings.BackupPassword);
        }
    }
}
