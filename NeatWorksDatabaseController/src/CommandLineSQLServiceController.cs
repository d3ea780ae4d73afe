using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace NeatWorksDatabaseController
{
    /// <summary>
    /// provides methods to control a windows service using command line commands.
    /// </summary>
    public class CommandLineSQLServiceController : IServiceController
    {
        /// <summary>
        /// Upper bound in milliseconds for how long Start and Stop wait on the helper process
        /// before reading its exit code.
        /// </summary>
        private const int TwentySeconds = 20000;
        /// <summary>
        /// Must match the service name used by SQLServiceController, since the helper acts on that
        /// name while this class checks it directly.
        /// </summary>
        private const string DatabaseServiceName = "MSSQL$NR2007";
        private readonly string _executablePath;

        /// <summary>
        /// Initializes a new instance of the CommandLineSQLServiceController class
        /// </summary>
        public CommandLineSQLServiceController()
        {
            // CodeBase is a URI; its local path gives the directory as a plain local path.
            string directory = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // The helper executable is expected beside this assembly.
            _executablePath = Path.Combine(
                directory, 
                "NeatWorksDatabaseController.exe");
        }

        #region IServiceController Members

        /// <summary>
        /// stops the NeatWorks Database Controller service.
        /// </summary>
        /// <returns>true if the service was stopped otherwise false.</returns>
        public bool Stop()
        {
            bool stopped = false;

            // Already stopped counts as success, so no helper process is launched.
            if (IsRunning())
            {
                try
                {
                    using (Process stopServiceProcess = new Process())
                    {
                        stopServiceProcess.StartInfo = new ProcessStartInfo(_executablePath, "/stop");
                        stopServiceProcess.StartInfo.CreateNoWindow = true;
                        stopServiceProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        stopServiceProcess.Start();
                        // If the helper is still running after the wait, reading ExitCode throws;
                        // the catch below reports it and the method returns false.
                        stopServiceProcess.WaitForExit(TwentySeconds);

                        // Exit codes come from SQLServiceController; any code other than
                        // StopSuccessful, including 0 from a helper that ended without calling
                        // Exit, counts as failure.
                        switch (stopServiceProcess.ExitCode)
                        {
                            case SQLServiceController.StopSuccessful:
                                stopped = true;
                                break;
                            case SQLServiceController.StopFailed:
                                stopped = false;
                                break;
                            default:
                                stopped = false;
                                break;
                        }
                    }
                }
                catch (Exception error)
                {
                    ErrorOccured(error.ToString());
                }
            }
            else
            {
                stopped = true;
            }

            return stopped;
        }

        /// <summary>
        /// starteds the system service.
        /// </summary>
        /// <returns>true if the service was started otherwise false.</returns>
        public bool Start()
        {
            bool started = false;

            // Already running counts as success, so no helper process is launched.
            if (!IsRunning())
            {
                try
                {
                    using (Process startServiceProcess = new Process())
                    {
                        startServiceProcess.StartInfo = new ProcessStartInfo(_executablePath, "/start");
                        startServiceProcess.StartInfo.CreateNoWindow = true;
                        startServiceProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        startServiceProcess.Start();
                        // Same rule as Stop: ExitCode throws if the helper has not exited within
                        // the wait, and that is reported as a failure.
                        startServiceProcess.WaitForExit(TwentySeconds);

                        // Only StartSuccessful means success; every other code is treated as a
                        // failure.
                        switch (startServiceProcess.ExitCode)
                        {
                            case SQLServiceController.StartSuccessful:
                                started = true;
                                break;
                            case SQLServiceController.StartFailed:
                                started = false;
                                break;
                            default:
                                started = false;
                                break;
                        }
                    }
                }
                catch (Exception error)
                {
                    ErrorOccured(error.ToString());
                }
            }
            else
            {
                started = true;
            }

            return started;
        }

        /// <summary>
        /// checks whether the NeatWorks system service exists or not.
        /// </summary>
        /// <returns>true if the service exists otherwise false.</returns>
        public bool ServiceExists()
        {
            ServiceController[] services = ServiceList.GetServices();

            foreach (ServiceController controller in services)
            {
                // Service names are compared without regard to case.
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
            try
            {
                // Constructing the controller does not check that the service exists; reading
                // Status does, and it throws when the service is missing.
                using (System.ServiceProcess.ServiceController sqlServerServiceController =
                    new System.ServiceProcess.ServiceController(DatabaseServiceName))
                {
                    return sqlServerServiceController.Status ==
                        ServiceControllerStatus.Running;
                }
            }
            catch
            {
                // A missing or unreadable service is reported as not running, with no error event.
                return false;
            }
        }

        /// <summary>
        /// checks if an administrator is required to control this service.
        /// </summary>
        public bool RequiresAdministrator
        {
            // Starting or stopping a Windows service needs administrator rights.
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
