/*
 * Runs one queue item through a fixed sequence of processors and reports the outcome. The
 * constructor gets every processor once from the factory and subscribes private handlers that
 * forward processor events to this chain's own events, so callers subscribe only here. Process
 * wraps the item in a ProcessingItem and picks the import, PDF-generation or scan sequence. It
 * turns any escaping exception into HasError plus an ImageProcessingError kind. Its finally block
 * logs unhandled errors and copies the item's flags into WasThreadAborted, ItemHasPages,
 * ItemHasError and UserCancelled.
 */
using System;
using System.IO;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Logging;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
    internal class QuickScanProcessingChain : IQuickScanProcessingChain
    {
        private readonly ICancellableProcessor _importProcessor;
        private readonly BlankPageProcessor _blankPageProcessor;
        private readonly ICancellableProcessor _pdfProcessor;
        private readonly ICancellableProcessor _workFlowProcessor;
        private readonly IProcessor _serializationProcessor;
        private readonly ErrorProcessor _errorProcessor;
        private readonly PdfOpenProcessor _pdfOpenProcessor;
        private readonly IProcessor _cancelProcessor;
        private readonly IProcessor _cleanupProcessor;
        private readonly inErrorLogger _logger;

        public bool WasThreadAborted { get; set; }
        public bool ItemHasPages{ get; set; }
        public bool ItemHasError { get; set; }
        public bool UserCancelled { get; set; }

        /// <summary>
        /// Each event starts with a do-nothing handler, so raising it needs no null check.
        /// ShouldCancel's default returns false, and a multicast delegate returns the last
        /// handler's value, so a single external subscriber's answer decides cancellation.
        /// </summary>
        public event ShouldCancelDelegate ShouldCancel = new ShouldCancelDelegate(() =>
                                                                                  {
                                                                                      return false;
                                                                                  });
        public event ImageProcessingErrorDelegate OnImageProcessingError = new ImageProcessingErrorDelegate((error, item)=>
                                                                                                            {
                                                                                                            });
        public event BlankPageRemovedDelegate BlankPageRemoved = new BlankPageRemovedDelegate(()=>{});
        public event NoPdfApplicationDelegate NoPdfApplicationError = new NoPdfApplicationDelegate(()=>{});

        /// <summary>
        /// The casts below need the factory to return these exact types. The serialization, cancel
        /// and cleanup processors raise no events, so they are kept as plain IProcessor.
        /// </summary>
        public QuickScanProcessingChain(IProcessorFactory processorFactory, inErrorLogger logger)
        {
            _logger = logger;
            _importProcessor = (ICancellableProcessor) processorFactory.GetImportProcessor();
            _importProcessor.ShouldCancel += ShouldCancelHandler;
            _blankPageProcessor = (BlankPageProcessor)processorFactory.GetBlankPageProcessor();
            _blankPageProcessor.ShouldCancel += ShouldCancelHandler;
            _blankPageProcessor.BlankPageRemoved += BlankPageHandler;
            _pdfProcessor = (ICancellableProcessor )processorFactory.GetGeneratePDFProcessor();
            _pdfProcessor.ShouldCancel += ShouldCancelHandler;
            _workFlowProcessor = (ICancellableProcessor) processorFactory.GetWorkflowProcessor();
            _workFlowProcessor.ShouldCancel += ShouldCancelHandler;
            _serializationProcessor = processorFactory.GetSerializationProcessor();
            _errorProcessor = (ErrorProcessor)processorFactory.GetErrorProcessor();
            _errorProcessor.OnError += ImageProcessingErrorHandler;
            _pdfOpenProcessor = (PdfOpenProcessor)processorFactory.GetPdfOpenProcessor();
            _pdfOpenProcessor.ShouldCancel += ShouldCancelHandler;
            _pdfOpenProcessor.NoPdfApplication += NoPdfApplicationHandler;
            _cancelProcessor = processorFactory.GetCancelProcessor();
            _cleanupProcessor = processorFactory.GetCleanupProcessor();
        }



        public void Process(IQuickScanItem item)
        {
            IProcessingItem processingItem = new ProcessingItem(item);

            try
            {
                // A PDF or Image source always goes through import, whatever CreatePdf says. Any
                // other source goes through PDF generation when CreatePdf is true, for example an
                // AlreadyScannedPDF item with CreatePdf set, and through the scan sequence
                // otherwise.
                if(item.Source == QuickScanItemSource.PDF ||
                    item.Source == QuickScanItemSource.Image)
                {
                    ProcessImport(processingItem);
                }
                else if(item.CreatePdf)
                {
                    ProcessPDFGeneration(processingItem);
                }
                else
                {
                    ProcessScan(processingItem);
                }
            }
            catch(System.Threading.ThreadAbortException abortException)
            {
                processingItem.CaughtException = abortException;
                processingItem.HasError = true;
                processingItem.WasThreadAborted = true;

                WasThreadAborted = true;
                processingItem.ProcessingError = ImageProcessingError.Aborted;
            }
            catch(OutOfMemoryException memoryException)
            {
                processingItem.CaughtException = memoryException;
                processingItem.HasError = true;
                ItemHasError = true;
                processingItem.ProcessingError = ImageProcessingError.OutOfMemory;
            }
            catch (IOException ioException)
            {
                processingItem.CaughtException = ioException;
                processingItem.HasError = true;
                ItemHasError = true;
                processingItem.ProcessingError = TranslateIOException(ioException);
            }
            catch (Exception e)
            {
                processingItem.CaughtException = e;
                processingItem.HasError = true;
                ItemHasError = true;
                processingItem.ProcessingError = ImageProcessingError.Unexpected;
            }
            finally
            {
                // Only errors that ErrorProcessor has not handled reach this block, such as an
                // exception thrown before it ran. For example, ImportProcessor throws
                // ArgumentException for a null ImportSourceTempFile; it is caught as Unexpected,
                // logged as "Error while processing item" and reported through
                // OnImageProcessingError. Aborted items skip this block.
                if(!processingItem.NotificationHandled &&
                    processingItem.WasThreadAborted == false)//the import serializer thread was aborted, so logging event hasnt happened yet
                {
                    ErrorProcessor.LogError(processingItem, _logger);    
                    if (processingItem.HasError)
                    {
                        // The event always carries Unexpected here, even when the logged kind was
                        // OutOfMemory or FileInUse.
                        OnImageProcessingError(ImageProcessingError.Unexpected, processingItem.QuickScanItem);
                    }
                }
                ItemHasError = processingItem.HasError;
                WasThreadAborted = processingItem.WasThreadAborted;
                UserCancelled = processingItem.UserCancelled;
                ItemHasPages = processingItem.QuickScanItem.Pages.Count > 0;
            }
        }

        /// <summary>
        /// Every processor in these sequences runs in turn on the same item, and later ones read
        /// flags that earlier ones set. ErrorProcessor must therefore come after the work steps and
        /// before CancelProcessor and CleanupProcessor.
        /// </summary>
        private void ProcessImport(IProcessingItem processingItem)
        {
            _importProcessor.Execute(processingItem);
            _workFlowProcessor.Execute(processingItem);
            _serializationProcessor.Execute(processingItem);
            _errorProcessor.Execute(processingItem);
            _cancelProcessor.Execute(processingItem);
            _cleanupProcessor.Execute(processingItem);
        }

        private void ProcessPDFGeneration(IProcessingItem processingItem)
        {
            _blankPageProcessor.Execute(processingItem);
            _pdfProcessor.Execute(processingItem);
            _pdfOpenProcessor.Execute(processingItem);
            _errorProcessor.Execute(processingItem);
            _cancelProcessor.Execute(processingItem);
            _cleanupProcessor.Execute(processingItem);
        }

        private void ProcessScan(IProcessingItem processingItem)
        {
            _blankPageProcessor.Execute(processingItem);
            _workFlowProcessor.Execute(processingItem);
            _serializationProcessor.Execute(processingItem);
            _errorProcessor.Execute(processingItem);//This needs to run before the cancel processor, because it has Files that
            _cancelProcessor.Execute(processingItem);   //we want cleaned up should this item get canceled
            _cleanupProcessor.Execute(processingItem);
        }

        /// <summary>
        /// These handlers read the chain's events at call time, so subscribers attached after
        /// construction are still reached by processor events.
        /// </summary>
        private bool ShouldCancelHandler()
        {
            return ShouldCancel();
        }

        private void ImageProcessingErrorHandler(ImageProcessingError error, IQuickScanItem item)
        {
            OnImageProcessingError(error, item);
        }

        private void BlankPageHandler()
        {
            BlankPageRemoved();
        }

        private void NoPdfApplicationHandler()
        {
            NoPdfApplicationError();
        }

        private static ImageProcessingError TranslateIOException(IOException ioe)
        {
            // Only an IOException whose message is exactly "File in use" becomes FileInUse. Any
            // other message, including a differently worded one, becomes Unexpected.
            switch(ioe.Message)
            {
                case "File in use":
                    return ImageProcessingError.FileInUse;
            }
            return ImageProcessingError.Unexpected;
        }
    }
}
