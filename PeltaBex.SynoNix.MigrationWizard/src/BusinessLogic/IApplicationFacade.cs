/*
 * Lets callers restart or exit the application, with an optional exit code or cancel arguments.
 */
using System.ComponentModel;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public interface IApplicationFacade
    {
        void Restart();
        void Exit();
        void Exit(int exitCode);
        void Exit(CancelEventArgs args);
    }
}
