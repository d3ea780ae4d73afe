/*
 * Lets the user pick a SQL Express installer file or install from the internet, and raises events
 * when a file is selected and when the user continues.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.Utilities;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface ISQLExpressInstallView
    {
        event Action<string> InstallerFileSelected;
        /// <summary>
        /// Written as Utilities.Action because plain Action would be ambiguous with System.Action
        /// under both imports; Action&lt;string&gt; exists only in System.
        /// </summary>
        event Utilities.Action OnContinue;

        string InstallerFileName { get; set; }

        bool InstallFromInternet { get; }

        void ShowView();

        void Close();

        void ShowMessageBox(string message, string caption);

        void FocusBrowseButton();
    }
}
