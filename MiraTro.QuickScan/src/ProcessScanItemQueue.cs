using System;
using System.Drawing;
using System.IO;
using System.Threading;
using MiraTro.Components;
using MiraTro.Components.Branding;
using MiraTro.Components.Logging;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.QuickScan.Processing;

namespace MiraTro.QuickScan
{
    ///<summary>
    ///Pick up image files on disk that have been stored from the ScannerManager
    ///This is the real battery of the Processing Chain.  A single thread picks up single images files and processes
    ///them fully through the workflow.  At the end of it's life only a single output artifact exists like an IIF file
    ///or a receipt .sss file.  Then it grabs the next image file from the queue / directory
    ///</summary>
    class ProcessScanItemQueue : IProcessScanItemQueue
    {
        #region Fields
        /// <summary>
        /// Join timeout in milliseconds per shutdown attempt; 12 attempts of 2500 ms allow about 30
        /// seconds before Abort.
        /// </summary>
        private const int PROCESSING_THREAD_TIMEOUT = 2500;

        private const int PROCESSING_THREAD_TIMEOUT_ATTEMPTS = 12;

        /// <summary>
        /// Item ID used to mark an item as cancelled.
        /// </summary>
        public const string CANCELED_ITEMID = "CanceledItemID";

        public event ImageProcessingStateChangedDelegate ImageProcessingStateChanged = delegate {};
		public event ImageProcessingErrorDelegate ImageProcessingError = delegate {};

        private readonly IImageProcessing _imageProcessing;
        private readonly inErrorLogger _logger;
        private readonly ThreadSafeQuickScanQueue _processingQueue;
        private Thread _queueProcessorThread;
        private ProcessScanItemQueueState _processScanItemQueueState;
        private QuickScanQueueItem _currentQueueItem;
        private IQuickScanItem _itemCurrentlyProcessing;

		private readonly IQuickScanProcessingChain _processingChain;
		readonly string _imagesFolder;

        /// <summary>
        /// Place all actions here to perform when image data is complete and ready to be processed
        /// </summary>
		private readonly IImageDataCompleteAction _imageDataComplete;
        #endregion

        #region Constructor
        public ProcessScanItemQueue(IQuickScanProcessingChain processingChain, IImageProcessing imageProcessing, IImageDataCompleteAction imageDataComplete, inErrorLogger logger, string imagesFolder)
        {
			_imageDataComplete = imageDataComplete;
			// Newly serialized scan items are appended to the processing queue as soon as they are
			// written.
			_imageDataComplete.ScanItemSerialized += LoadNewScanItem;
            _imageProcessing = imageProcessing;

            _processingQueue = new ThreadSafeQuickScanQueue();
			
            _logger = logger;
			_imagesFolder = imagesFolder;

			_processingChain = processingChain;
			// The chain polls ShouldCancel, which is true only while the queue state is
			// Restarting.
			processingChain.ShouldCancel += ShouldCancel;
        }

        #endregion

        #region Thread Methods

        public void StartQueueProcessorThread()
        {
            // Set before the thread starts, because ProcessQueue exits at once unless the state is
            // Running.
            _processScanItemQueueState = ProcessScanItemQueueState.Running;

			// Start only if it's not running
			if (_queueProcessorThread == null || 
				_queueProcessorThread.IsAlive == false
				)
			{
                ccMessageLogger.logMessage(ccMessageLogger.ALL, "creating thread _queueProcessorThread " + _queueProcessorThread);
				_queueProcessorThread = new Thread(ProcessQueue);
				_queueProcessorThread.Name = "QuickScan Queue Processing Thread";
				_queueProcessorThread.IsBackground = true;

                ccMessageLogger.logMessage(ccMessageLogger.ALL, "creating thread _queueProcessorThread start");
                _queueProcessorThread.Start();
                ccMessageLogger.logMessage(ccMessageLogger.ALL, "creating thread _queueProcessorThread started");
			}
        }

