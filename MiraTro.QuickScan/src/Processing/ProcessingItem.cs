/*
 * Holds the mutable state of one item during processing. The chain wraps each queue item in a new
 * instance and passes that same instance to every processor, and each processor in turn reads and
 * sets its error, cancellation, abort and generated-PDF fields.
 */
using System;
using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan.Processing
{
    internal class ProcessingItem : IProcessingItem
    {
        public ProcessingItem(IQuickScanItem item)
        {
            QuickScanItem = item;
        }

        /// <summary>
        /// Set to true if a processor has handled logging the error
        /// </summary>
        public bool NotificationHandled{ get; set;}
        public Exception CaughtException { get; set; }
        public ImageProcessingError ProcessingError { get; set; }
        public bool UserCancelled { get; set; }
        public bool WasThreadAborted { get; set; }
        public bool HasError { get; set; }
        public string[] PdfFilesGenerated { get; set; }
        public IQuickScanItem QuickScanItem { get; set; }
    }
}
