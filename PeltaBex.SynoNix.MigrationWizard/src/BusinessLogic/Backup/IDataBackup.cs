/*
 * Runs a backup of the database files at a location, returns a workflow result, and raises
 * progress and completion events.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    public interface IDataBackup
    {
        WorkflowResult Backup(BackupSettings backupSettings, IDatabaseLocation dbLocation);
        event WorkflowProgressEventHandler ProgressChanged;
        event WorkflowCompleteEventHandler Completed;
    }
}
