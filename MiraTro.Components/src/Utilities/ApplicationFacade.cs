/*
 * Puts process exit and restart behind IApplicationFacade. Restart launches a new copy of the
 * executable and then exits the current process with code 0.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace MiraTro.Components.Utilities
{
    public class ApplicationFacade : IApplicationFacade
    {
        #region Properties

        /// <summary>
        /// Indicates whether application should be stop or restarted when it is stopped.
        /// </summary>
        public static bool ShouldRestart { get; set; }

        #endregion Properties

        #region IApplicationFacade

        public void Restart()
        {
            // The new process is started before this one exits, and it receives /restart on its
            // command line.
            Process.Start(new ProcessStartInfo { FileName = Application.ExecutablePath, Arguments = "/restart" });
            Exit();
        }

        public void Exit()
        {
            Exit(0);
        }

        public void Exit(int exitCode)
        {
            Environment.Exit(exitCode);
            Application.Exit();
        }

        /// <summary>
        /// This overload goes through Application.Exit only, so open forms can cancel the exit
        /// through args.
        /// </summary>
        public void Exit(System.ComponentModel.CancelEventArgs args)
        {
            Application.Exit(args);
        }

        #endregion IApplicationFacade
    }
}
