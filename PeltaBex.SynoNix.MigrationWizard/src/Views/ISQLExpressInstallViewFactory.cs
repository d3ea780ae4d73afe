/*
 * Creates the three views used to install SQL Express: choosing the installer, showing install
 * progress and downloading a file.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface ISQLExpressInstallViewFactory
    {
        ISQLExpressInstallView GetSQLExpressInstallView();
        ISQLExpressInstalProcessingView GetExpressInstallProcessingView();
        IFileDownloadView GetFileDownloadView();
    }
}
