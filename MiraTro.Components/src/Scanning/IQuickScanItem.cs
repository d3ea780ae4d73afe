/*
 * Describes a scanned document made of an ordered linked list of pages with a front page. It
 * carries document type, thumbnail, priority, PDF output options and its source. It can remove
 * pages, clear stored images and serialize itself to a directory.
 */
using System.Collections.Generic;
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.Components.Scanning
{
    /// <summary>
    /// Unknown is 0 and the default; later members count up from 1, so Scanner is 1 and
    /// Reclassification is 5.
    /// </summary>
    public enum QuickScanItemSource
    {
        Unknown,
        Scanner,
        Export,
        PdfOnDisk,
        ImageOnDisk,
        Reclassification,

        /// <summary>
        /// The same sources under the names Quick Scan and the main program use.
        /// </summary>
        Desktop = Scanner,
        /// <summary>
        /// Each alias takes its target's value, so PDF, PDFImport and PdfOnDisk all equal 3, and a
        /// switch cannot list two of them as case labels.
        /// </summary>
        PDF = PdfOnDisk,
        PDFImport = PdfOnDisk,
        Image = ImageOnDisk,
        ImageImport = ImageOnDisk,
        PdfExport = Export,
        AlreadyScannedPDF = Export,
        MobileCapture = Export,
        SendToQuickScan = Reclassification,
        StateManagement = Reclassification
    }

    public interface IQuickScanItem
    {
        void RemovePage(IQuickScanPage page);

        bool DetectBlankPages { get; set; }
        WorkflowDocumentType DocumentType { get; set; }
        byte[] QueueThumbnail { get; set; }
        LinkedList<IQuickScanPage> Pages { get; set; }
        IQuickScanPage FrontPage { get; }
        bool HighPriority { get; set; }
        bool CreatePdf { get; set; }
        string PdfSaveLocation { get; set; }
        bool OpenPdfWhenDone { get; set; }
        QuickScanItemSource Source { get; set; }
        string ImportSourceTempFile { get; set; }

        void RemoveImagesFromPersistentStorage();
        string Serialize(string directory);
        string Serialize(string directory, string filename);
    }
}
