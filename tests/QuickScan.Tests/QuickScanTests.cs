/*
 * Drives a running quick scan program end to end through a shared QuickScanFixture. Each test
 * reads private fields through the fixture, runs UI work with OnUi, sends broker messages with
 * Send, and then polls with WaitFor until an effect shows. That effect is a new batch queue file
 * of the main program, a subscriber callback, or a dialog answered by a Dialogs.Answer timer.
 * Timers are disposed on the UI thread in finally blocks, so they cannot answer dialogs in later
 * tests. Batch queue listings are taken before each action, so NewBatchQueueFiles counts only the
 * files that test caused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using MiraTro.Components.Branding;
using MiraTro.Components.Export;
using MiraTro.Components.Scanning;
using MiraTro.QuickScan;
using MiraTro.QuickScan.Views;
using MiraTro.QuickScanBroker;
using UI.Tests;
using Xunit;

namespace QuickScan.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time and share one fixture instance, which the
    /// constructor receives.
    /// </summary>
    [Collection("Quick Scan")]
    public class QuickScanTests
    {
        private readonly QuickScanFixture _quickScan;

        public QuickScanTests(QuickScanFixture quickScan)
        {
            _quickScan = quickScan;
        }

        [Fact]
        public void StartsToTheTrayWithTheScannerReady()
        {
            ITrayView tray = _quickScan.Field<ITrayView>("_trayView");
            ScanningView view = _quickScan.Field<ScanningView>("_scanningView");
            // Every control property is read through OnUi, on the thread that owns the controls.
            Assert.True(_quickScan.OnUi(() => tray.IconVisible));
            Assert.False(_quickScan.OnUi(() => view.Visible));
            Assert.True(_quickScan.OnUi(() => tray.ScanningEnabled));
            Assert.StartsWith("Ready to scan", _quickScan.OnUi(() => view.StatusText));
        }

        [Fact]
        public void ScanningWindowKeepsItsDesignedSizeWithItsLinksInside()
        {
            ScanningView view = _quickScan.Field<ScanningView>("_scanningView");
            // The links panel's bottom edge (0, Height) is mapped to screen coordinates and back
            // into the view's. It must land between 300 and 369, the client height, so the links
            // sit fully inside the window.
            Control links = (Control)Dialogs.Field(view, "bottomTableLayoutPanel");
            _quickScan.OnUi(() => view.SetVisibility(true));
            try
            {
                // The pause lets the shown window finish its layout before sizes are read.
                Thread.Sleep(1000);
                Assert.Equal(new System.Drawing.Size(588, 369), _quickScan.OnUi(() => view.ClientSize));
                Assert.InRange(_quickScan.OnUi(() => view.PointToClient(links.PointToScreen(new System.Drawing.Point(0, links.Height))).Y), 300, 369);
            }
            finally
            {
                // Hidden in finally so the window is hidden again whether or not the asserts
                // passed.
                _quickScan.OnUi(() => view.SetVisibility(false));
            }
        }

        [Fact]
        public void ScannerStateReachesASubscribedClient()
        {
            bool? available = null, calibrated = null;
            var received = new ManualResetEvent(false);
            // The callback stores both flags and sets received; the test blocks for up to 20000 ms
            // on that event.
            _quickScan.Subscribe("QuickScanTestClient", (a, c) => { available = a; calibrated = c; received.Set(); });

            Assert.True(received.WaitOne(20000));
            Assert.True(available);
            Assert.True(calibrated);
            // Subscribing also leaves a file named after the client, with the .qsc extension, in
            // the broker folder.
            Assert.True(File.Exists(Path.Combine(ccNameFactory.QUICKSCANBROKER_FOLDER, "QuickScanTestClient.qsc")));
        }

        [Fact]
        public void ScanToPdfWritesOnePdfWithoutTheBlankPageAndReportsThatNoPdfViewerIsThere()
        {
            // no desktop program is registered for PDFs
            string noDesktop = Path.Combine(_quickScan.WorkFolder, "nodesktop");
            // All four XDG base-directory variables point at an empty folder, so a desktop lookup
            // for a PDF handler finds nothing.
            Directory.CreateDirectory(noDesktop);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", noDesktop);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", noDesktop);
            Environment.SetEnvironmentVariable("XDG_DATA_DIRS", noDesktop);
            Environment.SetEnvironmentVariable("XDG_CONFIG_DIRS", noDesktop);

            string pdf = Path.Combine(_quickScan.WorkFolder, "scan.pdf");
            // Open-when-done is switched on so the missing viewer gets reported; blank-page
            // removal is what the page count checks.
            _quickScan.SetScanOptions(multiPageScan: true, removeBlankPages: true, openPdfWhenDone: true);
            bool noViewerReported = false;
            // The timer is created on the UI thread and watches for the no-viewer dialog. It
            // records that the dialog appeared and closes it so the scan can finish.
            Timer answer = _quickScan.OnUi(() => Dialogs.Answer(f => f is NoPDFApplicationDialog, f => { noViewerReported = true; f.Close(); }));
            try
            {
                _quickScan.Send(new ScanPdfMessage(pdf));
                Assert.True(QuickScanFixture.WaitFor(() => noViewerReported));
            }
            finally
            {
                _quickScan.OnUi(() => answer.Dispose());
            }

            // The file is opened only to read its page count, and two pages must remain once the
            // blank one is dropped.
            using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, document.PageCount);
            }
            // No scan_*.pdf intermediate files may be left in the work folder.
            Assert.Empty(Directory.GetFiles(_quickScan.WorkFolder, "scan_*.pdf"));
        }

        [Fact]
        public void NormalScanHandsTheItemToTheBatchQueueOfTheMainProgram()
        {
            List<string> before = _quickScan.BatchQueueFiles();
            _quickScan.SetScanOptions(multiPageScan: true, removeBlankPages: true, openPdfWhenDone: false);
            _quickScan.Send(new ScanNormalMessage());

            Assert.True(QuickScanFixture.WaitFor(() => _quickScan.NewBatchQueueFiles(before).Count == 1, 300));
            // Exactly one new item must arrive: a two-page scanner item whose OCR text comes from
            // its first and last pages and whose front page has a thumbnail.
            IQuickScanItem item = QuickScanFixture.TakeItem(_quickScan.NewBatchQueueFiles(before)[0]);
            Assert.Equal(QuickScanItemSource.Scanner, item.Source);
            Assert.Equal(2, item.Pages.Count);
            Assert.Contains("STAPLES", item.FrontPage.OcrText);
            Assert.Contains("SECOND", item.Pages.Last.Value.OcrText);
            Assert.NotNull(item.FrontPage.Thumbnail);
        }

        [Fact]
        public void ImportedPdfAndImagesBecomeItemsWithPageImages()
        {
            string pdf = Path.Combine(_quickScan.WorkFolder, "import.pdf");
            // The PDF is built from the scanner folder's page*.png files sorted by name, and three
            // pages are expected below.
            new PdfCreator().CreatePdf(Directory.GetFiles(_quickScan.ScannerFolder, "page*.png").OrderBy(f => f).ToArray(),
                                       PeltaBex.SynoNix.SDK.Interop.WorkflowDocumentType.Document, pdf, false);
            string image = Path.Combine(_quickScan.WorkFolder, "import.png");
            // A copy is imported because the import consumes the image file, as the last assertion
            // checks.
            File.Copy(Path.Combine(_quickScan.ScannerFolder, "page1.png"), image);
            List<string> before = _quickScan.BatchQueueFiles();

            _quickScan.Send(new ImportPdfMessage(new List<PdfFileInfo> { new PdfFileInfo(pdf, null) }));
            _quickScan.Send(new ImportImageMessage(new List<FileInfo> { new FileInfo(image) }));

            // Both imports are sent back to back. The wait passes once two new batch queue files
            // exist in either order, and the items are then told apart by Source.
            Assert.True(QuickScanFixture.WaitFor(() => _quickScan.NewBatchQueueFiles(before).Count == 2, 300));
            List<IQuickScanItem> items = _quickScan.NewBatchQueueFiles(before).Select(QuickScanFixture.TakeItem).ToList();
            IQuickScanItem fromPdf = items.Single(i => i.Source == QuickScanItemSource.PDF);
            IQuickScanItem fromImage = items.Single(i => i.Source == QuickScanItemSource.Image);
            Assert.Equal(3, fromPdf.Pages.Count);
            Assert.Contains("STAPLES", fromPdf.FrontPage.OcrText);
            Assert.Single(fromImage.Pages);
            Assert.Contains("STAPLES", fromImage.FrontPage.OcrText);
            // the imported PDF copy is deleted, the image became the page
            Assert.False(File.Exists(pdf));
            Assert.False(File.Exists(image));
        }

        [Fact]
        public void CancelledQueueItemIsRemovedAndNeverHandedOn()
        {
            // Three copies of one page image give three queue items.
            var images = new List<FileInfo>();
            for (int i = 0; i < 3; i++)
            {
                string image = Path.Combine(_quickScan.WorkFolder, "queued" + i + ".png");
                File.Copy(Path.Combine(_quickScan.ScannerFolder, "page3.png"), image);
                images.Add(new FileInfo(image));
            }
            IProcessScanItemQueue queue = _quickScan.Field<IProcessScanItemQueue>("_processScanItemQueue");
            List<string> before = _quickScan.BatchQueueFiles();
            _quickScan.Send(new ImportImageMessage(images));
            // Waiting until all three are queued makes sure a third entry exists to cancel.
            Assert.True(QuickScanFixture.WaitFor(() => queue.ItemsInQueue == 3, 60));

            // the user clicks the cancel cross on the third thumbnail of the queue
            string cancelled = _quickScan.OnUi(() =>
            {
                object waiting = Dialogs.Field(queue, "_processingQueue");
                // Peek(2) is invoked by reflection on the private waiting collection to get the
                // third entry, whose FileName is the file cancelling must delete.
                object third = waiting.GetType().GetMethod("Peek", new[] { typeof(int) }).Invoke(waiting, new object[] { 2 });
                string file = (string)third.GetType().GetProperty("FileName").GetValue(third);
                Control thumbnail = (Control)Dialogs.Field(_quickScan.Field<ScanningView>("_scanningView"), "cancelPictureBox2");
                Control cross = (Control)Dialogs.Field(thumbnail, "pbCancelButton");
                // The protected Control.OnClick is invoked on the cross of cancelPictureBox2,
                // which raises Click as a mouse click would.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(cross, new object[] { EventArgs.Empty });
                return file;
            });

            Assert.False(File.Exists(cancelled));
            Assert.True(_quickScan.WaitUntilQueueIsEmpty());
            List<string> handedOn = _quickScan.NewBatchQueueFiles(before);
            // Only the two uncancelled items reach the batch queue, and each new file is then
            // passed to TakeItem.
            Assert.Equal(2, handedOn.Count);
            handedOn.ForEach(f => QuickScanFixture.TakeItem(f));
        }

        [Fact]
        public void AnUnreadableQueueItemIsSetAsideAndTheQueueGoesOn()
        {
            // The file has the quick scan item extension but holds plain text, so it cannot be
            // read as an item.
            string bad = Path.Combine(_quickScan.WorkFolder, "unreadable" + ccNameFactory.QUICKSCAN_FILE_EXTENSION);
            File.WriteAllText(bad, "not an item");
            string image = Path.Combine(_quickScan.WorkFolder, "afterunreadable.png");
            File.Copy(Path.Combine(_quickScan.ScannerFolder, "page3.png"), image);
            IProcessScanItemQueue queue = _quickScan.Field<IProcessScanItemQueue>("_processScanItemQueue");
            List<string> before = _quickScan.BatchQueueFiles();
            string error = null;
            // The error box is answered by recording its text and closing it, so processing can
            // continue.
            Timer answer = _quickScan.OnUi(() => Dialogs.Answer(Dialogs.IsMessageBox, f => { error = Dialogs.MessageText(f); f.Close(); }));
            try
            {
                // The bad file goes straight into the queue and a valid image is imported behind
                // it. The wait passes only when that image reaches the batch queue, which shows
                // the queue went on.
                _quickScan.OnUi(() => queue.LoadNewScanItem(bad, null, false));
                _quickScan.Send(new ImportImageMessage(new List<FileInfo> { new FileInfo(image) }));
                Assert.True(QuickScanFixture.WaitFor(() => _quickScan.NewBatchQueueFiles(before).Count == 1, 120));
            }
            finally
            {
                _quickScan.OnUi(() => answer.Dispose());
            }
            Assert.StartsWith("An unexpected error occurred", error);
            // A file with ".failed" appended to the bad file's path must exist afterwards.
            Assert.True(File.Exists(bad + ".failed"));
            QuickScanFixture.TakeItem(_quickScan.NewBatchQueueFiles(before)[0]);
        }

        [Fact]
        public void CalibrateReportsItsResult()
        {
            string report = null;
            Timer calibrate = null, message = null;
            _quickScan.OnUi(() =>
            {
                // The first timer clicks Calibrate on the calibration view; the second records the
                // result box's text and closes it.
                calibrate = Dialogs.Answer(f => f is MiraTro.Components.Forms.ccScannerCalibrationView,
                                           f => ((Button)Dialogs.Field(f, "btnCalibrate")).PerformClick());
                message = Dialogs.Answer(Dialogs.IsMessageBox, f => { report = Dialogs.MessageText(f); f.Close(); });
            });
            try
            {
                _quickScan.Send(new CalibrateMessage(false));
                // The wait ends once the result box has been answered.
                Assert.True(QuickScanFixture.WaitFor(() => report != null, 60));
            }
            finally
            {
                _quickScan.OnUi(() => { calibrate.Dispose(); message.Dispose(); });
            }
            Assert.Equal("The Neat ADF Scanner has been successfully calibrated.", report);
        }
    }
}
