/*
 * Fetches tax data over HTTP. GetLatestTaxDataInfoFile downloads the descriptor named by the
 * TaxUpdateFileUri setting and parses it. Read downloads the full set from the Uri that descriptor
 * carries. Both use DownloadFile into a fresh temporary file and return an empty result when the
 * download fails. After a successful parse they delete the file, and they wrap parse errors with
 * the file's path. DoesInternetAccessExist is a separate reachability check by ping.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using MiraTro.Components.Config;
using MiraTro.Components.Logging;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataWebAccess : ITaxDataWebAccess
    {
        #region timeouts

        /// <summary>
        /// Ten seconds for the response. A slower server makes GetResponse throw, which
        /// DownloadFile logs before returning null.
        /// </summary>
        private const int REQUEST_TIMEOUT = 10 * 1000; // ms

        /// <summary>
        /// Ten seconds for the ping reply.
        /// </summary>
        private const int PING_TIMEOUT = 10 * 1000; // ms

        #endregion timeouts

        private readonly ITaxDataInfoParser _infoParser;
        private readonly ITaxDataSetParser _setParser;

        public TaxDataWebAccess(ITaxDataInfoParser infoParser, ITaxDataSetParser setParser)
        {
            if (infoParser == null)
            {
                throw new ArgumentNullException("infoParser");
            }
            if (setParser == null)
            {
                throw new ArgumentNullException("setParser");
            }

            _infoParser = infoParser;
            _setParser = setParser;
        }

        public TaxDataFileInfo GetLatestTaxDataInfoFile()
        {
            // GetTempFileName creates an empty file with a unique name, which DownloadFile then
            // overwrites.
            string tempPath = Path.GetTempFileName();
            FileInfo tempFile = 
                DownloadFile(ConfigFileManager.getValue("TaxUpdateFileUri"), tempPath);

            // A failed download yields an info with NoVersion and an empty Uri.
            if (tempFile == null)
            {
                return new TaxDataFileInfo();
            }

            string xml = File.ReadAllText(tempFile.FullName);

            try
            {
                TaxDataFileInfo result = _infoParser.Parse(xml);
                File.Delete(tempFile.FullName);
                return result;
            }
            catch (Exception ex)
            {
                // On a parse failure the temporary file stays, and its path goes into the message
                // so the downloaded text can be inspected.
                throw new Exception("Failed to parse the file: " + tempFile.FullName, ex);
            }
        }

        public TaxDataSet Read(TaxDataFileInfo taxDataFileInfo)
        {
            string tempPath = Path.GetTempFileName();
            // An empty Uri makes WebRequest.Create throw inside DownloadFile, which returns null,
            // so an empty set comes back.
            FileInfo tempFile = DownloadFile(taxDataFileInfo.Uri, tempPath);

            if (tempFile == null)
            {
                return new TaxDataSet();
            }

            string xml = File.ReadAllText(tempFile.FullName);

            try
            {
                TaxDataSet result = _setParser.Parse(xml);
                File.Delete(tempFile.FullName);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to parse the file: " + tempFile.FullName, ex);
            }
        }

        /// <summary>
        /// Tries to ping www.google.com
        /// </summary>
        /// <returns>True if succeeded (network connection most properly exists then)</returns>
        public bool DoesInternetAccessExist()
        {
            try
            {
                var pingSender = new Ping();
                PingReply reply = pingSender.Send("www.google.com", PING_TIMEOUT);
                // A null reply or any status other than Success, such as TimedOut, counts as no
                // access.
                return (reply != null) && (reply.Status == IPStatus.Success);
            }
            catch (Exception)
            {
                // Ping can throw, for example when the host name cannot be resolved; that also
                // counts as no access.
                return false;
            }
        }

        /// <summary>
        /// Streams the response for remoteUri into localPath and returns its FileInfo. If any step
        /// fails, including creating the request for a malformed URI, it logs and returns null.
        /// </summary>
        private static FileInfo DownloadFile(string remoteUri, string localPath)
        {
            Stream remoteStream = null;
            Stream localStream = null;
            WebResponse webResponse = null;

            try
            {
                WebRequest webRequest = WebRequest.Create(remoteUri);
                webRequest.Timeout = REQUEST_TIMEOUT;
                webResponse = webRequest.GetResponse();

                if (webResponse != null)
                {
                    remoteStream = webResponse.GetResponseStream();
                    localStream = File.Create(localPath);

                    // Copies in 1 KB chunks. The final Read returns 0, so that pass writes nothing
                    // and ends the loop.
                    var buffer = new byte[1024];
                    int remoteBytesRead;
                    do
                    {
                        remoteBytesRead = remoteStream.Read(buffer, 0, buffer.Length);
                        localStream.Write(buffer, 0, remoteBytesRead);
                    } while (remoteBytesRead > 0);
                
                    // The finally block runs before this value reaches the caller, so the local
                    // file is closed and flushed before anyone reads it.
                    return new FileInfo(localPath);
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(
                    "TaxDataWebAccess", 
                    "DownloadFile", 
                    ex, 
                    string.Format("There was an error downloading the file {0}", remoteUri), 
                    false, 
                    true);
            }
            finally 
            {
                // Each close is guarded because an exception can leave any of the three
                // unassigned.
                if (webResponse != null)
                    webResponse.Close();

                if (remoteStream != null)
                    remoteStream.Close();

                if (localStream != null)
                    localStream.Close();
            }

            return null;
        }
    }
}
