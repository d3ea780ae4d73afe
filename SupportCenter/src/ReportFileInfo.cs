using System.IO;
using System.Threading;


namespace SupportCenter
{
    /// <summary>
    /// One file of a report and how far its upload has got. Lock opens the file for reading and
    /// keeps other threads out of it until Unlock closes it again, so no handle stays open
    /// between chunks.
    /// </summary>
    public class ReportFileInfo
    {
        public enum TransferStatus
        {
            Waiting,
            Transfering,
            Succeeded,
            Skipped,
            Failed
        }

        private readonly object _lock = new object();
        private FileStream _fileStream;

        /// <summary>
        /// The size is taken now; bytes the file gains later are not sent.
        /// </summary>
        public ReportFileInfo(string fileName)
        {
            this.FileName = fileName;
            this.Size = new FileInfo(fileName).Length;
            this.Status = TransferStatus.Waiting;
        }

        public string FileName { get; private set; }

        public long Size { get; private set; }

        /// <summary>
        /// Bytes the server has accepted so far.
        /// </summary>
        public long TransferedSize { get; set; }

        public TransferStatus Status { get; set; }

        /// <summary>
        /// Open only between Lock and Unlock.
        /// </summary>
        public FileStream FileStream
        {
            get { return this._fileStream; }
        }

        public void Lock()
        {
            Monitor.Enter(this._lock);
            try
            {
                // a log file may still be open for writing by its program
                this._fileStream = new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch
            {
                Monitor.Exit(this._lock);
                throw;
            }
        }

        public void Unlock()
        {
            this._fileStream.Close();
            this._fileStream = null;
            Monitor.Exit(this._lock);
        }
    }
}
