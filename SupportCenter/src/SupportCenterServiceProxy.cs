/*
 * Uploads a list of report files to the support web service in chunks of at most 256 KB and
 * reports progress, completion and errors through its own events. SendReport authenticates, opens
 * the upload, queues the files and sends the first chunk of the first file. Every later step runs
 * from OnUploadComplete, which both the UploadFile and AppendFile completion events call. A file
 * starts with UploadFileAsync and continues with AppendFileAsync at its current offset until
 * TransferedSize reaches Size; then the next queued file starts, and an empty queue ends the run
 * with EndUpload. Each new chunk is read only after the previous one has completed, so one chunk
 * is in flight at a time and the transfer counters can live in plain fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using MiraTro.Components.Utilities;
using SupportCenter.SupportCenterService;


namespace SupportCenter
{
    public class SupportCenterServiceProxy : SupportCenterService.SupportCenterService, ISupportCenterService
    {
        public delegate void QueryConfigCompleteDelegate(ConfigInfo[] configuration);
        /// <summary>
        /// Receives total and transferred byte counts, speed in bytes per second, the current file,
        /// time since SendReport and the estimated time left.
        /// </summary>
        public delegate void ProgressChangedDelegate(long totalSize,
            long tranferedSize,
            int currentSpeed,
            ReportFileInfo currentFile,
            TimeSpan timeEllapsed,
            TimeSpan timeRemaining);

        public delegate void UploadCompleteDelegate(bool success);

        public delegate void ErrorDelegate(Exception ex);


        /// <summary>
        /// The handlers start as empty delegates, so they can be invoked without a null check even
        /// when nobody has subscribed.
        /// </summary>
        private QueryConfigCompleteDelegate _queryConfigCompleteHandler = delegate { };
        private ProgressChangedDelegate _reportProgressHandler = delegate { };
        private UploadCompleteDelegate _reportCompleteHandler = delegate { };
        private ErrorDelegate _reportErrorHandler = delegate { };

        /// <summary>
        /// Full chunks reuse _contentBuffer; only the last, shorter chunk of a file gets its own
        /// array sized to the remainder.
        /// </summary>
        private const int TransferBufferSize = 256 * 1024; //256K
        /// <summary>
        /// Refilling this buffer is safe because the next read happens only after the previous
        /// chunk's call has completed.
        /// </summary>
        private readonly byte[] _contentBuffer = new byte[TransferBufferSize];

        private DateTime _reportStartTime;
        /// <summary>
        /// Set when a chunk is read and consumed by UpdateTransferParameters when that chunk's
        /// upload succeeds.
        /// </summary>
        private DateTime _transferStartTime;
        private long _totalSize;
        private long _totalTransferedSize;
        private int _transferingSize;

        /// <summary>
        /// Used for the remaining-time estimate before any chunk has completed; for example,
        /// 10,000,000 bytes left gives 10,000 seconds.
        /// </summary>
        private int _currentTransferSpeed = 1000; /* 1k bytes per second*/

        /// <summary>
        /// Holds files not yet started; _curFile is the file in progress.
        /// </summary>
        private Queue<ReportFileInfo> _transferQueue;
        private List<ReportFileInfo> _fileList;


        private ReportFileInfo _curFile;

        /// <summary>
        /// Decides whether a dropped file becomes Skipped or Failed; it is cleared each time
        /// UploadOneFile sends a first chunk.
        /// </summary>
        private bool _isManuallySkipped;

        /// <summary>
        /// When set, the next cancellation ends the whole run instead of moving on to the next
        /// file.
        /// </summary>
        private bool _isManuallyAborted;

        public event QueryConfigCompleteDelegate QueryConfigComplete
        {
            // The Synchronized accessors lock the instance while handlers are combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._queryConfigCompleteHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._queryConfigCompleteHandler -= value; }
        }

        public event ProgressChangedDelegate OnProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._reportProgressHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._reportProgressHandler -= value; }
        }

        public event UploadCompleteDelegate OnComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._reportCompleteHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._reportCompleteHandler -= value; }
        }

        public event ErrorDelegate OnError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._reportErrorHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._reportErrorHandler -= value; }
        }

        public SupportCenterServiceProxy()
        {
            this.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            // The cookie container keeps cookies returned by the service across the calls made
            // through this instance.
            this.CookieContainer = new CookieContainer();
            // Both chunk operations finish in the same handler, which decides the next step.
            UploadFileCompleted += OnUploadComplete;
            AppendFileCompleted += OnUploadComplete;
            QueryConfigsCompleted += SupportCenterServiceProxy_QueryConfigsCompleted;
        }

        /// <summary>
        /// Forwards a finished QueryConfigsAsync either to OnError or, without error, to
        /// QueryConfigComplete with the returned array.
        /// </summary>
        void SupportCenterServiceProxy_QueryConfigsCompleted(object sender, QueryConfigsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this._reportErrorHandler(e.Error);
                return;
            }

            this._queryConfigCompleteHandler(e.Result);
        }

        public bool SendReport(string email, string password, List<ReportFileInfo> fileList)
        {
            this._isManuallyAborted = false;
            this._fileList = fileList;
            this._reportStartTime = DateTime.Now;
            this._totalSize = 0;
            this._totalTransferedSize = 0;

            // Sums the sizes, e.g. files of 600 KB and 100 KB give 700 KB, which progress and
            // remaining time are measured against.
            foreach (ReportFileInfo fileInfo in fileList)
            {
                this._totalSize += fileInfo.Size;
            }

            try
            {
                // An exception from these calls or from starting the first chunk goes to OnError,
                // and false is returned.
                Authenticate("NeatWorks",
                    com.elmeren.utilities.ccRegistryManager.Version,
                    email,
                    password);
                BeginUpload();

                // The queue holds the same ReportFileInfo objects as the caller's list, so later
                // status changes show through that list.
                this._transferQueue = new Queue<ReportFileInfo>(this._fileList);
                UploadOneFile(true);
                return true;
            }
            catch (Exception ex)
            {
                this._reportErrorHandler(ex);
                return false;
            }
        }

        /// <summary>
        /// Errors are passed to OnError rather than thrown, with a SoapException wrapped in an
        /// AuthenticationException.
        /// </summary>
        public void TryAuthenticate(string email, string password)
        {
            try
            {
                Authenticate("NeatWorks",
                    com.elmeren.utilities.ccRegistryManager.Version,
                    email,
                    password);
            }
            catch (SoapException ex)
            {
                this._reportErrorHandler(new AuthenticationException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                this._reportErrorHandler(ex);
            }
        }

        /// <summary>
        /// Cancels the pending call; its cancelled completion then marks the current file Skipped
        /// and moves on to the next file.
        /// </summary>
        public void Skip()
        {
            this._isManuallySkipped = true;
            CancelAsync(default(object));
        }

        /// <summary>
        /// Cancels the pending call; its cancelled completion marks the current file and every
        /// queued file Skipped and finishes the run.
        /// </summary>
        public void CancelAll()
        {
            this._isManuallyAborted = true;
            CancelAsync(default(object));
        }

        /// <summary>
        /// Reads the next chunk of the file starting at its TransferedSize, between file.Lock and
        /// file.Unlock.
        /// </summary>
        private byte[] PickupNextDataForTransfer(ReportFileInfo file)
        {
            file.Lock();
            FileStream fStream = file.FileStream;

            byte[] transferData;
            // Example with a 600 KB file: chunks of 256 KB and 256 KB come from the shared buffer,
            // and the final 88 KB gets a new 88 KB array.
            if (file.Size - file.TransferedSize < TransferBufferSize)
            {
                transferData = new byte[file.Size - file.TransferedSize];
            }
            else
            {
                transferData = this._contentBuffer;
            }
            this._transferingSize = transferData.Length;
            this._transferStartTime = DateTime.Now;

            // TransferedSize only advances after a successful chunk, so a retry reads the same
            // bytes again.
            fStream.Seek(file.TransferedSize, SeekOrigin.Begin);
            fStream.Read(transferData, 0, this._transferingSize);

            file.Unlock();

            return transferData;
        }

        /// <summary>
        /// With true, takes the next file from the queue, or completes the run if the queue is
        /// empty; with false, resends the current file's first chunk.
        /// </summary>
        private void UploadOneFile(bool uploadNextFile)
        {
            if (uploadNextFile)
            {
                if (this._transferQueue.Count == 0)
                {
                    Complete(true);
                    return;
                }
                this._curFile = this._transferQueue.Dequeue();
            }
            this._curFile.Status = ReportFileInfo.TransferStatus.Transfering;
            // A new file starts unskipped, so a later drop counts as Failed unless Skip is called
            // during its transfer.
            this._isManuallySkipped = false;

            UpdateProgress();

            // A file that can no longer be read is reported and dropped as Failed, as in
            // TransferNextPart, and the run goes on with the next one.
            byte[] data;
            try
            {
                data = PickupNextDataForTransfer(this._curFile);
            }
            catch (Exception ex)
            {
                this._reportErrorHandler(ex);
                InternalSkip();
                return;
            }

            UploadFileAsync(this._curFile.FileName,
                this._curFile.Size,
                data);
        }

        /// <summary>
        /// Sends the chunk at the current offset with AppendFileAsync; a failure drops the file
        /// like InternalSkip and continues.
        /// </summary>
        private void TransferNextPart()
        {
            try
            {
                AppendFileAsync(this._curFile.FileName,
                    this._curFile.TransferedSize,
                    PickupNextDataForTransfer(this._curFile));
            }
            catch (Exception ex)
            {
                this._reportErrorHandler(ex);
                InternalSkip();
            }
        }

        /// <summary>
        /// On failure, files still waiting are marked Skipped; the caller has already set the
        /// current file's status.
        /// </summary>
        private void Complete(bool success)
        {
            if (!success)
            {
                foreach (ReportFileInfo file in this._transferQueue)
                {
                    file.Status = ReportFileInfo.TransferStatus.Skipped;
                }
            }

            try
            {
                // Timeout is in milliseconds, so EndUpload gets ten seconds.
                this.Timeout = 10000;
                EndUpload();
            }
            catch (Exception ex)
            {
                // An EndUpload failure is reported only for a successful run, so a stopped run
                // does not add a second error.
                if (success) this._reportErrorHandler(ex);
            }

            if (this._reportCompleteHandler != null)
                this._reportCompleteHandler(success);
        }

        /// <summary>
        /// Remaining seconds are the bytes left divided by the last speed, with a floor of 1; e.g.
        /// 1,048,576 bytes left at 131,072 bytes/s gives 8 seconds.
        /// </summary>
        private void UpdateProgress()
        {
            if (this._reportProgressHandler != null)
            {
                int speed = Math.Max(this._currentTransferSpeed, 1);
                int ts = (int)((this._totalSize - this._totalTransferedSize) / speed);

                this._reportProgressHandler(
                    this._totalSize,
                    this._totalTransferedSize,
                    this._currentTransferSpeed,
                    this._curFile,
                    DateTime.Now - this._reportStartTime,
                    TimeSpan.FromSeconds(ts));
            }
        }

        /// <summary>
        /// Example: a 262,144-byte chunk finished in 2 seconds sets the speed to 131,072 bytes per
        /// second; ms holds seconds.
        /// </summary>
        private void UpdateTransferParameters()
        {
            this._curFile.TransferedSize += this._transferingSize;
            this._totalTransferedSize += this._transferingSize;

            double ms = (DateTime.Now - this._transferStartTime).TotalSeconds;
            // A zero elapsed time is treated as one millisecond to avoid dividing by zero.
            if (ms == 0) ms = 0.001;
            this._currentTransferSpeed = (int)(this._transferingSize / ms);
        }

        /// <summary>
        /// After CancelAll the run stops; any other cancellation, such as Skip, just drops the
        /// current file.
        /// </summary>
        private void HandleAfterDataCancelled()
        {
            if(this._isManuallyAborted)
            {
                this._curFile.Status = ReportFileInfo.TransferStatus.Skipped;
                Complete(false);
                return;
            }
            InternalSkip();
        }

        private void HandleAfterDataSuccessfullySent()
        {
            UpdateTransferParameters();
            UpdateProgress();

            // A finished file is marked Succeeded and the next queued file starts; otherwise the
            // next chunk of the same file follows.
            if (this._curFile.TransferedSize >= this._curFile.Size)
            {
                this._curFile.Status = ReportFileInfo.TransferStatus.Succeeded;
                try
                {
                    UploadOneFile(true);
                }
                catch (Exception ex)
                {
                    this._reportErrorHandler(ex);
                    InternalSkip();
                }
            }
            else
            {
                TransferNextPart();
            }
        }

        /// <summary>
        /// For a SoapException the message shown comes from a SoapExceptionInfo built from it;
        /// otherwise the exception's own message is shown.
        /// </summary>
        private void HandleAfterDataTransferError(Exception ex)
        {
            string errorMessage;
            SoapException sex = ex as SoapException;
            if (sex != null)
            {
                SoapExceptionInfo info = new SoapExceptionInfo(sex);
                errorMessage = info.ErrorMessage;
            }
            else
            {
                errorMessage = ex.Message;
            }

            AskForNextOperationWhenTransferError(errorMessage);
        }

        /// <summary>
        /// Asks the user through UploadErrorForm; Retry resends the failed chunk, Ignore drops the
        /// file, and any other answer marks it Failed and stops the run.
        /// </summary>
        private void AskForNextOperationWhenTransferError(string errorMessage)
        {
            DialogResult result = UploadErrorForm.Show(this._curFile.FileName, errorMessage);

            switch (result)
            {
                case DialogResult.Retry:
                    // With nothing sent yet, the first chunk must go through UploadFileAsync
                    // again; otherwise AppendFileAsync resends at the current offset.
                    if (this._curFile.TransferedSize == 0)
                    {
                        UploadOneFile(false);
                    }
                    else
                    {
                        TransferNextPart();
                    }
                    break;

                case DialogResult.Ignore:
                    InternalSkip();
                    break;

                default:
                    this._curFile.Status = ReportFileInfo.TransferStatus.Failed;
                    Complete(false);
                    break;
            }
        }

        /// <summary>
        /// Cancelled calls and web requests ended with RequestCanceled both count as cancellation;
        /// any other error opens the retry dialog.
        /// </summary>
        private void OnUploadComplete(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                HandleAfterDataCancelled();
                return;
            }

            if (e.Error == null)
            {
                HandleAfterDataSuccessfullySent();
                return;
            }

            WebException wex = e.Error as WebException;
            if (wex != null && wex.Status == WebExceptionStatus.RequestCanceled)
            {
                HandleAfterDataCancelled();
                return;
            }
            
            HandleAfterDataTransferError(e.Error);
        }

        /// <summary>
        /// Counts the unsent rest of the file as transferred so overall progress still reaches the
        /// total; e.g. 256 KB sent of 600 KB adds 344 KB.
        /// </summary>
        private void InternalSkip()
        {
            this._curFile.Status = this._isManuallySkipped ?
                ReportFileInfo.TransferStatus.Skipped :
                ReportFileInfo.TransferStatus.Failed;

            this._totalTransferedSize += this._curFile.Size - this._curFile.TransferedSize;
            UploadOneFile(true);
        }
    }
}