        public void ShutdownQueueProcessorThread(ProcessScanItemQueueState processScanItemQueueState)
        {
            _processScanItemQueueState = processScanItemQueueState;

			// Setting the state first lets the processing loop see the new state and leave by
			// itself before any Abort.
			if (QueueProcessorThreadIsAlive() == false)
                return;

            HadCleanShutdown = false;

            int attempts = 0;

            while (_queueProcessorThread != null && HadCleanShutdown == false && attempts < PROCESSING_THREAD_TIMEOUT_ATTEMPTS)
            {
				HadCleanShutdown = _queueProcessorThread.Join(PROCESSING_THREAD_TIMEOUT);
                attempts++;
                
                // Keeps the UI message loop pumping while waiting, since shutdown is expected on
                // the UI thread and the worker may raise events that need it.
                System.Windows.Forms.Application.DoEvents();
            }

            if (HadCleanShutdown)
            {
                return;
            }

            try
            {
                // Last resort once the joins time out. The processing chain reports an abort
                // through WasThreadAborted, so the current item stays in the queue and its file
                // stays on disk.
                _queueProcessorThread.Abort();

                System.Windows.Forms.Application.DoEvents();

                _queueProcessorThread.Join(PROCESSING_THREAD_TIMEOUT);
            }
            catch (Exception excp)
            {
                _logger.logError("ProcessScanItemQueue", "ShutdownQueueProcessorThread", excp, "Aborting processing queue failed.", true);
            }
            finally
            {
                // Cleared even when Abort throws, so a later start always creates a new thread.
                _queueProcessorThread = null;
            }
        }

        public bool QueueProcessorThreadIsAlive()
        {
            if (_queueProcessorThread == null)
            {
                return false;
            }

            return _queueProcessorThread.IsAlive;
        }

        public ThreadState QueueProcessorThreadState
        {
            get
            {
                if (_queueProcessorThread == null)
                {
                    return ThreadState.Unstarted;
                }

                return _queueProcessorThread.ThreadState;
            }
        }
        #endregion

        #region Queue Methods
        /// <summary>
        /// This is the number of items in the queue (AutoScan only)
        /// </summary>
        public int ItemsInQueue
        {
            get
            {
                return _processingQueue.Count;
            }
        }

        public Image[] Thumbnails
        {
            get { return _processingQueue.GetThumbnails(); }
        }

        /// <summary>
        /// Load a new item.
        /// </summary>
        public void LoadNewScanItem(string fileName, byte[] thumbnail, bool highPriority)
        {
			AddToQueue(fileName, thumbnail, highPriority);
        }

		public void AddQuickScanItemFromDiskToQueue(string filename)
        {
            var item = LoadQuickScanItemFromDisk(filename);
            if (item != null)
            {
                AddToQueue(filename, item.QueueThumbnail, item.HighPriority);
                // Items are loaded one by one at startup; each full page load becomes garbage as
                // soon as only the thumbnail is kept.
                GC.Collect(); // mark the above code for garbage colleciton if necessary
            }
        }

		private IQuickScanItem LoadQuickScanItemFromDisk( string fileName)
        {
            IQuickScanItem item = null;
            if (File.Exists(fileName))
            {
                // The whole item, image data included, is loaded only to get the thumbnail and
                // priority flag.
                item = QuickScanItem.Deserialize( fileName, _imagesFolder);

                // Create queue thumbnail from first image if one has not been created during scanning
                if (item.QueueThumbnail == null && item.Pages.Count > 0)
                {
                    item.QueueThumbnail = _imageProcessing.CreateQueueThumbnail(item.FrontPage.ImageData);
                }
            }
            return item;
        }

        public void AddToQueue(string name, byte[] thumbnail, bool highPriority)
        {
            _processingQueue.Enqueue(name, thumbnail, highPriority);

            NotifyOfImageProcessingStateChange(ImageProcessingStep.AddedToProcessingQueue);
        }

        /// <summary>
        /// The item being processed is kept; only pending items are removed.
        /// </summary>
        public void RemoveAll()
        {
            _processingQueue.RemoveAllButFirst();
            
            NotifyOfImageProcessingStateChange(ImageProcessingStep.RemovedFromProcessingQueue);
        }

