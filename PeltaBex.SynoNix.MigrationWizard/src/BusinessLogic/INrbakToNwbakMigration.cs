/*
 * Declares the shared workflow delegates for progress, completion and errors, and migrates a
 * backup file into a new file. The migration runs either synchronously, returning a
 * WorkflowResult, or asynchronously, reporting through the ProgressChanged and Completed events.
 */
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public delegate void WorkflowProgressEventHandler(object sender, WorkflowProgressEventArgs e);
    public delegate void WorkflowCompleteEventHandler(WorkflowResult result);
    public delegate void WorkflowErrorOccuredHandler(string errorMessage);

    public interface INrbakToNwbakMigration
    {
        event WorkflowProgressEventHandler ProgressChanged;
        event WorkflowCompleteEventHandler Completed;

        WorkflowResult Migrate(string backupFile, string saveToFile, BackupFileAttributes attributes);
        /// <summary>
        /// Returns nothing, so the WorkflowResult can reach callers only through the Completed
        /// event.
        /// </summary>
        void MigrateAsync(string backupFileName, string saveToFileName, BackupFileAttributes attributes);
    }
}
