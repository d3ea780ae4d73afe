using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Export;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.QuickScan.Presenters;
using MiraTro.QuickScan.Processing;
using MiraTro.QuickScan.Views;

namespace MiraTro.QuickScan
{
    /// <summary>
    /// Starts Quick Scan in the tray: scans and imports are queued in the Quick Scan folder,
    /// processed, and handed to the main program through its batch queue folder.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ccMessageLogger.startLogging(ccMessageLogger.ALL);
            ProcessingServices.Initialize();

            using (QuickScanPresenter presenter = CreatePresenter(ccNameFactory.BATCH_QUEUE_FOLDER))
            {
                Application.Run();
            }
        }

        /// <summary>
        /// Creates and starts the views, the item queue and its processing chain; finished items
        /// are written to batchQueueFolder.
        /// </summary>
        internal static QuickScanPresenter CreatePresenter(string batchQueueFolder)
        {
            string quickScanFolder = ccNameFactory.QUICKSCAN_FOLDER;
            string imagesFolder = ccNameFactory.IMAGES_FOLDER;
            IImageProcessing imageProcessing = ImageProcessing.Instance;
            inErrorLogger logger = new ccErrorLoggerInstance();
            IScannerManager scannerManager = ScannerManager.Instance;

            var imageDataCompleteAction = new ImageDataCompleteAction(scannerManager, quickScanFolder, imagesFolder, imageProcessing);
            var processorFactory = new ProcessorFactory(imageProcessing, logger, new PdfCreator(), imagesFolder, batchQueueFolder);
            IQuickScanProcessingChain processingChain = new ProcessingChainFactory().GetProcessingChain(processorFactory, logger);
            var itemQueue = new ProcessScanItemQueue(processingChain, imageProcessing, imageDataCompleteAction, logger, imagesFolder);

            return new QuickScanPresenter(new QuickScanApplication(), new QuickScanBrokerInterface(), processingChain, scannerManager,
                                          new DiskSpaceCheck(new FileUtilities(), quickScanFolder), imageDataCompleteAction,
                                          new FileImporter(imageProcessing), itemQueue, new ViewFactory(), quickScanFolder,
                                          new ShowQuickScanUIConfig());
        }
    }
}
