using System;
using System.Threading;
using System.ServiceProcess;

namespace NeatWorksDatabaseController
{
    /// <summary>
    /// provides methods to control a windows service.
    /// </summary>
    public class SQLServiceController : IServiceController
    {
        #region Public Constants

        /// <summary>
        /// These values are process exit codes that the helper returns and
        /// CommandLineSQLServiceController interprets; changing one breaks that contract.
        /// </summary>
        public const int DatabaseServiceExists = 300;
        public const int DatabaseServiceDoesNotExist = 301;
        public const int StartSuccessful = 100;
        public const int StartFailed = 101;
        public const int StopSuccessful = 200;
        public const int StopFailed = 201;

        #endregion

        #region Private Constants

        private const string DatabaseServiceName = "MSSQL$NR2007";
        private const int TimeOut = 30;
        #endregion

        #region IServiceController Members

        /// <summary>
        /// stops the NeatWorks Database Controller service.
        /// </summary>
        /// <returns>true if the service was stopped otherwise false.</returns>
        public bool Stop()
        {
            var controller = new ServiceController(DatabaseServiceName);

            try
            {
                // Refresh makes Status reflect the current service state rather than a cached one.
                controller.Refresh();

                // Stop is only requested when the service is not already stopped, which avoids an
                // exception on an already stopped service.
                if (controller.Status != ServiceControllerStatus.Stopped)
                    controller.Stop();

                // Throws a timeout if the service has not stopped within 10 seconds; the catch
                // turns that into false.
                controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));

                return true;
            }
            catch (Exception error)
            {
                ErrorOccured(error.ToString());
                return false;
            }
        }

        /// <summary>
        /// starteds the system service.
        /// </summary>
        /// <returns>true if the service was started otherwise false.</returns>
        public bool Start()
        {
            var controller = new ServiceController(DatabaseServiceName);

            try
            {
                controller.Refresh();

                // Start is only issued from Stopped; in any pending state the loop below just
                // waits.
                if (controller.Status == ServiceControllerStatus.Stopped) controller.Start();

                // StartSuccessful (100) is reused as the poll limit: 100 polls at 300 ms give
                // about 30 seconds before giving up.
                for (int i = 0; i < StartSuccessful; i++)
                {
                    controller.Refresh();
                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        // Progress reports 100 on success and i while waiting, so the percentage
                        // climbs from 0 to 99.
                        Progress(this, new ServiceProgressEventArgs(StartSuccessful, string.Empty));
                        return true;
                    }

                    Progress(this, new ServiceProgressEventArgs(i, string.Empty));
                    Thread.Sleep(300);
                }

                return false;
            }
            catch (Exception error)
            {
                ErrorOccured(error.ToString());
                return false;
            }
        }

        /// <summary>
        /// checks whether the NeatWorks system service exists or not.
        /// </summary>
        /// <returns>true if the service exists otherwise false.</returns>
        public bool ServiceExists()
        {
            ServiceController[] services = ServiceList.GetServices();

            foreach (var controller in services)
            {
                if (controller.ServiceName.Equals(DatabaseServiceName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// checks if the service is running or not.
        /// </summary>
        /// <returns>true if the service is running otherwise false.</returns>
        public bool IsRunning()
        {
            // Status is read without Refresh on a new instance, so it is the state when first
            // queried.
            var controller = new ServiceController(DatabaseServiceName);

            try
            {
                // Throws when the service does not exist; that is raised as an error and reported
                // as not running.
                return controller.Status == ServiceControllerStatus.Running;
            }
            catch (Exception error)
            {
                ErrorOccured(error.ToString());
                return false;
            }
        }

        /// <summary>
        /// checks if an administrator is required to control this service.
        /// </summary>
        public bool RequiresAdministrator
        {
            get { return true; }
        }

        /// <summary>
        /// This event gets propagated whenever the controller wishes to pass back
        /// progress information regarding its current operation.
        /// </summary>
        public event ServiceProgressEventHandler Progress = new ServiceProgressEventHandler((sender, e) => { });

        /// <summary>
        /// This event gets propagated whenever the controller encounters an error
        /// which it wishes to alert the user to.
        /// </summary>
        public event ServiceErrorOccuredHandler ErrorOccured = new ServiceErrorOccuredHandler(errorMessage => { });

        #endregion
    }
}