        public void PopulateInitialQueue( string queueDirectory )
        {
            if (Directory.Exists(queueDirectory) == false)
            {
                throw new ArgumentException("Specified scan item queue directory does not exist: " + queueDirectory);
            }

			var queueDirectoryInfo = new DirectoryInfo(queueDirectory);

			// We only want to pick up individual image files from this thread`
			// The ScannerManager will collect the individual image files and
			// serialize an SSS file.  

			var items = queueDirectoryInfo.GetFiles("*" + ccNameFactory.QUICKSCAN_FILE_EXTENSION);
			// Gives the restored queue a fixed order before any item is added.
			SortPendingItems(items);
			foreach (var item in items)
            {
                try
                {
                    AddQuickScanItemFromDiskToQueue(item.FullName);
                }
                catch (Exception excp)
                {
                    _logger.logError("ProcessScanItemQueue", "PopulateInitialQueue", excp, "Error populating initial queue", true);

                    NotifyOfImageProcessingError(MiraTro.QuickScan.ImageProcessingError.Unexpected, null);
                    
                    // One unreadable file is renamed with a .failed suffix so it no longer matches
                    // the extension filter, and loading goes on with the rest.
                    FailItem(item.FullName);
                }
            }
        }

        /// <summary>
        /// Sort the files in the queue.
        /// Files with the same load status (a leading underscore marks a loaded item) are sorted by date modified,
        /// otherwise they are sorted by filename.
        /// </summary>
        /// <param name="files"></param>
        private static void SortPendingItems(FileInfo[] files)
        {
            Array.Sort(files, (a, b) => {

                                        // This comparer never gives a consistent total order
                                        // across mixed groups. Files in the same group compare by
                                        // write time, files from different groups by name.
                                        bool aIsLoaded = a.Name.StartsWith("_");
                                        bool bIsLoaded = b.Name.StartsWith("_");

                                        if (aIsLoaded == bIsLoaded)	// same load status
                                        {
                                            return a.LastWriteTime.CompareTo(b.LastWriteTime);
                                        }

                                        return a.Name.CompareTo(b.Name);
                                    });
        }
        #endregion

        #region Queue Process
        /// <summary>
        /// This is one of these things Ive been dreaming of for years.  Just let a separate thread take care of itself.
        /// This method sits and spins and waits for images to appear in a queue.  Then it processes them through the chain of operations: Enhancement, Queue Thumbnail Creation
        /// OCR, Entity Extraction, IIF Save, (later Card creation, upload etc)
        /// Process queue item is the meat here.  Everything before this is a wrapper.
        /// </summary>
        public void ProcessQueue()
        {
            try
            {
                // Starts true so no ProcessingComplete is raised before any item has been
                // processed.
                bool firstCallToCleanup = true;
                
                while (QueueIsRunning)
                {
					// If queue empty, poll 10 times a second
					if(_processingQueue.Count == 0)
					{
						// call cleanup as the first thing (after initial scan processing is complete)
						if (firstCallToCleanup == false)
						{
							NotifyOfImageProcessingStateChange(ImageProcessingStep.ProcessingComplete);

							Cleanup();

							firstCallToCleanup = true;
						}


						Thread.Sleep(100);
					}
					else
					{
						firstCallToCleanup = false;
						ProcessNextItemInQueue();

						GC.Collect(); // put this item in the garbage collection queue.  collect pretty fast after the item is processed instead of getting real aggresive
					}
                }
            }
            catch (ThreadAbortException excp)
            {
                _logger.logError("ProcessScanItemQueue", "ProcessQueue", excp, "Error while not processing item", true);
            }
            catch (Exception excp)
            {
                _logger.logError( "ProcessScanItemQueue", "ProcessQueue", excp, "Error while not processing item", true);
                
                NotifyOfImageProcessingError(MiraTro.QuickScan.ImageProcessingError.Unexpected, null);
			}
			finally
			{
                // Runs on every exit path, abort included, so image processing resources are
                // released.
                Cleanup();
			}
        }

