/*
 * Gives the outcome of a workflow step as either succeeded or failed.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public enum Result
    {
        Succeeded,
        Failed
    }
}
