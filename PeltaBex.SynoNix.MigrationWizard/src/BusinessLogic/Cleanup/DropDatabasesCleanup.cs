/*
 * Cleans up the databases after an import by dropping them. The service must exist and be running,
 * and the databases must exist, before anything is dropped. A missing service or missing databases
 * count as success, but a service that cannot be started counts as failure. It drops the metadata
 * database first and then ten numbered image databases in order, raising ProgressChanged before
 * each drop.
 */
using System;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup
{
    public class DropDatabasesCleanup : IDatabaseCleanup
    {
        private readonly IExpressUtil _expressUtil;
        private readonly IServiceController _serviceController;

        public event WorkflowProgressEventHandler ProgressChanged = delegate {};

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDatabasesCleanup"/> class.
        /// </summary>
        /// <param name="expressUtil">The express util.</param>
        /// <param name="serviceController">The service controller.</param>
        public DropDatabasesCleanup(IExpressUtil expressUtil, IServiceController serviceController)
        {
            if (expressUtil == null) throw new ArgumentNullException("expressUtil");
            if (serviceController == null) throw new ArgumentNullException("serviceController");

            _expressUtil = expressUtil;
            _serviceController = serviceController;
        }

        /// <summary>
        /// Cleanups operation has the db use can do after a import.  e.g. resetting the db.
        /// </summary>
        /// <returns></returns>
        public WorkflowResult Cleanup()
        {
            if (!_serviceController.ServiceExists())
            {
                return new WorkflowResult { Result = Result.Succeeded, Message = "There is no database instance to cleanup."};
            }

            // Start is called only when the service is not already running.
            if (!_serviceController.IsRunning() && !_serviceController.Start())
            {
                return new WorkflowResult { Result = Result.Failed, Message = "The database service could not be started."};
            }

            if (!_expressUtil.DatabasesExist())
            {
                return new WorkflowResult { Result = Result.Succeeded, Message = "The databases do not exist so there is nothing to drop."}; 
            }

            NotifyProgressChanged(0, "Dropping metadata database");
            // The metadata database is dropped at 0% progress, before any image database.
            _expressUtil.DropDatabase("nrprofessional");

            const int imageStart = 10;
            const int imageEnd = 100;
            const int numDbs = 10;

            for (int i = 1; i <= numDbs; i++)
            {
                // Image 1 reports 10%, image 2 reports 19%, and image 10 reports 91%. The final
                // notice then reports 100%.
                var progressPercent = imageStart + ((i - 1)*9);
                NotifyProgressChanged(progressPercent, "Dropping image database " + i + " of " + numDbs);
                _expressUtil.DropDatabase("ImageDB" + i);
            }

            NotifyProgressChanged(imageEnd, "Cleanup complete.");
            return new WorkflowResult { Result = Result.Succeeded, Message = "The databases were successfully dropped." };
        }

        private void NotifyProgressChanged(int progressPercent, string description)
        {
            var progressArgs = new WorkflowProgressEventArgs(progressPercent, description);
            ProgressChanged(this, progressArgs);
        }
    }
}
