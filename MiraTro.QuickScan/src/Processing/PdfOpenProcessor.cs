/*
 * Opens each generated PDF with the desktop's PDF program. Execute acts only when CreatePdf and
 * OpenPdfWhenDone are set and the item has pages and is neither in error nor cancelled. It checks
 * for cancellation before and after each file. For each existing file it looks for a program that
 * handles it, using the shell's FindExecutable on Windows or xdg-mime on Unix, and then starts it.
 * If no program is found, it raises NoPdfApplication instead.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MiraTro.QuickScan.Processing
{
    internal class PdfOpenProcessor : ICancellableProcessor
    {
        /// <summary>
        /// Capacity of the buffer that FindExecutable writes the found program path into.
        /// </summary>
        private const int MAX_PATH = 260;
        private const int noAssoc = 31;

        public event ShouldCancelDelegate ShouldCancel;
        public event NoPdfApplicationDelegate NoPdfApplication;

        public void Execute(IProcessingItem item)
        {
            if (!item.QuickScanItem.CreatePdf)
                return;
            if (item.QuickScanItem.Pages.Count == 0)
                return;
            if (item.HasError || item.UserCancelled) return;
            if (!item.QuickScanItem.OpenPdfWhenDone) return;

            // A failure opening one file marks the item as in error, but the loop still goes on to
            // the next file.
            foreach (var pdfFile in item.PdfFilesGenerated)
            {
                if (CheckForItemCancelation(item)) return;
                try
                {
                    OpenPdf(pdfFile);
                }
                catch (Exception e)
                {
                    item.HasError = true;
                    item.CaughtException = e;
                }
                if (CheckForItemCancelation(item)) return;
            }
        }

        private bool CheckForItemCancelation(IProcessingItem processingItem)
        {
            if (ShouldCancel())
            {
                processingItem.UserCancelled = true;
                return true;
            }
            return false;
        }

        [DllImport("shell32", EntryPoint = "FindExecutableA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int FindExecutable(string lpFile, string lpDirectory,
                                                 StringBuilder Result);

        private static bool FileAssociationExists(string fileName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return DesktopPdfApplicationExists();
            var sbResult = new StringBuilder(MAX_PATH);
            // The file name and its directory, with a trailing backslash, are passed separately.
            // Any return value other than noAssoc counts as an association.
            var res = FindExecutable(Path.GetFileName(fileName),
                                     Path.GetDirectoryName(fileName) + '\\',
                                     sbResult);
            return res != noAssoc;
        }

        /// <summary>
        /// On a Linux desktop the program for PDFs is the one xdg-mime names for application/pdf
        /// (xdg-open then opens the file with it); without xdg-mime, or with no program named, there
        /// is none.
        /// </summary>
        private static bool DesktopPdfApplicationExists()
        {
            try
            {
                var startInfo = new System.Diagnostics.ProcessStartInfo("xdg-mime", "query default application/pdf")
                                    {
                                        UseShellExecute = false,
                                        RedirectStandardOutput = true
                                    };
                using (var query = System.Diagnostics.Process.Start(startInfo))
                {
                    // Standard output is read to the end before WaitForExit, so the child cannot
                    // block on a full output pipe while this thread waits. Output that is only
                    // whitespace counts as no program.
                    string application = query.StandardOutput.ReadToEnd();
                    query.WaitForExit();
                    return application.Trim().Length > 0;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }

        private void OpenPdf(string filename)
        {
            // A path that no longer exists is skipped silently, without raising NoPdfApplication.
            if (!File.Exists(filename))
                return;
     
            if (FileAssociationExists(filename))
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + filename + "\"");
                else
                    System.Diagnostics.Process.Start(filename);
            }
            else
            {
                NoPdfApplication();
            }
        }
    }
}
