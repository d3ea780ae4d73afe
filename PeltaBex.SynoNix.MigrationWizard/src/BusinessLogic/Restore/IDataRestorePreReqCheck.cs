/*
 * Checks before a restore whether the temporary directory, the backup attributes and the target
 * location meet its requirements, and reports progress.
 */
using System.IO;
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    interface IDataRestorePreReqCheck
    {
        WorkflowResult DoesSatisfyRequirements(DirectoryInfo tempRestoreDir, BackupFileAttributes attributes, DirectoryInfo location);

        event WorkflowProgressEventHandler ProgressChanged;
    }
}
