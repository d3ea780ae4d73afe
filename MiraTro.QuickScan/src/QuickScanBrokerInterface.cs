using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Export;
using MiraTro.QuickScan.Views;
using MiraTro.QuickScanBroker;

namespace MiraTro.QuickScan
{
    /// <summary>
    /// Quick Scan's side of the broker. Quick Scan is the process the broker starts
    /// (SharedComponent.StartServerProcess), so it hosts the broker's SharedComponent on the IPC
    /// port "QuickScanBroker" and subscribes its Server there. Requests from clients arrive on
    /// remoting threads and are raised on the thread that created this object (the UI thread).
    /// </summary>
    public class QuickScanBrokerInterface : IQuickScanBrokerInterface
    {
        #region Events
        public event ShowUIDelegate DisplayUIRequested = delegate { };
        public event BeginPDFImportDelegate PDFImportRequested = delegate { };
        public event BeginImageImportDelegate ImageImportRequested = delegate { };
        public event ScanNormalDelegate InitiateScanRequested = delegate { };
        public event ScanPdfDelegate InitiatePdfScanRequested = delegate { };
        public event CalibrateDelegate InitiateCalibrationRequested = delegate { };
        public event LoadItemDelegate LoadItemRequested = delegate { };
        #endregion

        #region Data members
        private readonly SynchronizationContext _uiContext;
        private Server _server;
        #endregion

        public QuickScanBrokerInterface()
        {
            _uiContext = SynchronizationContext.Current as System.Windows.Forms.WindowsFormsSynchronizationContext ??
                         new System.Windows.Forms.WindowsFormsSynchronizationContext();
        }

        public void RegisterWithQuickScanBroker()
        {
            HostSharedComponent();

            _server = new Server();
            _server.SetShowUIHandler(() => Raise(() => DisplayUIRequested()));
            _server.SetImportPdfHandler(files => Raise(() => PDFImportRequested(files)));
            _server.SetImportImageHandler(files => Raise(() => ImageImportRequested(files)));
            _server.SetScanNormalHandler(button => Raise(() => InitiateScanRequested(button)));
            _server.SetScanPdfHandler(saveLocation => Raise(() => InitiatePdfScanRequested(saveLocation)));
            _server.SetCalibrateHandler(showQuickScanUI => Raise(() => InitiateCalibrationRequested(showQuickScanUI)));
            _server.SetLoadItemHandler(filename => Raise(() => LoadItemRequested(filename)));

            SharedComponent.Instance.SubscribeServer(_server);
        }

        public void BroadcastScannerState(bool available, bool calibrated)
        {
            _server.ScannerAvailable = available;
            _server.ScannerCalibrated = calibrated;
            SharedComponent.Instance.BroadcastMessageToClients(_server, new ScannerStateMessage(available, calibrated));
        }

        /// <summary>
        /// Registers the broker's IPC port and publishes the SharedComponent on it. Clients and
        /// messages are passed by reference, so the formatter accepts object references.
        /// </summary>
        private static void HostSharedComponent()
        {
            IDictionary properties = new Hashtable();
            properties["portName"] = SharedComponent.MainServerPortName;
            properties["name"] = SharedComponent.MainServerPortName;
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider), false);
            RemotingServices.Marshal(new SharedComponent(), SharedComponent.MainServerSharedComponentName);
        }

        private void Raise(ThreadStart raise)
        {
            _uiContext.Post(state => raise(), null);
        }
    }
}
