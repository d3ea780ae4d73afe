/*
 * Holds a queued scan's settings and its ordered pages, and saves them to one XML file and reads
 * them back. Serialize writes the settings and thumbnail through CustomXmlWriter and then lets
 * each page write its own XML in list order. Deserialize registers a setter for each element on
 * CustomXmlReader and rebuilds each page fragment through QuickScanPage.Deserialize. Removing a
 * page, or cleaning up an item, also deletes the page images held in storage. Cleanup has to read
 * an item back before deleting it, because only the pages know which images they hold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiraTro.Components.Branding;
using MiraTro.Components.IO;
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.Components.Scanning
{
    /// <summary>
    /// A scanned or imported item waiting in a queue folder: its settings and pages are written
    /// to one XML file (the pages' images stay in their storage), which Quick Scan and the main
    /// program read back with Deserialize.
    /// </summary>
    public class QuickScanItem : IQuickScanItem
    {
        private LinkedList<IQuickScanPage> _pages = new LinkedList<IQuickScanPage>();
        /// <summary>
        /// Receipt is used until the value is set or read from the file.
        /// </summary>
        private WorkflowDocumentType _documentType = WorkflowDocumentType.Receipt;

        #region IQuickScanItem Members

        public bool DetectBlankPages { get; set; }
        public byte[] QueueThumbnail { get; set; }
        public bool HighPriority { get; set; }
        public bool CreatePdf { get; set; }
        public string PdfSaveLocation { get; set; }
        public bool OpenPdfWhenDone { get; set; }
        public QuickScanItemSource Source { get; set; }
        public string ImportSourceTempFile { get; set; }

        public WorkflowDocumentType DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        public LinkedList<IQuickScanPage> Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        public IQuickScanPage FrontPage
        {
            // Null when the item has no pages; otherwise the first page in list order.
            get { return _pages.Count > 0 ? _pages.First.Value : null; }
        }

        /// <summary>
        /// Takes the page out of the item and deletes its images.
        /// </summary>
        public void RemovePage(IQuickScanPage page)
        {
            // LinkedList.Remove takes out only the first matching node; the page's images are
            // deleted whether or not it was in the list.
            _pages.Remove(page);
            page.RemoveImagesFromPersistentStorage();
        }

        public void RemoveImagesFromPersistentStorage()
        {
            foreach (IQuickScanPage page in _pages)
            {
                page.RemoveImagesFromPersistentStorage();
            }
        }

        /// <summary>
        /// Writes the item under a new unique name and returns the file's path.
        /// </summary>
        public string Serialize(string directory)
        {
            // A GUID name keeps items in the same queue folder from overwriting each other.
            return Serialize(directory, Guid.NewGuid() + ccNameFactory.QUICKSCAN_FILE_EXTENSION);
        }

        public string Serialize(string directory, string filename)
        {
            string path = Path.Combine(directory, filename);
            using (var writer = new CustomXmlWriter())
            {
                writer.WriteStartElement("QuickScanItem");
                writer.WriteElement("Source", Source);
                writer.WriteElement("DocType", DocumentType);
                writer.WriteElement("HighPriority", HighPriority);
                writer.WriteElement("CreatePdf", CreatePdf);
                writer.WriteElement("PdfSaveLocation", PdfSaveLocation);
                writer.WriteElement("OpenPdfWhenDone", OpenPdfWhenDone);
                writer.WriteElement("DetectBlankPages", DetectBlankPages);
                writer.WriteElement("ImportSourceTempFile", ImportSourceTempFile);
                writer.WriteImageData("QueueThumb", QueueThumbnail);

                // Pages are written in list order, and Deserialize's AddLast rebuilds that same
                // order.
                foreach (IQuickScanPage page in _pages)
                {
                    page.Serialize(writer);
                }

                writer.End();
                // WriteAllText replaces any file already at that path.
                File.WriteAllText(path, writer.GetXml());
            }
            return path;
        }

        #endregion

        #region class static methods

        /// <summary>
        /// Reads an item written by Serialize; its pages keep their images on disk, and images
        /// they create later go to imagesFolder.
        /// </summary>
        public static IQuickScanItem Deserialize(string fileName, string imagesFolder)
        {
            // The reader fills a new item, so any property the setups below do not set keeps its
            // default.
            using (var reader = new CustomXmlReader<QuickScanItem>(fileName, new QuickScanItem()))
            {
                reader.SetupRead<QuickScanItemSource>("Source", delegate(ref QuickScanItem p, object v) { p.Source = (QuickScanItemSource)v; });
                reader.SetupRead<WorkflowDocumentType>("DocType", delegate(ref QuickScanItem p, object v) { p.DocumentType = (WorkflowDocumentType)v; });
                reader.SetupRead<bool>("HighPriority", delegate(ref QuickScanItem p, object v) { p.HighPriority = (bool)v; });
                reader.SetupRead<bool>("CreatePdf", delegate(ref QuickScanItem p, object v) { p.CreatePdf = (bool)v; });
                // Empty text is read back as null, so a null location that was saved comes back as
                // null.
                reader.SetupRead<string>("PdfSaveLocation", delegate(ref QuickScanItem p, object v) { p.PdfSaveLocation = NullIfEmpty(v); });
                reader.SetupRead<bool>("OpenPdfWhenDone", delegate(ref QuickScanItem p, object v) { p.OpenPdfWhenDone = (bool)v; });
                reader.SetupRead<bool>("DetectBlankPages", delegate(ref QuickScanItem p, object v) { p.DetectBlankPages = (bool)v; });
                reader.SetupRead<string>("ImportSourceTempFile", delegate(ref QuickScanItem p, object v) { p.ImportSourceTempFile = NullIfEmpty(v); });
                reader.SetupRead<byte[]>("QueueThumb", delegate(ref QuickScanItem p, object v)
                {
                    byte[] thumbnail = (byte[])v;
                    // An empty array means no thumbnail and becomes null.
                    p.QueueThumbnail = thumbnail.Length > 0 ? thumbnail : null;
                });
                reader.SetupReadFragment("QuickScanPage", delegate(ref QuickScanItem p, object v)
                {
                    // Each page gets its own PageDiskStorage on imagesFolder; AddLast keeps the
                    // order of the pages in the file.
                    p.Pages.AddLast(QuickScanPage.Deserialize((string)v, new PageDiskStorage(imagesFolder)));
                });

                return reader.DoReads();
            }
        }

        /// <summary>
        /// Deletes a queued item's file together with its pages' images.
        /// </summary>
        public static void Cleanup(string fileName, string imagesFolder)
        {
            // A missing file means there is nothing to clean up, so the call does nothing.
            if (!File.Exists(fileName))
                return;

            // The images are deleted before the file; if that throws, the file is still there and
            // Cleanup can be run again.
            Deserialize(fileName, imagesFolder).RemoveImagesFromPersistentStorage();
            File.Delete(fileName);
        }

        private static string NullIfEmpty(object value)
        {
            string text = (string)value;
            return String.IsNullOrEmpty(text) ? null : text;
        }

        #endregion
    }
}
