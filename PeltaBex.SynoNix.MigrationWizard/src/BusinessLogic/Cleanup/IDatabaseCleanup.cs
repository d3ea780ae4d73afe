/*
 * Cleans up the database, reporting progress and returning a workflow result.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup
{
    public interface IDatabaseCleanup
    {
        event WorkflowProgressEventHandler ProgressChanged;
        WorkflowResult Cleanup();
    }
}
