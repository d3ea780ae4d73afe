/*
 * Runs the support center upload proxy against a SupportService started in-process on port 18462.
 * The service stores reports under the test's temp folder and reads its configs from a file beside
 * the test assembly. Each test starts the service and drives the proxy. Because sending finishes
 * asynchronously, it waits for OnComplete through a ManualResetEvent, then stops the service in
 * finally. Dispose deletes the temp folder, which the service and the tests fill.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SupportCenter;
using SupportCenterServer;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// SupportCenter's upload proxy against the replacement server, which the test's App.config points it at.
    /// </summary>
    public class SupportCenterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "supportcenter-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ProxyAuthenticatesSendsTwoFilesWholeAndQueriesTheConfigs()
        {
            var service = new SupportService(Path.Combine(_folder, "reports"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportCenterServer.configs.txt"));
            service.Start(18462);
            try
            {
                var proxy = new SupportCenterServiceProxy();
                var errors = new List<Exception>();
                proxy.OnError += errors.Add;
                // A wrong upload code makes TryAuthenticate report exactly one
                // AuthenticationException through OnError instead of throwing.
                proxy.TryAuthenticate(SupportService.TestEmail, "WRONG-CODE");
                Assert.IsType<AuthenticationException>(Assert.Single(errors));
                errors.Clear();

                // a file of three chunks (256K, 256K, the rest) and a small one
                var large = new byte[600 * 1024];
                // 600 × 1024 = 614400 bytes, which makes two chunks of 262144 and a last one of
                // 90112; the fixed seed gives the same bytes every run.
                new Random(7).NextBytes(large);
                Directory.CreateDirectory(Path.Combine(_folder, "send"));
                File.WriteAllBytes(Path.Combine(_folder, "send", "capture.bin"), large);
                File.WriteAllText(Path.Combine(_folder, "send", "NEAT_Error.log"), "error log line\r\n");
                var files = new List<ReportFileInfo> { new ReportFileInfo(Path.Combine(_folder, "send", "capture.bin")), new ReportFileInfo(Path.Combine(_folder, "send", "NEAT_Error.log")) };

                var completed = new ManualResetEvent(false);
                bool? success = null;
                proxy.OnComplete += ok => { success = ok; completed.Set(); };
                // The outcome arrives through OnComplete, which is waited for up to 30 seconds
                // before its value is checked.
                Assert.True(proxy.SendReport(SupportService.TestEmail, SupportService.TestUploadCode, files));
                Assert.True(completed.WaitOne(30000));
                Assert.True(success);
                Assert.Empty(errors);
                Assert.All(files, f => Assert.Equal(ReportFileInfo.TransferStatus.Succeeded, f.Status));

                // Exactly one report folder under the email. The large file must arrive byte for
                // byte, which shows its chunks were joined in order.
                string report = Assert.Single(Directory.GetDirectories(Path.Combine(_folder, "reports", SupportService.TestEmail)));
                Assert.Equal(large, File.ReadAllBytes(Path.Combine(report, "capture.bin")));
                Assert.Equal("error log line\r\n", File.ReadAllText(Path.Combine(report, "NEAT_Error.log")));

                // The configs read from the service's file must include an entry named
                // UploadFileTypes.
                Assert.Contains("UploadFileTypes", proxy.QueryConfigs().Select(c => c.Name));
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void ProxySkipsFilesThatVanishedAndStillCompletesTheReport()
        {
            var service = new SupportService(Path.Combine(_folder, "reports"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportCenterServer.configs.txt"));
            // The same fixed port as the first test, so the two must not run at once; xUnit runs
            // one class's tests one after another.
            service.Start(18462);
            try
            {
                // log files removed after the report was put together: the first one, then two in a row
                Directory.CreateDirectory(Path.Combine(_folder, "send"));
                // Four files are written, then the three with gone in their names are deleted,
                // leaving one missing file before the kept log and two after it.
                var files = new[] { "gone1.log", "NEAT_Error.log", "gone2.log", "gone3.log" }.Select(name =>
                {
                    File.WriteAllText(Path.Combine(_folder, "send", name), "line\r\n");
                    return new ReportFileInfo(Path.Combine(_folder, "send", name));
                }).ToList();
                files.Where(f => f.FileName.Contains("gone")).ToList().ForEach(f => File.Delete(f.FileName));

                var proxy = new SupportCenterServiceProxy();
                var errors = new List<Exception>();
                proxy.OnError += errors.Add;
                var completed = new ManualResetEvent(false);
                proxy.OnComplete += ok => completed.Set();
                Assert.True(proxy.SendReport(SupportService.TestEmail, SupportService.TestUploadCode, files));
                Assert.True(completed.WaitOne(30000));
                // One OnError for each vanished file. The report still completes, with the kept
                // log marked Succeeded between Failed entries and stored in the single report
                // folder.
                Assert.Equal(3, errors.Count);
                Assert.Equal(new[] { ReportFileInfo.TransferStatus.Failed, ReportFileInfo.TransferStatus.Succeeded, ReportFileInfo.TransferStatus.Failed, ReportFileInfo.TransferStatus.Failed }, files.Select(f => f.Status).ToArray());
                string report = Assert.Single(Directory.GetDirectories(Path.Combine(_folder, "reports", SupportService.TestEmail)));
                Assert.Equal("line\r\n", File.ReadAllText(Path.Combine(report, "NEAT_Error.log")));
            }
            finally
            {
                service.Stop();
            }
        }
    }
}
