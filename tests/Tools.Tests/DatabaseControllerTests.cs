/*
 * Checks the database controller on a machine without the database service, both as a separate
 * process judged by its exit codes and in-process through CommandLineSQLServiceController. Run
 * starts the controller executable under mono with one argument, waits for it and returns its exit
 * code.
 */
using System.Diagnostics;
using System.IO;
using NeatWorksDatabaseController;
using Xunit;

namespace Tools.Tests
{
    public class DatabaseControllerTests
    {
        private static int Run(string argument)
        {
            // The executable is looked up beside the assembly that defines SQLServiceController.
            var exe = Path.Combine(Path.GetDirectoryName(typeof(SQLServiceController).Assembly.Location), "NeatWorksDatabaseController.exe");
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + argument) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ControllerAnswersWithItsExitCodesWhenTheServiceIsMissing()
        {
            // Linux keeps the low 8 bits of an exit code, so 301 arrives as 45.
            Assert.Equal(SQLServiceController.DatabaseServiceDoesNotExist & 0xFF, Run("/exists"));
            // Even without the service, /start and /stop exit with 0.
            Assert.Equal(0, Run("/start"));
            Assert.Equal(0, Run("/stop"));
        }

        [Fact]
        public void CommandLineControllerRunsTheHelperAndReportsFailure()
        {
            var controller = new CommandLineSQLServiceController();
            string error = null;
            // Captures any error message so the test can check that a failed Start reports none.
            controller.ErrorOccured += message => error = message;

            Assert.False(controller.ServiceExists());
            Assert.False(controller.Start());
            Assert.Null(error);
            // Stop reports true even though the service does not exist.
            Assert.True(controller.Stop());
        }
    }
}
