namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    using System;

    /// <summary>
    /// Progress complete event args.
    /// </summary>
    public class WorkflowProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowProgressEventArgs" /> class.
        /// </summary>
        /// <param name="progressPercent">The progress percent.</param>
        /// <param name="description">The description.</param>
        public WorkflowProgressEventArgs(int progressPercent, string description)
        {
            // Values are stored as given with no range check, so a percent outside 0 to 100 or a
            // null description reaches handlers unchanged.
            this.ProgressPercent = progressPercent;
            this. Description = description;
        }

        /// <summary>
        /// Gets or sets the ProgressPercent.
        /// </summary>
        /// <value>The ProgressPercent.</value>
        public int ProgressPercent
        {
            // Settable after construction, so a handler can alter the value that later handlers of
            // the same event see.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get;
            set;
        }
    }
}
