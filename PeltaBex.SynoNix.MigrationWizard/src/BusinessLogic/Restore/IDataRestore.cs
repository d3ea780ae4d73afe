/*
 * Restores a backup file into database and index directories by way of a temporary directory, and
 * reports progress and completion through workflow events.
 */
using System.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore
{
    interface IDataRestore
    {
        WorkflowResult Restore(FileInfo backupFile,
                               DirectoryInfo dbLocation,
                               DirectoryInfo indexLocation, DirectoryInfo tempDirForRestore);

        event WorkflowProgressEventHandler ProgressChanged;

        event WorkflowCompleteEventHandler Completed;
    }
}
