/*
 * Drives ScannerManager.Instance against the folder scanner selected by NEAT_SCANNER_FOLDER, which
 * each test sets before reading the manager. One test writes two rendered pages, scans them as one
 * multi-page item, checks the OCR text of each page, then calibrates and cleans. Another invokes
 * the private scan-button handler by reflection and expects both subscribers to hear it. The last
 * checks that stopping the producer-consumer queue frees every consumer blocked on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using PriteNia.nCapture.CaptureProviders.Neat;
using PeltaBex.SynoNix.SDK.Interop;
using PeltaBex.SynoNix.SDK.Interop.Scanning;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Devices;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;
using Xunit;

namespace Engines.Tests
{
    /// <summary>
    /// The scanner stand-in (a folder of page images) through the scanner manager. Needs a display
    /// (xvfb) for the scanner manager's windows.
    /// </summary>
    public class ScannerManagerTests
    {
        [Fact]
        public void FolderScannerScansCalibratesAndCleans()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scanner-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "page1.png"), TestImages.Render(TestImages.Receipt, 1100, 48));
            File.WriteAllBytes(Path.Combine(folder, "page2.png"), TestImages.Render(TestImages.BusinessCard, 1400, 48));
            Environment.SetEnvironmentVariable("NEAT_SCANNER_FOLDER", folder);

            ScannerManager manager = ScannerManager.Instance;
            IScanSource scanner = manager.CurrentScanner;
            Assert.Single(manager.ConnectedScanners);
            Assert.Equal(ScannerType.NeatAdf, scanner.SourceType);

            var items = new List<InputItem>();
            var scanned = new ManualResetEvent(false);
            IScanResult scanResult = null, calibrated = null, cleaned = null;
            // The handlers only record results. The scan completes asynchronously, so its handler
            // also signals the wait below.
            manager.ScannedItemAvailable += (source, item) => items.Add(item);
            manager.ScanComplete += (source, result) => { scanResult = result; scanned.Set(); };
            manager.CalibrateComplete += (source, result) => calibrated = result;
            manager.CleanComplete += (source, result) => cleaned = result;

            manager.AcquireFromSource(scanner, new ScannerSettings { MultiPageScanning = true, UseColor = true });
            // Waits up to 60 seconds for ScanComplete.
            Assert.True(scanned.WaitOne(60000));
            // Calibrate and clean results are checked with no wait, so their events are expected
            // before these calls return.
            manager.CalibrateSource(scanner);
            manager.CleanSource(scanner);

            Assert.Equal(DeviceResultCode.Success, scanResult.Code);
            Assert.Single(items);
            // Both images in the folder end up in a single item, in the order page1 then page2.
            Assert.Equal(2, items[0].ImageFiles.Count);
            // Initialized before ProcessDocument; the receipt page must read "HARDWARE" and the
            // card page "Smith".
            ProcessingServices.Initialize();
            Assert.Contains("HARDWARE", ProcessingServices.ProcessDocument(File.ReadAllBytes(items[0].ImageFiles[0])).Ascii);
            Assert.Contains("Smith", ProcessingServices.ProcessDocument(File.ReadAllBytes(items[0].ImageFiles[1])).Ascii);
            Assert.Equal(DeviceResultCode.Success, calibrated.Code);
            Assert.Equal(DeviceResultCode.Success, cleaned.Code);
        }

        [Fact]
        public void EveryScanRequestedSubscriberHearsTheScanButton()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scanner-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("NEAT_SCANNER_FOLDER", folder);
            ScannerManager manager = ScannerManager.Instance;
            var first = new ManualResetEvent(false);
            var second = new ManualResetEvent(false);
            // Two separate handlers, so the test shows the event reaches more than the first
            // subscriber.
            Delegates.ScanRequestedDelegate one = (source, button) => first.Set(), two = (source, button) => second.Set();
            manager.ScanRequested += one;
            manager.ScanRequested += two;
            try
            {
                // Calls the private handler with the current scanner and the Scan button, as a
                // button press on the scanner would.
                typeof(ScannerManager).GetMethod("ScannerScanRequested", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(manager, new object[] { manager.CurrentScanner, NeatCaptureSourceButton.Scan });
                Assert.True(WaitHandle.WaitAll(new WaitHandle[] { first, second }, 5000));
            }
            finally
            {
                // Removed in finally so these handlers do not stay on the shared Instance for
                // later tests.
                manager.ScanRequested -= one;
                manager.ScanRequested -= two;
            }
        }

        [Fact]
        public void StoppingTheQueueReleasesEveryWaitingConsumer()
        {
            var queue = new PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities.ProducerConsumerQueue<byte[]>();
            var consumers = new List<Thread>();
            for (int i = 0; i < 3; i++)
            {
                // Each thread blocks in Consume on the empty queue. Background threads cannot keep
                // the test process alive if one stays stuck.
                var consumer = new Thread(() => queue.Consume()) { IsBackground = true };
                consumer.Start();
                consumers.Add(consumer);
            }
            // Gives the three threads time to reach their wait before Stop.
            Thread.Sleep(200);

            queue.Stop();
            foreach (Thread consumer in consumers)
                Assert.True(consumer.Join(5000), "a consumer still waits after Stop");
        }
    }
}
