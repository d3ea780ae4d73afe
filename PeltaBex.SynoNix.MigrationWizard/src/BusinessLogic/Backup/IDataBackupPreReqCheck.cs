/*
 * Checks before a backup whether the settings and database location meet its requirements, and
 * reports progress while it checks.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    interface IDataBackupPreReqCheck
    {
      WorkflowResult DoesSatisfyRequirements(BackupSettings backupSettings, IDatabaseLocation dbLocation);

      event WorkflowProgressEventHandler ProgressChanged;
    }
}
