/*
 * Tests importing through Quick Scan. One test drives File > Import Image, which starts the Quick
 * Scan executable as a separate process, and waits for one more receipt to appear in the inbox.
 * The other test runs the receipt workflow in this process, using the user's vendor list written
 * out to XML. Receipt draws a fixed receipt as a PNG for both tests. The constructor initialises
 * ProcessingServices before each test. EndQuickScan finds and kills the child process through
 * /proc, so it needs a Linux-style process file system.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using com.elmeren.state;
using com.elmeren.utilities;
using ElmeRen.Inbox.Data;
using MiraTro.Components.Branding;
using PeltaBex.SynoNix.SDK.Interop;
using UI.Tests;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// Files imported from the main window's menu go through Quick Scan, which runs as a program
    /// of its own, as users run it, and the lists the main program hands it for receipts.
    /// </summary>
    public class QuickScanImportTests
    {
        private static MainWindow Main
        {
            get { return MainWindow.Instance; }
        }

        public QuickScanImportTests()
        {
            // as Program.Main does before the main window opens
            ProcessingServices.Initialize();
        }

        [Fact]
        public void ImportedImageReachesTheInboxThroughQuickScanStartedAsItsOwnProgramAndTheUsersFileStays()
        {
            string sImage = Path.Combine(Main.DataFolder, "receipt.png");
            // abImage is read back from disk so that the later comparison shows the import left
            // the user's file unchanged.
            File.WriteAllBytes(sImage, Receipt());
            byte[] abImage = File.ReadAllBytes(sImage);
            // The receipt count before the import is the baseline, and exactly one more receipt is
            // expected.
            int iReceipts = Main.Run(() => InboxItemManager.Instance.GetInboxItemsOfType(WorkflowDocumentType.Receipt).Count);
            // the program's folder, which under the test host is the test's
            typeof(ccNameFactory).GetField("QUICKSCAN_EXECUTABLE").SetValue(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MiraTro.QuickScan.exe"));
            Main.OnDialog = oForm =>
            {
                if (Dialogs.IsFileDialog(oForm))
                {
                    Main.OnDialog = null;
                    // Chooses the image in the file dialog the menu opens, and clears the handler
                    // so only that dialog is answered.
                    Dialogs.ChooseFiles(oForm, sImage);
                }
            };
            try
            {
                Main.Run(() => Main.Menu("File", "Import Image"));
                // Polls once a second for up to 300 tries, about five minutes, and stops as soon
                // as the count changes.
                for (int i = 0; i < 300 && Main.Run(() => InboxItemManager.Instance.GetInboxItemsOfType(WorkflowDocumentType.Receipt).Count) == iReceipts; i++)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            finally
            {
                // The child process is ended even if the menu call or the wait throws.
                EndQuickScan();
            }

            Assert.Equal(iReceipts + 1, Main.Run(() => InboxItemManager.Instance.GetInboxItemsOfType(WorkflowDocumentType.Receipt).Count));
            Assert.Equal(abImage, File.ReadAllBytes(sImage));
            Assert.Empty(Main.Errors);
        }

        [Fact]
        public void AReceiptIsReadWithTheEmptyVendorListOfANewUser()
        {
            string sVendors = Path.Combine(Main.DataFolder, "Vendors.xml");
            // A new user's vendor list is empty, so the workflow is run with an empty vendor file.
            Main.Run(() => ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).WriteToXmlFile(sVendors, XmlFileTemplates.VendorListTemplate));
            WorkflowData oData = new WorkflowData { ImageData = Receipt() };

            ProcessingServices.RunSpecificWorkflow(oData, WorkflowDocumentType.Receipt, ImageProcessing.Instance, sVendors, "", "");

            // The parsed total must equal the receipt's TOTAL line.
            Assert.Equal(18.89m, oData.ParsedData.Total);
        }

        private static byte[] Receipt()
        {
            // Seven lines drawn 77 pixels apart from y=80 need a height of 77*7+160 = 699 pixels.
            // The last line is drawn at 80+6*77 = 542, which leaves a margin below it.
            string[] asLines = { "ACME HARDWARE", "03/14/2024  10:32 AM", "HAMMER              12.99", "NAILS 1LB            4.50", "TAX                  1.40", "TOTAL               18.89", "VISA                18.89" };
            using (Font oFont = new Font("DejaVu Sans Mono", 48, FontStyle.Regular, GraphicsUnit.Pixel))
            using (Bitmap oBitmap = new Bitmap(1100, 77 * asLines.Length + 160))
            using (MemoryStream oStream = new MemoryStream())
            {
                oBitmap.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(oBitmap))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < asLines.Length; i++)
                    {
                        g.DrawString(asLines[i], oFont, Brushes.Black, 60, 80 + i * 77);
                    }
                }
                oBitmap.Save(oStream, ImageFormat.Png);
                return oStream.ToArray();
            }
        }

        /// <summary>
        /// Ends the Quick Scan the main program started: the child process of this one that runs
        /// its executable.
        /// </summary>
        private static void EndQuickScan()
        {
            // Child processes are found by comparing their parent PID with this process's ID.
            string sThisProcess = Process.GetCurrentProcess().Id.ToString();
            foreach (string sFolder in Directory.GetDirectories("/proc"))
            {
                int iProcess;
                if (!int.TryParse(Path.GetFileName(sFolder), out iProcess))
                {
                    continue;
                }
                // A process can exit between the folder listing and the reads, so IOException is
                // ignored.
                try
                {
                    string sStat = File.ReadAllText(Path.Combine(sFolder, "stat"));
                    // In /proc/<pid>/stat the field after the bracketed command name is the state,
                    // and the next field is the parent PID. Cutting after the last ')' keeps
                    // spaces in the command name from shifting the fields.
                    if (sStat.Substring(sStat.LastIndexOf(')') + 2).Split(' ')[1] == sThisProcess &&
                        File.ReadAllText(Path.Combine(sFolder, "cmdline")).Contains(ccNameFactory.QUICKSCAN_EXECUTABLE))
                    {
                        Process.GetProcessById(iProcess).Kill();
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
