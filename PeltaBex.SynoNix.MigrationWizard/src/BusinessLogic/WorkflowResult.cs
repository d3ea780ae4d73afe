namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    /// <summary>
    /// Outcome of a workflow step, with a message for the user or the log.
    /// </summary>
    public class WorkflowResult
    {
        public Result Result { get; set; }

        public string Message { get; set; }
    }
}
