/*
 * Turns a scanned item's page images, or any list of files, into a single PDF at a save location.
 * The files are split into chunks no larger than a page limit per document type. Each chunk is
 * converted into its own temporary PDF, and when there are several chunks they are merged into
 * another temporary file. The result is then moved over the save location. Page-image temp files
 * are deleted in a finally block, and chunk PDFs are deleted after a successful merge. Failures
 * where the file turns out to be locked are rethrown as an IOException carrying PDF_IN_USE_ERROR.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.SDK.Interop;
using O2S.Components.PDF4NET.PDFFile;

namespace MiraTro.Components.Export
{
    public class PdfCreator : IPdfCreator
    {
        public const string PDF_IN_USE_ERROR = "File in use";
        public const string TOO_MANY_FILES_ERROR = "Too many files";
        /// <summary>
        /// Static cache shared by all instances, filled one document type at a time by
        /// GetPageCountLimit.
        /// </summary>
        private static readonly IDictionary<WorkflowDocumentType, int> _pageCountLimits =
            new Dictionary<WorkflowDocumentType, int>();   //PDF has a limit to the number of pages

        public string[] CreatePdf(IQuickScanItem item, bool performImageProcessing)
        {
            // The page images are written out first. The finally block below removes those files
            // whether or not the conversion succeeds.
            string[] files = SaveImagesToFiles(item);
            try
            {                
                return CreatePdf(files, item.DocumentType, item.PdfSaveLocation, performImageProcessing);
            }
            finally
            {
                DeleteTempFiles(files);
            }
        }

        public string[] CreatePdf(string[] files, WorkflowDocumentType documentType, string saveLocation, bool performImageProcessing)
        {
            int pageCountLimit = GetPageCountLimit(documentType);

            //Break the files into chunks of at most the page count limit
            int chunkCount = (int)Math.Ceiling((double)files.Length / pageCountLimit);
            // For example, 25 files with a limit of 10 give Ceiling(2.5) = 3 chunks of 10, 10 and
            // 5 files. With no files the count is 0, and the later pdfsToMerge[0] throws
            // IndexOutOfRangeException.
            var pdfsToMerge = new string[chunkCount];
            for (int i = 0; i < chunkCount; i++)
            {
                string[] chunk = GetChunkOfFiles(files, i, pageCountLimit);
                // GetTempFileName creates an empty file, and the converter writes the chunk PDF to
                // that path.
                string chunkLocation = Path.GetTempFileName();
                bool success = ProcessingServices.ConvertFilesToPdf(documentType, chunk, chunkLocation, performImageProcessing);
                ProcessingServices.CollectMemory();
                if (!success)
                {
                    // A locked output file gets the friendlier in-use IOException, and any other
                    // failure gets a generic exception.
                    if (new FileUtilities().FileIsInUse(chunkLocation))
                    {
                        throw new IOException(PDF_IN_USE_ERROR);
                    }
                    throw new Exception("PDF export workflow failed.");
                }
                pdfsToMerge[i] = chunkLocation;
            }

            //Merge if there more than one file.
            string saveFile = Path.GetTempFileName();
            if (pdfsToMerge.Length > 1)
            {
                MergePDFFiles(pdfsToMerge, saveFile);
            }
            else
            {
                // A single chunk needs no merge, so its temp PDF becomes the file that is moved.
                saveFile = pdfsToMerge[0];
            }

            // Move to the save location.
            try
            {
                MoveTempFileToSaveLocation(saveFile, saveLocation);
            }
            catch (Exception)
            {
                /* Friendlier error message */
                if (new FileUtilities().FileIsInUse(saveLocation))
                {
                    throw new IOException(PDF_IN_USE_ERROR);
                }
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }

            // And give back the final list of outputs
            return new[] { saveLocation };
        }

       
        /// <summary>
        /// Merges the inputs into outputPDFFile in array order. The input files are deleted only
        /// when the merge succeeds, so after a failure they stay on disk.
        /// </summary>
        public void MergePDFFiles(string[] pdfFiles, string outputPDFFile)
        {
            try
            {
                PDFFile.MergeFiles(outputPDFFile, pdfFiles);
                ProcessingServices.CollectMemory();
            }
            catch (Exception)
            {
                /* Friendlier error message */
                if (new FileUtilities().FileIsInUse(outputPDFFile))
                {
                    throw new IOException(PDF_IN_USE_ERROR);
                }
                // The original exception is replaced, so its details do not reach the caller.
                throw new Exception("PDF export workflow failed.");
            }

            //Delete newly created temporary pdfs
            DeleteTempFiles(pdfFiles);
        }

        /// <summary>
        /// For example, chunk 2 with size 10 over 25 files starts at index 20, and Min(10, 25 - 20)
        /// trims it to 5 files.
        /// </summary>
        private static string[] GetChunkOfFiles(string[] files, int chunkNumber, int chunkSize)
        {
            int firstIndexOfChunk = chunkNumber * chunkSize;
            chunkSize = Math.Min(chunkSize, files.Length - firstIndexOfChunk);
            var chunks = new string[chunkSize];
            for (int i = 0; i < chunkSize; i++)
            {
                chunks[i] = files[firstIndexOfChunk + i];
            }
            return chunks;
        }

        /// <summary>
        /// Asks ProcessingServices only on the first request for each document type and serves the
        /// cached value after that.
        /// </summary>
        public static int GetPageCountLimit(WorkflowDocumentType documentType)
        {
            if (!_pageCountLimits.ContainsKey(documentType))
                _pageCountLimits[documentType] = ProcessingServices.GetPdfCreationPageCountLimit(documentType);
            return _pageCountLimits[documentType];
        }

        private static string[] SaveImagesToFiles(IQuickScanItem item)
        {
            var savedItems = new string[item.Pages.Count];
            int i = 0;

            foreach (IQuickScanPage page in item.Pages)
            {
                // Files are stored in page order, so the PDF pages keep the item's page order.
                savedItems[i] = page.GetImageDataInFile();
                i++;
            }
            return savedItems;
        }

        private static void DeleteTempFiles(IEnumerable<string> files)
        {
            foreach (string item in files)
            {
                if (File.Exists(item))
                {
                    File.Delete(item);
                }
            }
        }

        private static void MoveTempFileToSaveLocation(string tempFile, string saveLocation)
        {
            // The existing file is removed first, because File.Move throws when the destination
            // already exists.
            if (File.Exists(saveLocation))
            {
                File.Delete(saveLocation);
            }
            File.Move(tempFile, saveLocation);
        }
    }
}
