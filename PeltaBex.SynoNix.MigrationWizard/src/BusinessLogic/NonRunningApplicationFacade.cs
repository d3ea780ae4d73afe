using System.ComponentModel;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    /// <summary>
    /// Used when the previous application is not running, so there is nothing to restart or close.
    /// </summary>
    public class NonRunningApplicationFacade : IApplicationFacade
    {
        /// <summary>
        /// Static, so the value is shared across all instances.
        /// </summary>
        public static bool ShouldRestart { get; set; }

        public void Restart() {
            // since app is not running, ignore this
        }

        public void Exit() {
            // since app is not running, ignore this
        }

        public void Exit(int exitCode) {
            // since app is not running, ignore this
        }

        public void Exit(CancelEventArgs args) {
            // since app is not running, ignore this
        }
    }
}
