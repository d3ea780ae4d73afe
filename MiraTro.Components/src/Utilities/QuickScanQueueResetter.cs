/*
 * Resets Quick Scan by killing any running Quick Scan processes and then deleting the .nrq files
 * in the Quick Scan folder. DeleteAllProcessingQuickScanItems returns the number of files deleted.
 * A failure in either step is logged, shown in a warning box and returned as 0. A failed kill
 * means the files are not deleted at all.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MiraTro.Components.Branding;
using MiraTro.Components.Logging;

namespace MiraTro.Components.Utilities
{
    public class QuickScanQueueResetter
    {
        public static int DeleteAllProcessingQuickScanItems()
        {
            try
            {
                KillAnyRunningQuickScanProcess();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("QuickScanResetter", "DeleteAllProcessingQuickScanItems", ex);
                string message = "Quick Scan processes could not be killed.  Kill Quick Scan processes manually, and rerun this tool.";
                MessageBox.Show(message, "Quick Scan Could Not Be Killed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            try
            {
                return DeleteQuickScanTempProcessingFiles();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("QuickScanResetter", "DeleteAllProcessingQuickScanItems", ex);
                string message = "Quick Scan temporary files could not be deleted.  Delete the files manually.";
                MessageBox.Show(message, "Quick Scan Files Could Not Be Deleted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
        }

        private static void KillAnyRunningQuickScanProcess()
        {
            Process[] qsProcesses = Process.GetProcessesByName(ccNameFactory.QUICKSCAN_PROCESS_NAME);

            if (qsProcesses.Length == 0)
                return;

            foreach (Process process in qsProcesses)
            {
                process.Kill();
                // WaitForExit blocks until the process has ended, so the second check below does
                // not catch processes that are merely shutting down.
                process.WaitForExit();
            }

            // Processes that survived Kill, or that started after the first list was taken, show
            // up here and make the method throw.
            qsProcesses = Process.GetProcessesByName(ccNameFactory.QUICKSCAN_PROCESS_NAME);

            if (qsProcesses.Length == 0)
                return;

            throw new Exception("QuickScan processes were detected but could not be killed.");
        }

        private static int DeleteQuickScanTempProcessingFiles()
        {
            // Only top-level files matching *.nrq are listed; subfolders are not searched.
            string[] nrqFiles = Directory.GetFiles(ccNameFactory.QUICKSCAN_FOLDER, "*.nrq");

            foreach (string file in nrqFiles)
            {
                File.Delete(file);
            }

            // If a File.Delete throws partway through, the exception leaves this method and the
            // caller returns 0, even though the earlier files are already gone.
            return nrqFiles.Length;
        }
    }
}
