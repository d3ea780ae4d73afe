using System;
using System.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    /// <summary>
    /// Template for backups: runs the prerequisite check, then the subclass's BackupDatabase, and
    /// always raises Completed exactly once with the result.
    /// </summary>
    internal abstract class BaseDataBackup : IDataBackup
    {
        protected readonly IFileUtilities FileUtilities;
        protected readonly inErrorLogger ErrorLogger;
        private readonly IDataBackupPreReqCheck _preBackupReqCheck;
        protected int ProgressStart;
        protected int ProgressEnd;

        public event WorkflowProgressEventHandler ProgressChanged = delegate { };
        public event WorkflowCompleteEventHandler Completed = delegate { };

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDataBackup"/> class.
        /// </summary>
        /// <param name="preBackupReqCheck">The pre backup required check.</param>
        /// <param name="fileUtilities">The file utilities.</param>
        /// <param name="logger"> </param>
        protected BaseDataBackup(IDataBackupPreReqCheck preBackupReqCheck, IFileUtilities fileUtilities, inErrorLogger logger)
        {
            if (preBackupReqCheck == null) throw new ArgumentNullException("preBackupReqCheck");
            if (fileUtilities == null) throw new ArgumentNullException("fileUtilities");
            if (logger == null) throw new ArgumentNullException("logger");

            _preBackupReqCheck = preBackupReqCheck;

            FileUtilities = fileUtilities;
            ErrorLogger = logger;
            // Progress from the prerequisite check goes through OnProgressChanged as well, so it
            // is scaled into the 0–10 band.
            _preBackupReqCheck.ProgressChanged += OnProgressChanged;
        }

        /// <summary>
        /// Executes the data backup using the specified backup settings and database location.
        /// </summary>
        /// <param name="backupSettings">The data backup settings.</param>
        /// <param name="dbLocation">The location of the database to backup.</param>
        /// <returns>
        /// Returns the success status of the database backup.
        /// </returns>
        public WorkflowResult Backup(BackupSettings backupSettings, IDatabaseLocation dbLocation)
        {
            // The check's progress maps to 0–10% of the whole, and the backup itself to 10–100%.
            ProgressStart = 0;
            ProgressEnd = 10;

            // Check if the workflow can succeed.
            var reqCheckResult = _preBackupReqCheck.DoesSatisfyRequirements(backupSettings, dbLocation);

            // If the pre req check doesn't pass, return what we have.
            if (reqCheckResult.Result != Result.Succeeded)
            {
                // A failed check still raises Completed, so listeners waiting on the event are
                // never left hanging.
                NotifyCompleted(reqCheckResult);
                return reqCheckResult;
            }

            try
            {
                ProgressStart = 10;
                ProgressEnd = 100;

                BackupDatabase(backupSettings, dbLocation);

                reqCheckResult = new WorkflowResult { Result = Result.Succeeded, Message = "Database backup successfully completed." };
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; they become a Failed result after being logged.
                ErrorLogger.logError("DatabaseBackupPresenter", "StartBackup", ex, "There was an unexpected error during the backup.", true);
                var fullMessage = string.Format("An unexpected error during the database backup occured.\n\n{0} will now exit.\n\nIf this problem persists, contact Customer Support.", Program.AssemblyTitle);

                reqCheckResult = new WorkflowResult { Result = Result.Failed, Message = fullMessage};
            }
            finally
            {
                // The temp folder is deleted whether the backup succeeded or failed. Errors from
                // the delete itself are logged and do not change the result.
                try
                {
                    if (backupSettings.TempDbBackupPath != null && Directory.Exists(backupSettings.TempDbBackupPath))
                    {
                        Directory.Delete(backupSettings.TempDbBackupPath, true);
                    }
                }
                catch (Exception cleanupEx)
                {
                    ErrorLogger.logError("DatabaseBackup", "Backup", cleanupEx);
                }
            }

            NotifyCompleted(reqCheckResult);
            return reqCheckResult;
        }

        protected abstract void BackupDatabase(BackupSettings backupSettings, IDatabaseLocation dbLocation);

        /// <summary>
        /// Places the backup file's name inside the temp folder. Returns an empty string, after
        /// logging, if combining the paths fails.
        /// </summary>
        protected string GetTempFilePath(BackupSettings backupSettings)
        {
            try
            {
                return FileUtilities.PathCombine(backupSettings.TempDbBackupPath, Path.GetFileName(backupSettings.BackupFilePath));
            }
            catch (Exception e)   
            {
                ErrorLogger.logError("DatabaseBackup", "GetTempFilePath", e);
            }

            return string.Empty;
        }

        protected void NotifyCompleted(WorkflowResult result)
        {
            Completed(result);
        }

        /// <summary>
        /// Notifies the progress changed.
        /// </summary>
        /// <param name="progressPercent">The progress percent.</param>
        /// <param name="description">The description.</param>
        protected void NotifyProgressChanged(int progressPercent, string description)
        {
            var progressArgs = new WorkflowProgressEventArgs(progressPercent, description);
            OnProgressChanged(this, progressArgs);
        }

        // progressPercent is the percentage according to the reporting object.
        private void OnProgressChanged(object sender, WorkflowProgressEventArgs e)
        {
            // Maps a child's 0–100 into the current band. For example, 50% within 10–100 gives 10
            // + 90 × 0.5 = 55.
            var relativeProgressPercent = ProgressStart + (ProgressEnd - ProgressStart)*(e.ProgressPercent/100.0f);
            var relativeMessage = new WorkflowProgressEventArgs((int)relativeProgressPercent, e.Description);

            ProgressChanged(sender, relativeMessage);
        }
    }
}
