using System.Collections.Generic;
using System.IO;
using System.Threading;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Session;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Item
{
    /// <summary>
    /// A guy that will build the input item.
    /// 
    /// 1. pass a queue of byte[] images to save or process when they exist on the thread.
    /// 2. pass the scanner settings to use during the process
    /// 3. pass the item clenaer when special image processing is needed
    /// 4. pass the filing utility that will handle disk based operations or make sure directories exist
    /// 5. pass the temporary directoty where the scanned item will be located on disk
    /// 
    /// When complete, call Complete() and watch this class's InputItemAvailable event. The InputItem will fire when all
    /// items are completely processed.
    /// </summary>
    public class InputItemBuilder : IInputItemBuilder
    {
        /// <summary>
        /// Filled only by the saving thread and handed out once through InputItemAvailable.
        /// </summary>
        private readonly InputItem _inputItem;
        private readonly ProducerConsumerQueue<byte[]> _queue;
        private readonly Thread _imageSavingThread;
        private readonly ScanSessionScannerSettings _scannerSettings;
        private readonly IScannerImageCleaner _scannerImageCleaner;
        private readonly IFileOperations _fileOperations;
        private readonly string _tempDirectory;
        /// <summary>
        /// Set by Complete on the caller's thread and read by the saving thread; it is not
        /// volatile, so the queue's lock is what makes the change seen.
        /// </summary>
        private bool _complete;
        private readonly Delegates.ScanFunc<bool, bool> _checkIsTempDriveLowOnSpace;

        /// <summary>
        /// Fires when all images are completely processed
        /// </summary>
        public event BuilderInputItemAvailableDelegate InputItemAvailable = delegate { };

        /// <summary>
        /// Creates an input item builder
        /// </summary>
        /// <param name="scannerSettings"></param>
        /// <param name="scannerImageCleaner"></param>
        /// <param name="fileOperations"></param>
        /// <param name="tempDirectory"></param>
        /// <param name="checkIsTempDriveLowOnSpace"></param>
        public InputItemBuilder(ScanSessionScannerSettings scannerSettings, IScannerImageCleaner scannerImageCleaner,
            IFileOperations fileOperations, string tempDirectory, Delegates.ScanFunc<bool, bool> checkIsTempDriveLowOnSpace)
        {
            _scannerSettings = scannerSettings;
            _scannerImageCleaner = scannerImageCleaner;
            _fileOperations = fileOperations;
            _tempDirectory = tempDirectory;
            _checkIsTempDriveLowOnSpace = checkIsTempDriveLowOnSpace;
            _complete = false;

            _queue = new ProducerConsumerQueue<byte[]>();
            _imageSavingThread = new Thread(ProcessImagesOnQueue) 
            { 
                IsBackground = true, 
                Name = "InputItemBuilder Image Saving Thread" 
            };

            // The thread starts before _inputItem is assigned; this works only because the thread
            // waits in Consume until the first image or Stop arrives.
            _imageSavingThread.Start();

            _inputItem = new InputItem(new List<string>());
        }

        /// <summary>
        /// Pass an image to the producer/consumer queue. This thread will process the images on an internal thread
        /// using the supplied processing criteria.
        /// </summary>
        /// <param name="image"></param>
        public void AddImage(byte[] image)
        {
            _queue.Produce(image);
        }

        /// <summary>
        /// Call this when you know all the items are being scanned. The scanning thread will stop when all the 
        /// byte[] arrays being processed on the queue are actually completely to disk. When finished, the 
        /// InputItemAvailable event will fire with the InputItem.
        /// </summary>
        public void Complete()
        {
            // Must be set before Stop so a woken consumer sees completion and leaves the loop once
            // the queue is drained.
            _complete = true;
            _queue.Stop();
        }

        #region Private Methods

        private void ProcessImagesOnQueue()
        {
            bool tempFileLowOnSpace = false;

            // Keeps draining queued pages after Complete, but low disk space ends the loop at
            // once, leaving later pages unprocessed.
            while ((_queue.HasItems || !_complete) && !tempFileLowOnSpace)
            {
                // Returns null after Stop with an empty queue, which is why null is skipped below.
                byte[] image = _queue.Consume();

                if (image != null && _scannerImageCleaner.IsAGoodImage(image))
                {
                    // Space is checked before each page so a page is never half written onto a
                    // full drive.
                    if (_checkIsTempDriveLowOnSpace(true))
                        tempFileLowOnSpace = true;
                    else
                    {
                        image = CleanUpImage(image);
                        string tempFileNameAndPath = SaveImageToDisk(image);
                        // Dropping the reference before CollectMemory lets the large page buffer
                        // be reclaimed straight away.
                        image = null;

                        ProcessingServices.CollectMemory();

                        if (_scannerSettings.ScansLastPageFirst)
                        {
                            // With scanners that feed the last page first, inserting at the front
                            // restores reading order, e.g. pages 3,2,1 arrive and end up 1,2,3.
                            _inputItem.ImageFiles.Insert(0, tempFileNameAndPath);
                        }
                        else
                        {
                            _inputItem.ImageFiles.Add(tempFileNameAndPath);
                        }
                    }
                }
            }

            // On low space every saved page is deleted and the event fires with an empty item.
            if (tempFileLowOnSpace)
            {
                CleanupItem(_inputItem);
                _inputItem.ImageFiles.Clear();
            }

            InputItemAvailable(this, _inputItem);
        }

        /// <summary>
        /// Deletes only files that still exist, so a partly removed set is fine.
        /// </summary>
        private static void CleanupItem(InputItem item)
        {
            foreach(string filepath in item.ImageFiles)
            {
                if(File.Exists(filepath))
                    File.Delete(filepath);
            }
        }

        private byte[] CleanUpImage(byte[] image)
        {
            return _scannerImageCleaner.ProcessScannedImage(image);
        }

        /// <summary>
        /// Every page is saved as a .bmp under a random name in the temp directory.
        /// </summary>
        private string SaveImageToDisk(byte[] image)
        {
            const string fileExtension = ".bmp";
            string tempFileNameAndPath = _fileOperations.GetTempFileNameAndPath(_tempDirectory, fileExtension);
            _fileOperations.WriteFile(tempFileNameAndPath, image);

            return tempFileNameAndPath;
        }

        #endregion
    }
}
