using System;

namespace NeatWorksDatabaseController
{
    /// <summary>
    /// represents the arguments to ServiceProgressEvents
    /// </summary>
    public class ServiceProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ServiceProgressEventArgs class.
        /// </summary>
        public ServiceProgressEventArgs(int progressPercent, string description)
        {
            // The percentage is not range-checked; SQLServiceController reports loop counts from 0
            // to 99 and then 100 on success.
            ProgressPercent = progressPercent;
            Description = description;
        }

        /// <summary>
        /// Gets or sets the progress percentage.
        /// </summary>
        public int ProgressPercent { get; set; }

        /// <summary>
        /// Gets or sets the progress description.
        /// </summary>
        public string Description { get; set; }
    }
}
