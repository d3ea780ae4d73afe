/*
 * Shows the progress and status of a SQL Express install, signals when the install can begin,
 * shows messages, and asks whether to retry after a failed install.
 */
using PeltaBex.SynoNix.MigrationWizard.Utilities;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface ISQLExpressInstalProcessingView
    {
        /// <summary>
        /// Action resolves to the parameterless delegate from Utilities, because System is not
        /// imported in this file.
        /// </summary>
        event Action ReadyForInstall;

        string StatusText { get; set; }

        int InstallProcess { get; set; }

        void ShowView();

        void Close();

        void ShowMessageBox(string message, string caption);

        bool ConfirmRetryAfterFailedInstall();
    }
}
