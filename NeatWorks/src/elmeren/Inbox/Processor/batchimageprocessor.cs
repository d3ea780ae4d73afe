/*
 * Watches a batch queue folder for quick-scan files and turns each one into a saved inbox item on
 * a background worker thread. The constructor starts everything at once. It creates the shared
 * _loadQueue, queues the files already in the folder (oldest first), starts a FileSystemWatcher
 * whose Created handler queues new files, and starts the worker that consumes the queue. For each
 * file the worker loads the item with retries, converts it, moves its images, saves it, raises
 * InboxItemLoadedEvent and deletes the file. Pause and Resume switch the watcher and queue off and
 * on, and Pause blocks until the file in progress finishes. Failures in start, stop, pause and
 * resume are reported through ProcessingErrorEvent, while a failed item raises
 * InboxItemLoadingErrorEvent.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiraTro.Components.Scanning;
using MiraTro.Components.Logging;
using MiraTro.Components.Branding;
using MiraTro.Components.Utilities;
using ElmeRen.Inbox.Data;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Processor
{
    /// <summary>
    /// Processing begins in the constructor and ends in Dispose, so the lifetime of an instance
    /// bounds the lifetime of the watcher and of the worker.
    /// </summary>
    internal class BatchImageProcessor : IDisposable
    {
        #region delegate definitions
        public delegate void InboxItemLoadedEventDelegate(IInboxItem item);
        public delegate void InboxItemLoadingErrorDelegate(string msg, string caption);
        public delegate void ProcessingErrorEventDelegate(IInboxItem item, Exception ex, string message);
        #endregion delegate definitions

        #region events definitions
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check when
        /// nothing has subscribed.
        /// </summary>
        public event InboxItemLoadedEventDelegate InboxItemLoadedEvent = delegate { };
        public event ProcessingErrorEventDelegate ProcessingErrorEvent = delegate { };
        public event InboxItemLoadingErrorDelegate InboxItemLoadingErrorEvent = delegate { };
        #endregion events definitions

        #region private fields
        private readonly QuickScanProcessor _quickScanProcessor;
        private FileSystemWatcher _fsw;
        /// <summary>
        /// Shared by three producers (startup, Resume and the watcher callback) and by the worker
        /// thread, which is its one consumer.
        /// </summary>
        private ProducerConsumerQueue<FileInfo> _loadQueue = null;
        private Thread _quickScanFileProcessor;
        private readonly string _incomingItemsFolder;
        #endregion private fields

        #region constructor/dispose thingers
        public BatchImageProcessor()
        {
            _quickScanProcessor = new QuickScanProcessor();
            // The folder is resolved, and created if needed, before Start so that the directory
            // scan and the watcher have a real path.
            _incomingItemsFolder = GetIncomingItemsFolder();
            Start();
        }

        public void Dispose()
        {
            Stop();
        }
        #endregion constructor/dispose thingers

        #region public methods
        public void Pause()
        {
            try
            {
                // disable the inbox so no more files are created
                _fsw.EnableRaisingEvents = false;
                // Unsubscribing here pairs with the += in Resume, so the handler is never attached
                // twice.
                _fsw.Created -= fsw_Created;

                // tell the load queue to pause (stops loading thumbnails)
                _loadQueue.Pause();

                // wait for the item that is in process to terminate
                while (FileIsBeingProcessed)
                {
                    Thread.Sleep(250);
                }
            }
            catch (Exception ex)
            {
                FireProcessingErrorEvent(null, ex, "There was a problem pausing the batch processor.");
            }
        }

        public void Resume()
        {
            try
            {
                // re-load any items that have been added 
                LoadPendingItemsToQueue();

                // resume processing the queue
                _loadQueue.Resume();

                // re-enable the inbox
                _fsw.EnableRaisingEvents = true;
                _fsw.Created += fsw_Created;
            }
            catch (Exception ex)
            {
                FireProcessingErrorEvent(null, ex, "There was a problem resuming the batch processor.");
            }
        }
        #endregion public methods

        #region private methods

        void Start()
        {
            try
            {
                // The queue must exist before LoadPendingItemsToQueue and the watcher handler
                // produce into it.
                _loadQueue = new ProducerConsumerQueue<FileInfo>();

                // first check if there are any files in the batch queue folder
                LoadPendingItemsToQueue();

                //create a FileSystemWatcher that looks for new files in the batch queue
                CreateAndStartFileWatcher();

                // start the loading thread
                _quickScanFileProcessor = new Thread(ProcessQuickScanFiles);
                _quickScanFileProcessor.Name = "BatchImageProcessor.ProcessQuickScanFiles";
                // A background thread does not keep the process alive at exit.
                _quickScanFileProcessor.IsBackground = true;
                _quickScanFileProcessor.Start();
            }
            catch (Exception ex)
            {
                // If the folder scan throws, the watcher and the worker are never started, because
                // the steps after it are skipped.
                FireProcessingErrorEvent(null, ex, "There was a problem starting the batch processor.");
            }
        }

        void Stop()
        {
            try
            {
                // disable the inbox
                _fsw.EnableRaisingEvents = false;
                _fsw.Created -= fsw_Created;

                // tell the load queue to stop loading
                _loadQueue.Stop();
            }
            catch (Exception ex)
            {
                FireProcessingErrorEvent(null, ex, "There was a problem stopping the batch processor.");
            }
        }

        private void LoadPendingItemsToQueue()
        {
            DirectoryInfo di = new DirectoryInfo(_incomingItemsFolder);
            // Only files in the top level of the folder whose names end in the quick-scan
            // extension are picked up.
            FileInfo[] quickScanFiles = di.GetFiles("*" + ccNameFactory.QUICKSCAN_FILE_EXTENSION);

            // Sorting oldest first makes items that were already waiting reach the inbox in the
            // order they were written.
            SortPendingQuickScanItems(quickScanFiles);

            foreach (FileInfo fi in quickScanFiles)
            {
                _loadQueue.Produce(fi);
            }
        }

        public void SortPendingQuickScanItems(FileInfo[] files)
        {
            Array.Sort(files,
                delegate(FileInfo f1, FileInfo f2)
                {
                    // Ascending order: a file written earlier compares as smaller and comes first.
                    return f1.LastWriteTime.CompareTo(f2.LastWriteTime);
                });
        }

        private static string GetIncomingItemsFolder()
        {
            DirectoryInfo di = new DirectoryInfo(ccNameFactory.BATCH_QUEUE_FOLDER);
            if (!di.Exists)
            {
                di.Create();
            }
            // Returns the absolute path, which the watcher and the directory scan both use.
            return di.FullName;
        }

        private void CreateAndStartFileWatcher()
        {
            try
            {
                // Repeated calls reuse the existing watcher and only re-enable it and subscribe
                // again.
                if (_fsw == null)
                {
                    _fsw = new FileSystemWatcher(_incomingItemsFolder);
                    // A larger buffer lowers the chance that a burst of new files overflows the
                    // watcher, which would lose Created events.
                    _fsw.InternalBufferSize = 16384; // default is 8192
                    _fsw.IncludeSubdirectories = false;
                }

                _fsw.EnableRaisingEvents = true;
                // No Filter is set, so every new file raises this event, and the handler does the
                // extension check.
                _fsw.Created += fsw_Created;
            }
            catch (Exception ex)
            {
                FireProcessingErrorEvent(null, ex, "Error establishing file system watcher.");
            }
        }

        void fsw_Created(object sender, FileSystemEventArgs e)
        {
            // The path is lowercased before the comparison, so an uppercase extension still
            // matches as long as the constant is lowercase. A file that is already gone is
            // ignored.
            if (File.Exists(e.FullPath) && e.FullPath.ToLowerInvariant().EndsWith(ccNameFactory.QUICKSCAN_FILE_EXTENSION))
            {
                try
                {
                    _loadQueue.Produce(new FileInfo(e.FullPath));
                }
                catch (Exception ex)
                {
                    FireProcessingErrorEvent(null, ex, "Error getting new image.");
                }
            }
        }

        private void ProcessQuickScanFiles()
        {
            // While paused, the loop goes round without consuming anything, until the queue is
            // resumed or stopped.
            while (!_loadQueue.Stopped)
            {
                if (!_loadQueue.Paused)
                {
                    FileInfo file = null;
                    bool itemLoaded = false;
                    try
                    {
                        file = _loadQueue.Consume();
                        // The flag is set right after Consume so that Pause waits for this file.
                        FileIsBeingProcessed = true;

                        // The continue still runs the finally block, so the flag is reset.
                        if (file == null || !file.Exists)
                            continue;

                        IQuickScanItem qsi = LoadFromQuickScanFile(file.FullName);
                        if (qsi == null)
                            throw new InvalidDataException("Unable to load a quick scan file");

                        // The order matters: convert, move images, save, notify, then delete the
                        // source file.
                        IInboxItem item = _quickScanProcessor.ConvertToInboxItem(qsi);
                        _quickScanProcessor.MoveItemImagesToDatabase(item);

                        InboxItemManager.Instance.SaveInboxItem(item);
                        NotifyThatNewInboxItemHasBeenLoaded(item);
                        // Set only after the notification succeeds. If the later File.Delete
                        // throws, the catch sees true and so does not show the re-scan message,
                        // then tries to delete the file again.
                        itemLoaded = true;

                        File.Delete(file.FullName);
                    }
                    catch (ThreadAbortException)
                    {
                        //do nothing as application is terminating.
                    }
                    catch (Exception ex)
                    {
                        ccErrorLogger.logError("BatchImageProcessor", "ProcessQuickScanFiles", ex, "Error while loading quickscan file", false, true);

                        string message = string.Format("{0} encountered an error while opening an item from {1}.\n\n" +
                            "The item could not be recovered.\n\n" +
                            "Double-check the items in your inbox and re-scan or re-import any missing ones if necessary.",
                            Application.ProductName, "Neat Quick Scan");
                        string caption = string.Format("Error loading {0} item", "Neat Quick Scan");

                        // Deletion of the file is attempted on any failure; the message asks
                        // the user to re-scan, unless the item already reached the inbox.
                        if (!itemLoaded)
                            NotifyInboxItemLoadingError(message, caption);
                        // file is null when Consume itself threw, and then there is nothing to
                        // delete.
                        if (file != null)
                        {
                            try
                            {
                                // Deleting a file that failed to load keeps the next startup or
                                // Resume scan from queueing it again.
                                file.Delete();
                            }
                            catch (Exception deleteEx)
                            {
                                ccErrorLogger.logError("BatchImageProcessor", "ProcessQuickScanFiles", deleteEx, "Error while deleting quickscan file", false, true);
                            }
                        }
                    }
                    finally
                    {
                        // release memory from loading image or otherwise
                        CollectMemory();

                        FileIsBeingProcessed = false;
                    }
                }
            }
        }

        protected bool FileIsBeingProcessed { get; set; }
        #endregion private methods

        #region private notification methods
        private void NotifyInboxItemLoadingError(string message, string caption)
        {
            InboxItemLoadingErrorEvent(message, caption);
        }

        private void NotifyThatNewInboxItemHasBeenLoaded(IInboxItem inboxItem)
        {
            if (inboxItem.Pages.Count == 0)
            {
                // This check runs after SaveInboxItem, so an item with no pages is already saved
                // when the worker's catch reports it as a load error.
                throw new InvalidOperationException("Conversion of QuickScan item to Batch item failed");
            }

            InboxItemLoadedEvent(inboxItem);
        }

        private static IQuickScanItem LoadFromQuickScanFile(string fileName)
        {
            IQuickScanItem qsi = null;
            int count = 0;
            bool created = false;
            // Allows up to 10 attempts with a 500 ms sleep after each failure. The tenth failure
            // sleeps too and then rethrows, so about 5 s of waiting comes before the error reaches
            // the worker.
            while (!created && count < 10)
            {
                try
                {
                    count++;
                    qsi = QuickScanItem.Deserialize(fileName, ccNameFactory.IMAGES_FOLDER);
                    created = true;
                }
                catch (Exception)
                {
                    created = false;
                    Thread.Sleep(500);
                    if (count >= 10)
                        throw;
                }
            }
            // Null here only if Deserialize itself returned null, and the worker turns that into
            // an InvalidDataException.
            return qsi;
        }

        /// <summary>
        /// Cleans up a failed load which can sometime leave hanging memory
        /// </summary>
        private static void CollectMemory()
        {
            // The second collect-and-wait pass reclaims objects that became unreachable only after
            // their finalizers ran in the first pass.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void FireProcessingErrorEvent(IInboxItem item, Exception ex, string msg)
        {
            // Handlers run at once on the calling thread, which may be the constructor's thread or
            // a caller of Pause, Resume or Dispose.
            ProcessingErrorEvent(item, ex, msg);
        }
        #endregion private notification methods
    }
}
