/*
 * Downloads a URI to a file through a view and returns a boolean result.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public interface IFileDownloadView
    {
        bool DownloadFile(string uri, string fileName);
    }
}
