using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.state;
using ElmeRen.Inbox.Controls;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Branding;
using MiraTro.QuickScan.Presenters;
using UI.Tests;
using Xunit;

namespace Inbox.Tests
{
    /// <summary>
    /// The main program after the licence check and the first login, its window open on the
    /// Inbox, and Quick Scan running beside it to read the files the user imports and hand the
    /// items back through the batch queue. (The program sees Quick Scan running by its broker, so
    /// it starts no second one; the program's folder, where it would start one, is the test
    /// host's here, and a program that ends at once stands for it.) Holds the test files: a receipt and a business
    /// card as images, a two-page letter as a PDF. Screenshots go to the folder named by the
    /// environment variable INBOX_SCREENSHOTS.
    /// </summary>
    public class InboxFixture : IDisposable
    {
        private string _batchQueue;
        private QuickScanPresenter _quickScan;
        private readonly System.Windows.Forms.Timer _tips;
        internal readonly MDIParent Main;
        public readonly string Folder;

        public static readonly string[] ReceiptLines =
        {
            "ACME HARDWARE", "123 MAIN ST SPRINGFIELD", "03/14/2024  10:32 AM", "HAMMER              12.99",
            "NAILS 1LB            4.50", "SUBTOTAL            17.49", "TAX                  1.40",
            "TOTAL               18.89", "VISA                18.89", "THANK YOU"
        };

        public static readonly string[] CardLines =
        {
            "Jane A. Smith", "Senior Sales Manager", "Acme Widgets Inc.", "123 Main Street", "Springfield, IL 62704",
            "Tel: (217) 555-0142", "Cell: (217) 555-0199", "jane.smith@acmewidgets.com", "www.acmewidgets.com"
        };

        public InboxFixture()
        {
            TestSession.FreshDatabaseWithNewUser();
            Folder = Path.Combine(TestSession.DataFolder, "files");
            Directory.CreateDirectory(Folder);

            // Items come back through a batch queue of this test's own, so the main programs
            // of other test runs on this machine do not take them.
            _batchQueue = Path.Combine(TestSession.DataFolder, "batchqueue") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_batchQueue);
            typeof(ccNameFactory).GetField("BATCH_QUEUE_FOLDER").SetValue(null, _batchQueue);
            typeof(ccNameFactory).GetField("QUICKSCAN_EXECUTABLE").SetValue(null, "/bin/true");
            StartQuickScan();
            // As in the program's Main: all modules of the product, the Inbox first; an error in a
            // window is logged, it does not end the program.
            com.elmeren.utilities.ProductConfiguration.EnabledModules = com.elmeren.utilities.ProductModule.Tax | com.elmeren.utilities.ProductModule.Document |
                com.elmeren.utilities.ProductModule.Receipt | com.elmeren.utilities.ProductModule.BusinessCard | com.elmeren.utilities.ProductModule.Inbox;
            com.elmeren.utilities.ProductConfiguration.DefaultModule = com.elmeren.utilities.ProductModule.Inbox;
            Application.ThreadException += (sender, e) => MiraTro.Components.Logging.ccErrorLogger.logError("InboxFixture", "ThreadException", e.Exception);
            Main = new MDIParent();
            // A new user's tips (the inspectors', the fields') are closed as they come, as he reads them.
            _tips = Dialogs.Answer(f => f is com.elmeren.gui.forms.tips.ccFormTipForm || f is com.elmeren.gui.forms.tips.ccBalloonTip, f => f.Close());
            Main.Show();
            Pump();
        }

        /// <summary>Where Quick Scan's broker listens (Mono's IPC channel on Unix).</summary>
        private static string BrokerSocket
        {
            get { return Path.Combine(Path.GetTempPath(), "QuickScanBroker"); }
        }

        internal InboxForm Inbox
        {
            get { return (InboxForm)ccObjectManager.GetManagerScreen(com.elmeren.utilities.enumObjectTypes.Inbox); }
        }

        internal IInboxItemBin Bin(WorkflowDocumentType type)
        {
            string name = type == WorkflowDocumentType.Receipt ? "receiptBin" : type == WorkflowDocumentType.BusinessCard ? "businessCardBin" : "documentBin";
            return (IInboxItemBin)Dialogs.Field(Inbox, name);
        }

