/*
 * Runs the shared restore workflow: read the backup's attributes, run the pre-restore checks, call
 * the subclass's RestoreDatabase, then report completion. The checks and the subclass each report
 * progress as 0 to 100 of their own work. That progress is rescaled into a shared window, 5 to 10
 * for the checks and 10 to 100 for the restore, before ProgressChanged is raised. Once the checks
 * pass, the temporary folder is deleted after the restore attempt, whether it succeeds or throws.
 */
using System;
using System.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    internal abstract class BaseDataRestore : IDataRestore
    {
        private readonly IDataRestorePreReqCheck _preRestoreReqCheck;
        private readonly IBackupFileAttributeReader _attributeReader;
        /// <summary>
        /// Set at the start of each Restore call, so subclasses can read it during RestoreDatabase.
        /// </summary>
        protected BackupFileAttributes BackupFileAttributes;
        protected readonly IFileUtilities FileUtilities;
        protected readonly inErrorLogger ErrorLogger;
        /// <summary>
        /// ProgressStart and ProgressEnd form the window that OnProgressChanged maps 0 to 100 into.
        /// Restore sets them before each phase.
        /// </summary>
        protected int ProgressStart;
        protected int ProgressEnd;

        /// <summary>
        /// Empty starting handlers let both events be raised without null checks.
        /// </summary>
        public event WorkflowProgressEventHandler ProgressChanged = (s, e) => { return; };
        public event WorkflowCompleteEventHandler Completed = (e) => { return; };

        protected BaseDataRestore(IDataRestorePreReqCheck preRestoreReqCheck, IBackupFileAttributeReader attributeReader, IFileUtilities fileUtilities, inErrorLogger logger) {
            if (preRestoreReqCheck == null) {
                throw new ArgumentNullException("preRestoreReqCheck");
            }
            if (attributeReader == null) {
                throw new ArgumentNullException("attributeReader");
            }
            if (fileUtilities == null) {
                throw new ArgumentNullException("fileUtilities");
            }
            if (logger == null) {
                throw new ArgumentNullException("logger");
            }
            _preRestoreReqCheck = preRestoreReqCheck;
            // Progress from the pre-restore check goes through the same rescaling as this class's
            // own progress.
            _preRestoreReqCheck.ProgressChanged += OnProgressChanged;
            FileUtilities = fileUtilities;
            ErrorLogger = logger;
            _attributeReader = attributeReader;
        }

        public WorkflowResult Restore(FileInfo backupFile, DirectoryInfo dbLocation, DirectoryInfo indexLocation, DirectoryInfo tempDirForRestore) {
            NotifyProgressChanged(0, "Reading backup file attributes.");
            // This runs outside the try block, so an exception while reading attributes reaches
            // the caller and Completed is not raised.
            BackupFileAttributes = _attributeReader.ReadAttributes(backupFile.FullName, CryptKeeper.DatabaseBackupPassword);
            ProgressStart = 5;
            ProgressEnd = 10;
            // A failed check skips both the restore and the cleanup, and its result is passed on
            // unchanged to Completed and to the caller.
            var preReqResult = _preRestoreReqCheck.DoesSatisfyRequirements(tempDirForRestore, BackupFileAttributes, dbLocation);
            if (preReqResult.Result == Result.Succeeded) {
                try {
                    ProgressStart = 10;
                    ProgressEnd = 100;
                    RestoreDatabase(backupFile, dbLocation, indexLocation, tempDirForRestore);
                    preReqResult = new WorkflowResult { Result = Result.Succeeded, Message = "Database restore successfully completed."};
                }
                catch (Exception ex) {
                    ErrorLogger.logError("BaseDataRestore", "Restore", ex, "There was an unexpected error during the restore.", true);
                    string message = String.Format("An unexpected error during the database restore occured.\n\n{0} will now exit.\n\nIf this problem persists, contact Customer Support.", Program.AssemblyTitle);
                    preReqResult = new WorkflowResult { Result = Result.Failed, Message = message};
                }
                finally {
                    // Runs in finally, so the temporary folder is deleted recursively after
                    // success or failure. Refresh updates the cached state so Exists reflects the
                    // deletion.
                    if (tempDirForRestore != null && tempDirForRestore.Exists) {
                        tempDirForRestore.Delete(true);
                        tempDirForRestore.Refresh();
                    }
                }
            }
            NotifyCompleted(preReqResult);
            return preReqResult;
        }

        protected void NotifyCompleted(WorkflowResult result) {
            Completed(result);
        }

        protected void NotifyProgressChanged(int progressPercent, string description) {
            WorkflowProgressEventArgs e = new WorkflowProgressEventArgs(progressPercent, description);
            OnProgressChanged(this, e);
        }

        private void OnProgressChanged(object sender, WorkflowProgressEventArgs e) {
            // Maps a percent into the current window. For example, 50 during the restore phase
            // gives 10 + 90 * 0.5 = 55, while 50 during the checks gives 5 + 5 * 0.5 = 7.5,
            // reported as 7 after truncation.
            float actualProgress = ProgressStart + ((ProgressEnd - ProgressStart) * (e.ProgressPercent/100f));
            var args = new WorkflowProgressEventArgs((int)actualProgress, e.Description);
            ProgressChanged(sender, args);
        }

        /// <summary>
        /// Subclasses perform the actual restore and report 0 to 100 through NotifyProgressChanged.
        /// Any exception they throw becomes a Failed result.
        /// </summary>
        protected abstract void RestoreDatabase(FileInfo backupFile, DirectoryInfo dbLocation, DirectoryInfo indexLocation, DirectoryInfo tempDirForRestore);
    }
}
