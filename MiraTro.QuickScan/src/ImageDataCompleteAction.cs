using System;
using System.IO;
using System.Threading;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities;

namespace MiraTro.QuickScan
{
    /// <summary>
    /// When an image is serialized to disk this class signals that the image is good to go.
    /// This is done so the image capture applications don't have to know anything about when the scanning
    /// is finished, and when the images have been saved to disk.
    /// </summary>
    public class ImageDataCompleteAction : IImageDataCompleteAction
    {
		public event ScanItemSerializedDelegate ScanItemSerialized = delegate {};
		public enum EventType
        {
            //Impossible and should only happen in test code
            Unknown = 0,
            //Normal behavior.  The processing queue should grab the image
            ImageDataComplete = 1,
            ScanComplete = 2,
        }
		private readonly IImageProcessing _imageProcessing;
        readonly string _imagesDirectory;
        readonly string _outputDirectory;
        readonly IScannerManager _scannerManager;
    	WorkflowDocumentType _defaultDocumentType = WorkflowDocumentType.Receipt;
		bool _hasPendingWrites;
    	int _pdffileNameCount;
    	PDFScanSettings _pdfScanSettings;
    	bool _removeBlankPages;

		readonly ProducerConsumerQueue<InputItem> _queue;
        readonly Thread _itemAvailableProcessingThread;

        public ImageDataCompleteAction(IScannerManager scannerManager, string outputDirectory, String imagesDirectory, IImageProcessing imageProcessing)
        {
            _scannerManager = scannerManager;
            _scannerManager.ScannedItemAvailable += ScannerManagerScannedItemAvailable;

            _outputDirectory = outputDirectory;
            _imagesDirectory = imagesDirectory;
			_imageProcessing = imageProcessing;

			// Created before the thread starts, because ProcessInputItems reads it at once.
			_queue = new ProducerConsumerQueue<InputItem>();

			// A background thread does not keep the process alive on exit; the loop ends only when
			// the queue reports Stopped.
			_itemAvailableProcessingThread = new Thread(ProcessInputItems) { IsBackground = true, Name = "ImageDataCompleteAction item available processing thread" };
            _itemAvailableProcessingThread.Start();
        }

        /// <summary>
        /// The flatbed only makes sense to create a new item.
        /// Any extra pages added in the system tray should really add to either an existing receipt or invoice
        /// </summary>
		public WorkflowDocumentType DefaultDocumentType { set { _defaultDocumentType = value; } }
		public PDFScanSettings PDFSettings { get{ return _pdfScanSettings;}
			set {
				_pdfScanSettings = value;
				// Each new PDF settings object restarts overflow numbering, so the next PDF gets
				// the plain name with no suffix.
				ResetPdfFileCounter();
			}
		}
		/// <summary>
		/// Only true while Serialize runs on the processing thread; read from other threads without
		/// a lock, so it is a hint rather than a guarantee.
		/// </summary>
		public bool HasPendingWrites { get { return _hasPendingWrites; } }
		public bool RemoveBlankPages { set { _removeBlankPages = value; } }

	    void ScannerManagerScannedItemAvailable(IScanSource scanner, InputItem scannedItem)
        {
			// Runs on the scanner's thread and only enqueues, so scanning is never held up by
			// serialization.
			_queue.Produce( scannedItem );
		    
        }

        void ProcessInputItems()
        {
            while (!_queue.Stopped)
            {
            	var scannedItem = _queue.Consume();
				// Consume can hand back null, for example when the queue is stopped; such a result
				// is skipped and the Stopped check decides whether to loop again.
				if (scannedItem == null)
				{
					continue;
				}

            	// Items from this path are never high priority. PDFSettings must be set before the
            	// first item arrives or this line throws. Taking the overflow name here uses one
            	// counter value per item, not per page.
            	var qsItem = new QuickScanItem
            	             	{
									Source = QuickScanItemSource.Desktop,
									HighPriority = false,
									CreatePdf = _pdfScanSettings.CreatePDF,
									OpenPdfWhenDone = _pdfScanSettings.OpenPDFWhenDone, 
									PdfSaveLocation = GetNextOverflowFilename( _pdfScanSettings.PDFSaveLocation),
									DetectBlankPages = _removeBlankPages
            	             	};

            	// One page per image file, in scanner order; the first one added becomes
            	// FrontPage.
            	foreach (var inputStream in scannedItem.ImageFiles)
            	{
            		var storage = new PageDiskStorage(_imagesDirectory)
            		              	{
            		              		ImageDataLocation = inputStream
            		              	};
  
					var page = new QuickScanPage(storage);
					qsItem.Pages.AddLast( page );
            	}

				// An item with no pages gets no queue thumbnail.
				if( qsItem.FrontPage != null )
					qsItem.QueueThumbnail = CreateThumbnailFromFirstImage( qsItem.FrontPage.ImageData );

				// Read per item, so a change to DefaultDocumentType affects only later items.
				qsItem.DocumentType = _defaultDocumentType;

                // Save the item to the queue directory
                string filename;
                // The flag is cleared in finally so a failing Serialize cannot leave
                // HasPendingWrites stuck at true; the exception still ends the thread.
                try
                {
                    _hasPendingWrites = true;
                    filename = qsItem.Serialize(_outputDirectory);
                }
                finally
                {
                    _hasPendingWrites = false;
                }

				// Subscribers pick the saved item up from there and start processing
                if (File.Exists(filename))
					ScanItemSerialized(filename, qsItem.QueueThumbnail, qsItem.HighPriority);

                // Drops the reference to page image data before memory collection runs.
                qsItem = null;

                ProcessingServices.CollectMemory();
            }
        }

		private void ResetPdfFileCounter()
		{
			_pdffileNameCount = 0;
		}

    	private byte[] CreateThumbnailFromFirstImage(byte[] imageData)
		{
			if(imageData == null)
			{
				return null;
			}
			// The thumbnail is made from the cropped front page, not the raw scan.
			return _imageProcessing.CreateQueueThumbnail(_imageProcessing.Crop(imageData));
		}

		#region Overflow filename

		/// <summary>
		/// The destination filename needs a count suffix. For the
		/// first page, it would be 0 so nothing changes. On the next page, it becomes 1 and so on. 
		/// E.g. if saving with the name Myfile.pdf, the output files would be
		///		Myfile.pdf, Myfile_1.pdf, Myfile_2.pdf
		/// </summary>
		private string GetNextOverflowFilename(string filename)
    	{
    		string outputfilename = filename;
			// A null or empty location returns unchanged and does not advance the counter.
			if(!string.IsNullOrEmpty(filename))
			{
				// Worked example: for C:\Docs\Myfile.pdf the counter values 0, 1, 2 give
				// Myfile.pdf, Myfile_1.pdf and Myfile_2.pdf in C:\Docs.
				if (_pdffileNameCount > 0)
				{
					string extension = Path.GetExtension(filename);
					outputfilename = Path.Combine(Path.GetDirectoryName(filename),
						string.Format("{0}_{1}{2}",
						Path.GetFileNameWithoutExtension( filename), _pdffileNameCount, // make sure the page count is in the name if required
						extension) );
				}
				_pdffileNameCount++; // Increment for next time
			}
			return outputfilename;
    	}
		#endregion Overflow filename
    }

		
}