        /// <summary>
        /// Quick Scan as its Main starts it (its start-up class is internal), writing the items it
        /// reads to the test's batch queue. Its windows live on the main program's thread: under
        /// Mono a second window thread in the process takes X events the other one waits for, and
        /// both then hang.
        /// </summary>
        private void StartQuickScan()
        {
            ProcessingServices.Initialize();
            _quickScan = (QuickScanPresenter)typeof(QuickScanPresenter).Assembly.GetType("MiraTro.QuickScan.Program")
                .GetMethod("CreatePresenter", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { _batchQueue });
        }

        #region Files the user imports

        /// <summary>A new copy of the receipt image (Quick Scan takes imported files away).</summary>
        public string ReceiptImage()
        {
            return SavePage("receipt", ReceiptLines, 1100);
        }

        public string CardImage()
        {
            return SavePage("card", CardLines, 1400);
        }

        public string LetterPdf()
        {
            string first = SavePage("letter1", new[] { "Dear Mr. Jones,", "Thank you for your letter of", "last week about the new office.", "We will meet on Monday." }, 1200);
            string second = SavePage("letter2", new[] { "The plans are enclosed.", "Yours sincerely,", "Pat Doe" }, 1200);
            string pdf = Path.Combine(Folder, "letter-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".pdf");
            Assert.True(ProcessingServices.ConvertFilesToPdf(WorkflowDocumentType.Document, new[] { first, second }, pdf, false));
            return pdf;
        }

        private string SavePage(string name, string[] lines, int width)
        {
            string file = Path.Combine(Folder, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".png");
            using (var font = new Font("DejaVu Sans Mono", 48, FontStyle.Regular, GraphicsUnit.Pixel))
            using (var bitmap = new Bitmap(width, 77 * lines.Length + 160))
            {
                bitmap.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < lines.Length; i++)
                        g.DrawString(lines[i], font, Brushes.Black, 60, 80 + i * 77);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        #endregion

        #region What the user does

        /// <summary>
        /// File > Import Image Files (or PDF Files), the file typed into the file dialog; waits
        /// until the item shows in the bin of its kind and returns it.
        /// </summary>
        internal IInboxItem Import(string file, WorkflowDocumentType expectedBin)
        {
            IInboxItemBin bin = Bin(expectedBin);
            var before = bin.Items.Select(c => c.InboxItemID).ToList();
            using (Dialogs.Answer(Dialogs.IsFileDialog, f => Dialogs.ChooseFiles(f, file)))
            {
                if (file.EndsWith(".pdf"))
                    Main.DoPdfImport();
                else
                    Main.DoImageImport();
            }
            Assert.True(WaitFor(() => bin.Items.Any(c => !before.Contains(c.InboxItemID)), 300),
                        "no new item in the " + expectedBin + " bin; logged: " + TestSession.NewErrors());
            Guid id = bin.Items.First(c => !before.Contains(c.InboxItemID)).InboxItemID;
            return InboxItemManager.Instance.GetInboxItem(id);
        }

        /// <summary>Clicks the items (as with Ctrl held) so the bin's commands work on them.</summary>
        internal void Select(IInboxItemBin bin, params IInboxItem[] items)
        {
            bin.ClearSelection();
            foreach (IInboxItem item in items)
            {
                InboxItemThumbnailContainer container = bin.GetThumbnailContainerForItem(item.ID);
                bin.AddToActivatedItemList(ref container);
            }
            Pump();
        }

        public void OpenModule(string tab)
        {
            ((ToolStripButton)Dialogs.Field(Main, tab)).PerformClick();
            Pump();
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits, keeping the main program's window alive.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 120)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>A picture of the screen, the given window (if any) in front.</summary>
        public static void Screenshot(string name, Form front = null)
        {
            string folder = Environment.GetEnvironmentVariable("INBOX_SCREENSHOTS");
            if (string.IsNullOrEmpty(folder))
                return;
            Directory.CreateDirectory(folder);
            if (front != null)
            {
                front.WindowState = FormWindowState.Maximized;
                front.Activate();
                front.BringToFront();
            }
            Pump();
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("import", "-window root \"" + Path.Combine(folder, name + ".png") + "\"") { UseShellExecute = false }))
                process.WaitForExit();
        }

        #endregion

        public void Dispose()
        {
            Main.Close();
            Main.Dispose();
            _tips.Dispose();
            _quickScan.Quit();
            // The broker's socket, which Mono leaves behind, would keep the next Quick Scan from
            // listening.
            File.Delete(BrokerSocket);
        }
    }

    [CollectionDefinition("Inbox")]
    public class InboxCollection : ICollectionFixture<InboxFixture> { }
}
