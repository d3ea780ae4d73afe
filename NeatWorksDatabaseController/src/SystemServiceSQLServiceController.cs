using System;
using System.ServiceProcess;
using System.Threading;
using ElmeRen.SPI.Core.IPC;

namespace NeatWorksDatabaseController
{
    /// <summary>
    /// provides methods to control a windows service using the process invoker.
    /// </summary>
    public class SystemServiceSQLServiceController : IServiceController
    {
        #region Private Constants

        private const string DBSERVICENAME = "MSSQL$NR2007";
        private const string DBCONTROLLERPIPENAME = "MiraTroDBController";
        private const string DBCONTROLLERSERVICENAME = "NeatWorksDatabaseController";
        private const string V2_DBCONTROLLERSERVICENAME = "MiraTro Database Controller";
        #endregion

        #region Private Fields

        private readonly ServiceController _sqlServerService;
        private readonly ServiceController _dbControllerService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SystemServiceSQLServiceController class.
        /// </summary>
        public SystemServiceSQLServiceController(Version applicationVersion)
        {
            // One scan both finds the SQL Server service and picks the controller service whose
            // name depends on the application version.
            ServiceController[] services = ServiceList.GetServices(Environment.MachineName);

            foreach (var controller in services)
            {
                if (controller.ServiceName.Equals(DBSERVICENAME, StringComparison.OrdinalIgnoreCase))
                {
                    _sqlServerService = controller;
                }

                // Major version 2 installs register the controller service under an older
                // display-style name.
                if (applicationVersion.Major == 2)
                {
                    // For Support of v2 Migration
                    if (controller.ServiceName.Equals(V2_DBCONTROLLERSERVICENAME, StringComparison.OrdinalIgnoreCase))
                    {
                        _dbControllerService = controller;
                    }
                }
                else
                {
                    if (controller.ServiceName.Equals(DBCONTROLLERSERVICENAME, StringComparison.OrdinalIgnoreCase))
                    {
                        _dbControllerService = controller;
                    }
                }
            }

            // The SQL Server service may still be missing here; only the controller service is
            // required, and ServiceExists checks both.
            if (_dbControllerService == null)
            {
                throw new Exception("The NeatWorks Database Controller service could not be found.");
            }

            // Start and Stop go through the controller service's pipe, so construction fails early
            // if that service is stopped.
            if (_dbControllerService.Status == ServiceControllerStatus.Stopped)
            {
                throw new Exception("The NeatWorks Database Controller service is not running.");
            }
        }

        #endregion

        #region IServiceController Members

        /// <summary>
        /// stops the NeatWorks Database Controller service.
        /// </summary>
        /// <returns>true if the service was stopped otherwise false.</returns>
        public bool Stop()
        {
            // Already stopped counts as success without contacting the controller service.
            if (!IsRunning())
            {
                return true;
            }

            bool stopped = false;
            try
            {
                ClientPipeConnection client = new ClientPipeConnection(DBCONTROLLERPIPENAME);
                client.Connect();
                // The controller service replies with "True" or "False"; any other reply makes
                // bool.Parse throw, which is reported and returns false.
                client.Write("STOPMSDE");
                stopped = bool.Parse(client.Read());
                client.Close();
            }
            catch (Exception error)
            {
                ErrorOccured(error.ToString());
            }

            return stopped;
        }

        /// <summary>
        /// starteds the system service.
        /// </summary>
        /// <returns>true if the service was started otherwise false.</returns>
        public bool Start()
        {
            // Already running counts as success without contacting the controller service.
            if (IsRunning())
            {
                return true;
            }

            bool started = false;
            try
            {
                int attempt;
                // Waits up to 30 seconds while SQL Server is still stopping so the start request
                // does not arrive mid-stop.
                for (attempt = 0; _sqlServerService.Status == ServiceControllerStatus.StopPending && attempt < 30; attempt++)
                {
                    Thread.Sleep(1000);
                    _sqlServerService.Refresh();
                }

                ClientPipeConnection client = new ClientPipeConnection(DBCONTROLLERPIPENAME);
                client.Connect();
                client.Write("STARTMSDE");
                started = bool.Parse(client.Read());
                client.Close();
            }
            catch (Exception error)
            {
                ErrorOccured(error.ToString());
            }

            return started;
        }

        /// <summary>
        /// checks whether the NeatWorks system service exists or not.
        /// </summary>
        /// <returns>true if the service exists otherwise false.</returns>
        public bool ServiceExists()
        {
            // Both services must have been found during construction.
            return _sqlServerService != null && _dbControllerService != null;
        }

        /// <summary>
        /// checks if the service is running or not.
        /// </summary>
        /// <returns>true if the service is running otherwise false.</returns>
        public bool IsRunning()
        {
            try
            {
                // Throws when the SQL Server service was not found, since the field is null; the
                // catch reports that as not running.
                _sqlServerService.Refresh();
                return _sqlServerService.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks if an administrator is required to control this service.
        /// </summary>
        public bool RequiresAdministrator
        {
            // The privileged work is done by the controller service, so callers need no
            // administrator rights.
            get { return false; }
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
