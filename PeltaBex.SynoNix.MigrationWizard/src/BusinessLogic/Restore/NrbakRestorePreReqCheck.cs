/*
 * Prepares for an old-backup restore by running three checks in a fixed order: clean the temporary
 * and target folders, make sure the database service exists and starts, then compare the backup
 * size with the free disk space. The first check that fails returns a Failed WorkflowResult with a
 * user-facing message, and the later checks are skipped. Only exceptions from the folder step are
 * caught and logged. Progress is raised through ProgressChanged at 0, 30, 60 and 100.
 */
using System;
using System.IO;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    /// <summary>
    /// Before an old backup is restored into SQL Server Express: the temporary folders are
    /// emptied, the database server is started and the space for the restored files is checked.
    /// </summary>
    internal class NrbakRestorePreReqCheck : IDataRestorePreReqCheck
    {
        private readonly IServiceController _sqlServiceController;
        private readonly SqlExpressUtil _expressUtil;
        private readonly IFileUtilities _fileUtilities;
        private readonly inErrorLogger _errorLogger;

        /// <summary>
        /// The empty handler keeps the event non-null, so it can be raised without a null check
        /// even when no one has subscribed.
        /// </summary>
        public event WorkflowProgressEventHandler ProgressChanged = (s, e) => { return; };

        public NrbakRestorePreReqCheck(IServiceController sqlServiceController, SqlExpressUtil expressUtil, IFileUtilities fileUtilities, inErrorLogger errorLogger) {
            if (sqlServiceController == null) {
                throw new ArgumentNullException("sqlServiceController");
            }
            if (expressUtil == null) {
                throw new ArgumentNullException("expressUtil");
            }
            if (fileUtilities == null) {
                throw new ArgumentNullException("fileUtilities");
            }
            if (errorLogger == null) {
                throw new ArgumentNullException("errorLogger");
            }
            _sqlServiceController = sqlServiceController;
            _expressUtil = expressUtil;
            _fileUtilities = fileUtilities;
            _errorLogger = errorLogger;
        }

        /// <summary>
        /// Because the folders are cleaned first, a failure there returns before the database
        /// service is touched.
        /// </summary>
        public WorkflowResult DoesSatisfyRequirements(DirectoryInfo tempRestoreDir, BackupFileAttributes attributes, DirectoryInfo location) {
            NotifyProgressChanged(0, "Preparing restore resources.");
            try {
                // Both folders must start empty: the backup is unpacked into the first and the
                // restored database files are placed in the second.
                _fileUtilities.EnsureCleanDirectoryExists(tempRestoreDir);
                _fileUtilities.EnsureCleanDirectoryExists(location);
            }
            catch (Exception ex) {
                _errorLogger.logError("NrbakRestorePreReqCheck", "DoesSatisfyRequirements", ex, "Failed to prepare the restore folders", true);
                return new WorkflowResult { Result = Result.Failed, Message = "Could not prepare the folders for the restore." };
            }

            NotifyProgressChanged(30, "Ensuring database availability.");
            // The || stops early, so Start is only called when ServiceExists returns true. A
            // service that is missing or fails to start produces the same message.
            if (!_sqlServiceController.ServiceExists() || !_sqlServiceController.Start()) {
                return new WorkflowResult { Result = Result.Failed, Message = "Could not start the database server." };
            }

            NotifyProgressChanged(60, "Validating free space.");
            // The backup is unpacked and then restored, so its size is needed twice.
            if (attributes.Size * 2 >= _fileUtilities.GetDiskFreeSpace(_fileUtilities.GetRootDir(location.FullName))) {
                // The message works out the root again and turns twice Size into whole Megabytes,
                // dropping any fraction: 1048576000 / 1048576 gives 1000.
                string message = String.Format(
                    "There is not enough free disk space on {0} to restore the backup. Please free at least {1} Megabytes to continue.",
                    _fileUtilities.GetRootDir(location.FullName), (int)(attributes.Size * 2 / 1048576.0));
                return new WorkflowResult { Result = Result.Failed, Message = message };
            }

            NotifyProgressChanged(100, "Restore pre-requirement check complete.");
            return new WorkflowResult { Result = Result.Succeeded, Message = string.Empty };
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, before the check moves on.
        /// </summary>
        private void NotifyProgressChanged(int progressPercent, string description) {
            ProgressChanged(this, new WorkflowProgressEventArgs(progressPercent, description));
        }
    }
}
