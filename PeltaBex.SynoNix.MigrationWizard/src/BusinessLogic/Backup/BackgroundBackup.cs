using System.Threading;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    /// <summary>
    /// Decorator that runs a wrapped IDataBackup on a worker thread and relays its progress and
    /// completion events.
    /// </summary>
    public class BackgroundBackup : IDataBackup
    {
        private readonly IDataBackup _backup; // The base backup functionality.
        private BackupSettings _backupSettings; // The stored backup settings for the DoBackup call.
        private IDatabaseLocation _dbLocation; // The stored db location for the DoBackup call.

        /// <summary>
        /// The empty delegates let the events be raised without null checks.
        /// </summary>
        public event WorkflowProgressEventHandler ProgressChanged = delegate { };
        public event WorkflowCompleteEventHandler Completed = delegate { };

        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundBackup"/> class.
        /// </summary>
        /// <param name="backupImplementation">The backup implementation.</param>
        public BackgroundBackup(IDataBackup backupImplementation)
        {
            _backup = backupImplementation;
            _backup.ProgressChanged += OnBaseProgressChanged;
            _backup.Completed += BackupComplete;
        }

        /// <summary>
        /// Executes the data backup using the specified backup settings and database location.
        /// </summary>
        /// <param name="backupSettings">The data backup settings.</param>
        /// <param name="dbLocation">The location of the database to backup.</param>
        /// <returns>
        /// Returns the success status of the database backup.
        /// </returns>
        public WorkflowResult Backup(BackupSettings backupSettings, IDatabaseLocation dbLocation)
        {
            // Stored in fields because the thread start method takes no arguments. A second call
            // before the first thread reads them would overwrite them.
            _backupSettings = backupSettings;
            _dbLocation = dbLocation;

            var thread = new Thread(DoBackup) { Name = "Backup Work" };
            thread.Start();

            // Reports only that the thread started. The real outcome arrives through Completed,
            // raised on the worker thread, so UI handlers must marshal back.
            return new WorkflowResult { Result = Result.Succeeded, Message = "Backup thread started successfully." };
        }

        /// <summary>
        /// Threadable method to call _backup.Backup.
        /// </summary>
        public void DoBackup()
        {
            _backup.Backup(_backupSettings, _dbLocation);
        }

        // Private callback method to fire the Completed event when received from the _backup object.
        private void BackupComplete(WorkflowResult result)
        {
            Completed(result);
        }

        // Private callback method to fire the ProgressChanged event when received from the _backup object.
        private void OnBaseProgressChanged(object sender, WorkflowProgressEventArgs e)
        {
            ProgressChanged(sender, e);
        }

    }
}
