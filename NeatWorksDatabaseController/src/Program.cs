/*
 * Works as a command-line tool: the first argument picks an action, which queries or controls the
 * database service through SQLServiceController and reports the outcome only as a process exit
 * code. Arguments after the first are ignored.
 */
using System;

namespace NeatWorksDatabaseController
{
    internal class Program
    {
        // 0 - error
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                return;
            }

            // Matching is exact and case-sensitive, so "/START" or any other value matches no case
            // and the process exits with 0.
            switch (args[0])
            {
                case "/start":
                    Start();
                    break;
                case "/stop":
                    Stop();
                    break;
                case "/exists":
                    Exists();
                    break;
            }
        }

        private static void Exists()
        {
            IServiceController serviceController = new SQLServiceController();
            if (serviceController.ServiceExists())
            {
                Environment.Exit(SQLServiceController.DatabaseServiceExists);
            }
            else
            {
                Environment.Exit(SQLServiceController.DatabaseServiceDoesNotExist);
            }
        }

        // 100 - start successful
        // 101 - start failed
        private static void Start()
        {
            IServiceController serviceController = new SQLServiceController();
            // If the service is absent, no Exit call runs and the process ends with code 0, which
            // CommandLineSQLServiceController's default branch treats as failure.
            if (serviceController.ServiceExists())
            {
                if (serviceController.Start())
                {
                    Environment.Exit(SQLServiceController.StartSuccessful);
                }
                else
                {
                    Environment.Exit(SQLServiceController.StartFailed);
                }
            }
        }

        // 200 - stop successful
        // 201 - stop failed
        private static void Stop()
        {
            IServiceController serviceController = new SQLServiceController();
            // An absent service again ends with code 0, not 201.
            if (serviceController.ServiceExists())
            {
                if (serviceController.Stop())
                {
                    Environment.Exit(SQLServiceController.StopSuccessful);
                }
                else
                {
                    Environment.Exit(SQLServiceController.StopFailed);
                }
            }
        }
    }
}