        public void ProcessNextItemInQueue()
        {
            // Peeks rather than dequeues, so the item stays at index 0 during processing and
            // Remove cannot delete it.
            ClearOutCurrentlyProcessingItem();
            GetNextItemFromQueue();

            try
            {
                LoadNextQueueItemFromDisk();
                ProcessTheCurrentItem();
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception excp)
            {
                _logger.logError("ProcessScanItemQueue", "ProcessNextItemInQueue", excp, "Error processing item", true);

                NotifyOfImageProcessingError(MiraTro.QuickScan.ImageProcessingError.Unexpected, _itemCurrentlyProcessing);

                FailItem(ItemCurrentlyProcessingFileName);
            }
            finally
            {
                // if thread was aborted do not remove the item from the queue
                if (TheProcessingChainWasNotAborted())
                {
                    RemoveCurrentItemFromQueue();

                    if( TheItemWasCompletelyProcessed() )
                    {
                        NotifyOfImageProcessingStateChange(ImageProcessingStep.ItemProcessingComplete);
                    }

                    CleanupAfterProcessingChain();
                    GC.Collect(); // mark the above code for garbage colleciton if necessary
                }
            }
        }

        private bool TheProcessingChainWasNotAborted()
        {
            return !_processingChain.WasThreadAborted;
        }

        private bool TheItemWasCompletelyProcessed()
        {
            return ! _processingChain.UserCancelled;
        }

        private void RemoveCurrentItemFromQueue()
        {
            _processingQueue.Dequeue();
        }

        private void ProcessTheCurrentItem()
        {
            _processingChain.Process(_itemCurrentlyProcessing);
        }

        private void LoadNextQueueItemFromDisk()
        {
            _itemCurrentlyProcessing = LoadQuickScanItemFromDisk(ItemCurrentlyProcessingFileName);
        }

        private void GetNextItemFromQueue()
        {
            _currentQueueItem = _processingQueue.Peek();
        }

        private void CleanupAfterProcessingChain()
        {
            // A failed item keeps its file; it is renamed below while the queue is running.
            if( ! _processingChain.ItemHasError )
            {
                DeleteItemFile( ItemCurrentlyProcessingFileName );
            }

            // item with underscore is considered to be 'failure' item by user
            if ((_processingChain.ItemHasError || _processingChain.UserCancelled) && QueueIsRunning)
            {
                FailItem(ItemCurrentlyProcessingFileName);
            }

            ClearOutCurrentlyProcessingItem();
        }

        private void ClearOutCurrentlyProcessingItem()
        {
            _itemCurrentlyProcessing = null;
        }

        private static void DeleteItemFile(string filename)
        {
            if (File.Exists( filename))
            {
                File.Delete( filename );
            }
        }

        private static void FailItem(string filename )
        {
            if (File.Exists(filename))
            {
                // The .failed suffix leaves the file out of PopulateInitialQueue's filter.
                // File.Move throws if the target already exists.
                File.Move(filename, filename + ".failed");
            }
        }

        public bool ShouldCancel()
        {
            return QueueIsRestarting;
        }

		/// <summary>
		/// Used as a delegate when Quit is called
		/// </summary>
        private bool QueueIsRunning
        {
            get { return _processScanItemQueueState == ProcessScanItemQueueState.Running; }
        }

		/// <summary>
		/// Anything that calls this method should abort before completion
		/// </summary>
        private bool QueueIsClosing
        {
            get { return _processScanItemQueueState == ProcessScanItemQueueState.Closing; }
        }

		/// <summary>
		/// Anything that calls this method should abort before completion
		/// </summary>
        private bool QueueIsRestarting
        {
            get { return _processScanItemQueueState == ProcessScanItemQueueState.Restarting; }
        }

        #endregion

        #region Status Messages

        private void NotifyOfImageProcessingStateChange(ImageProcessingStep step)
        {
            // Events are suppressed while closing or restarting, so subscribers are not notified
            // during shutdown.
            if ( ! QueueIsRunning )
                return;

            ImageProcessingStateChanged(step);
        }

        private void NotifyOfImageProcessingError(ImageProcessingError errorType, IQuickScanItem item)
        {
            if ( ! QueueIsRunning )
                return;

            ImageProcessingError(errorType, item);
        }

        #endregion

        private void Cleanup()
        {
			_imageProcessing.Cleanup();
        }

        /// <summary>
        /// Remove the item from the queue at the given position
        /// </summary>
        /// <param name="position"></param>
        public void RemoveItemAt(int position)
        {
            _processingQueue.Remove(position);
        }

        public bool HadCleanShutdown { get; set; }

        public string ItemCurrentlyProcessingFileName
        {
            get 
            { 
                // Throws NullReferenceException until the first item has been taken from the
                // queue.
                return _currentQueueItem.FileName; 
            }
        }

    }
}
