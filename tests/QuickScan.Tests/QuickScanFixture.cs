using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Branding;
using MiraTro.Components.Scanning;
using MiraTro.QuickScan;
using MiraTro.QuickScan.Views;
using MiraTro.QuickScan.Presenters;
using MiraTro.QuickScanBroker;
using UI.Tests;
using Xunit;

namespace QuickScan.Tests
{
    /// <summary>
    /// Quick Scan started as its Main starts it, on a UI thread of its own, with the folder
    /// scanner holding a receipt, a blank page and a second text page. Needs a display (xvfb).
    /// </summary>
    public class QuickScanFixture : IDisposable
    {
        public readonly string ScannerFolder;
        public readonly string WorkFolder;
        /// <summary>Stands for the main program's batch queue folder, which a running main program would empty.</summary>
        public readonly string BatchQueueFolder;
        public QuickScanPresenter Presenter;
        private readonly Thread _uiThread;
        private Control _ui;
        private static bool _clientChannelRegistered;
        private Client _client;

        public QuickScanFixture()
        {
            WorkFolder = Path.Combine(Path.GetTempPath(), "quickscan-" + Guid.NewGuid().ToString("N"));
            ScannerFolder = Path.Combine(WorkFolder, "scanner");
            BatchQueueFolder = Path.Combine(WorkFolder, "batchqueue");
            Directory.CreateDirectory(ScannerFolder);
            Directory.CreateDirectory(BatchQueueFolder);
            SavePage(Path.Combine(ScannerFolder, "page1.png"), "STAPLES", "PAPER 12.50", "TOTAL 18.89");
            SavePage(Path.Combine(ScannerFolder, "page2.png"));
            SavePage(Path.Combine(ScannerFolder, "page3.png"), "SECOND PAGE", "MORE TEXT");
            Environment.SetEnvironmentVariable("NEAT_SCANNER_FOLDER", ScannerFolder);

            var started = new ManualResetEvent(false);
            Exception failure = null;
            _uiThread = new Thread(() =>
            {
                try
                {
                    _ui = new Control();
                    _ui.CreateControl();
                    ProcessingServices.Initialize();
                    Presenter = Program.CreatePresenter(BatchQueueFolder);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                started.Set();
                if (failure == null) Application.Run();
            });
            _uiThread.SetApartmentState(ApartmentState.STA);
            _uiThread.IsBackground = true;
            _uiThread.Start();
            started.WaitOne();
            if (failure != null) throw failure;
        }

        /// <summary>A page of text in a large clear font, or a blank page without lines.</summary>
        public static void SavePage(string file, params string[] lines)
        {
            using (var bitmap = new Bitmap(1200, 1500))
            using (var font = new Font("DejaVu Sans Mono", 56, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                bitmap.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < lines.Length; i++)
                        g.DrawString(lines[i], font, Brushes.Black, 80, 120 + i * 100);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
        }

        public void OnUi(Action action) => _ui.Invoke(action);
        public T OnUi<T>(Func<T> function) => (T)_ui.Invoke(function);
        public T Field<T>(string name) => (T)Dialogs.Field(Presenter, name);

        /// <summary>
        /// A client of the broker, as the main program would be: it publishes itself on its own IPC
        /// port and subscribes to the broker, which answers with the scanner's state.
        /// </summary>
        public Client Subscribe(string name, ScannerStateChangeDelegate scannerStateChanged)
        {
            if (_client != null)
            {
                _client.SetScannerStateChangeHandler(scannerStateChanged);
                SharedComponent.Instance.SendMessageToServer(_client, new SubscribeClientMessage());
                return _client;
            }
            if (!_clientChannelRegistered)
            {
                IDictionary properties = new Hashtable { ["portName"] = name, ["name"] = name };
                var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                ChannelServices.RegisterChannel(new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider), false);
                _clientChannelRegistered = true;
            }
            var client = new Client { ClientName = name };
            client.SetScannerStateChangeHandler(scannerStateChanged);
            RemotingServices.Marshal(client, name);
            SharedComponent.Instance.SendMessageToServer(client, new SubscribeClientMessage());
            return _client = client;
        }

        /// <summary>Sends a message to Quick Scan through the broker, as the main program does.</summary>
        public void Send(IMessage message)
        {
            SharedComponent.Instance.SendMessageToServer(Subscribe("QuickScanTestClient", delegate { }), message);
        }

        /// <summary>
        /// Sets the scan options the way the user does, in the advanced settings dialog of the
        /// scanning window.
        /// </summary>
        public void SetScanOptions(bool multiPageScan, bool removeBlankPages, bool openPdfWhenDone)
        {
            OnUi(() =>
            {
                object settings = Dialogs.Field(Field<ScanningView>("_scanningView"), "scanSettingsControl");
                using (Dialogs.Answer(f => f is AdvancedSettingsView, f =>
                {
                    var view = (AdvancedSettingsView)f;
                    view.MultiPageScanSelected = multiPageScan;
                    view.RemoveBlankPages = removeBlankPages;
                    view.OpenPdfWhenDone = openPdfWhenDone;
                    view.Close();
                }))
                {
                    settings.GetType().GetMethod("ShowAdvancedSettingsDialog", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, null);
                }
            });
        }

        /// <summary>Waits until the item queue has been worked off.</summary>
        public bool WaitUntilQueueIsEmpty()
        {
            IProcessScanItemQueue queue = Field<IProcessScanItemQueue>("_processScanItemQueue");
            return WaitFor(() => queue.ItemsInQueue == 0, 300);
        }

        /// <summary>The batch queue files that were not there before.</summary>
        public List<string> NewBatchQueueFiles(ICollection<string> before)
        {
            return BatchQueueFiles().Where(f => !before.Contains(f)).ToList();
        }

        public List<string> BatchQueueFiles()
        {
            return Directory.GetFiles(BatchQueueFolder, "*" + ccNameFactory.QUICKSCAN_FILE_EXTENSION).ToList();
        }

        /// <summary>Reads a handed-over item as the main program does, then removes it and its images.</summary>
        public static IQuickScanItem TakeItem(string file)
        {
            IQuickScanItem item = QuickScanItem.Deserialize(file, ccNameFactory.IMAGES_FOLDER);
            item.RemoveImagesFromPersistentStorage();
            File.Delete(file);
            return item;
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 120)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(250);
            }
            return condition();
        }

        public void Dispose()
        {
            OnUi(() =>
            {
                Presenter.Quit();
                Application.ExitThread();
            });
            _uiThread.Join(10000);
            Directory.Delete(WorkFolder, true);
            File.Delete(Path.Combine(ccNameFactory.QUICKSCANBROKER_FOLDER, "QuickScanTestClient.qsc"));
        }
    }

    [CollectionDefinition("Quick Scan")]
    public class QuickScanCollection : ICollectionFixture<QuickScanFixture> { }
}
