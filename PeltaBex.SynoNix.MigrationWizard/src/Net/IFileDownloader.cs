/*
 * Downloads a URI to a local file, either blocking and returning a boolean or asynchronously, and
 * can be cancelled. It reports progress, success and failure through events.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.Net
{
    /// <summary>
    /// Carries a percentage together with the total and completed byte counts as longs.
    /// </summary>
    public delegate void ProgressChangeDelegate(int percentage, long totalBytes, long bytesCompeted);

    public delegate void DownloadSucceededDelegate();
    public delegate void DownloadFailedDelegate(Exception ex);

    public interface IFileDownloader
    {
        void Cancel();
        bool Download(string uri, string localFile);
        void DownloadAsync(string uri, string localFile);
        event DownloadFailedDelegate DownloadFailed;
        event DownloadSucceededDelegate DownloadSucceeded;
        event ProgressChangeDelegate ProgressChanged;
    }
}
