/*
 * Builds each processor from the dependencies given to the constructor, and every Get method
 * returns a new instance on each call. The image-processing service is shared by the blank-page
 * and workflow processors, and the logger by the cleanup and error processors. The images folder
 * goes to the import processor and the output directory to serialization.
 */
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Export;
using MiraTro.Components.Logging;

namespace MiraTro.QuickScan.Processing
{
    internal class ProcessorFactory : IProcessorFactory
    {
        private readonly IImageProcessing _imageProcessing;
        private readonly inErrorLogger _logger;
        private readonly IPdfCreator _pdfCreator;
        private readonly string _imagesFolder;
        private readonly string _outputDirectory;

        public ProcessorFactory(IImageProcessing imageProcessing, inErrorLogger logger, IPdfCreator pdfCreator, string imagesFolder, string outputDirectory)
        {
            _imageProcessing = imageProcessing;
            _imagesFolder = imagesFolder;
            _logger = logger;
            _pdfCreator = pdfCreator;
            _outputDirectory = outputDirectory;
        }

        /// <summary>
        /// QuickScanProcessingChain casts this result to BlankPageProcessor and the error and
        /// PDF-open results to their concrete classes. It casts the import, PDF and workflow
        /// results to ICancellableProcessor, so a replacement must keep those types or the chain's
        /// constructor throws InvalidCastException.
        /// </summary>
        public IProcessor GetBlankPageProcessor()
        {
            return new BlankPageProcessor(_imageProcessing);
        }

        public IProcessor GetCancelProcessor()
        {
            return new CancelProcessor();
        }

        public IProcessor GetCleanupProcessor()
        {
            return new CleanupProcessor(_logger);
        }

        public IProcessor GetErrorProcessor()
        {
            return new ErrorProcessor(_logger);
        }

        public IProcessor GetGeneratePDFProcessor()
        {
            return new GeneratePDFProcessor(_pdfCreator);
        }

        public IProcessor GetImportProcessor()
        {
            return new ImportProcessor(_imagesFolder);
        }

        public IProcessor GetPdfOpenProcessor()
        {
            return new PdfOpenProcessor();
        }

        public IProcessor GetSerializationProcessor()
        {
            return new SerializationProcessor(_outputDirectory);
        }

        public IProcessor GetWorkflowProcessor()
        {
            return new WorkflowProcessor(_imageProcessing);
        }
    }
}
