/*
 * Receives client requests inside the server process and turns each one into a call on a handler
 * the server has registered. Other processes reach it through a proxy because it derives from
 * MarshalByRefObject. The broker forwards every non-subscription message to HandleClientMessage on
 * a background worker. HandleClientMessage switches on MessageType, casts to the matching message
 * class and passes the payload to the stored delegate. Each handler field starts as an empty
 * anonymous method, so a request that arrives before the matching Set call is accepted and does
 * nothing.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using MiraTro.Components.Export;
using PeltaBex.SynoNix.SDK.Interop;
using System.Collections.Generic;
using System.IO;

namespace MiraTro.QuickScanBroker
{
    public abstract class AServer : MarshalByRefObject, IServer
    {
        public abstract string ServerID { get; }

        public abstract bool ScannerAvailable { get; set; }
        public abstract bool ScannerCalibrated { get; set; }

        public abstract void SetScanNormalHandler(ScanNormalDelegate scanNormalDelegate);
        public abstract void SetCalibrateHandler(CalibrateDelegate calibrateDelegate);
        public abstract void SetShowUIHandler(ShowUIDelegate showUIDelegate);
        public abstract void SetScanPdfHandler(ScanPdfDelegate scanPdfDelegate);
        public abstract void SetImportPdfHandler(ImportPdfDelegate importPdfDelegate);
        public abstract void SetImportImageHandler(ImportImageDelegate importImageDelegate);
        public abstract void SetLoadItemHandler(LoadItemDelegate loadItemDelegate);
        public abstract void HandleClientMessage(IMessage message);

        // Object never expires
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    [Serializable]
    public class Server : AServer, ISerializable
    {
        // GUID for Quick Scan
        [NonSerialized] private const string _serverID = "28AF0F3A-2E81-11DD-B6EE-322B56D89593";

        /// <summary>
        /// The broker compares this value to decide whether a subscribing or broadcasting server is
        /// the registered one. Once one server is subscribed, a server with a different ID is
        /// ignored.
        /// </summary>
        public override string ServerID
        {
            get { return _serverID; }
        }


        [NonSerialized]
        private ScanNormalDelegate _scanNormalDelegate = delegate { };

        [NonSerialized]
        private ScanPdfDelegate _scanPdfDelegate = delegate { };

        [NonSerialized]
        private LoadItemDelegate _loadItemDelegate = delegate { };

        [NonSerialized]
        private ScannerStateChangeDelegate scannerStateChangeDelegate = delegate { };

        [NonSerialized]
        private ShowUIDelegate _showUIDelegate = delegate { };

        [NonSerialized]
        private ImportPdfDelegate _importPdfDelegate = delegate { };

        [NonSerialized]
        private CalibrateDelegate _calibrateDelegate = delegate { };

        [NonSerialized]
        private ImportImageDelegate _importImageDelegate = delegate { };

        /// <summary>
        /// These are plain stored flags. HandleClientMessage neither reads nor changes them, so the
        /// hosting code has to keep them current.
        /// </summary>
        public override bool ScannerAvailable { get; set; }
        public override bool ScannerCalibrated { get; set; }

        public override void HandleClientMessage(IMessage message)
        {
            switch (message.MessageType)
            {
                case MessageTypes.ShowUI:
                    _showUIDelegate();
                    break;

                case MessageTypes.Calibrate:
                    // Throws InvalidCastException if a message reports Calibrate but belongs to
                    // another class; the same holds for each cast below.
                    CalibrateMessage calibrateMessage = (CalibrateMessage) message;
                    _calibrateDelegate(calibrateMessage.ShowUI);
                    break;

                case MessageTypes.ScanPdf:
                    ScanPdfMessage scanPdfMessage = (ScanPdfMessage) message;
                    _scanPdfDelegate(scanPdfMessage.Location);
                    break;

                case MessageTypes.ScanNormal:
                    // ScanNormalMessage carries no button, so this path always passes the Standard
                    // button value.
                    _scanNormalDelegate(NeatWorksScannerButton.Standard);
                    break;

                case MessageTypes.LoadItem:
                    LoadItemMessage loadItemMessage = (LoadItemMessage) message;
                    _loadItemDelegate(loadItemMessage.FileName);
                    break;
                case MessageTypes.ImportPdf:
                    ImportPdfMessage importPdfMessage = (ImportPdfMessage) message;
                    List<PdfFileInfo> importPdfFileList = importPdfMessage.Files;
                    _importPdfDelegate(importPdfFileList);
                    break;

                case MessageTypes.ImportImage:
                    ImportImageMessage importImageMessage = (ImportImageMessage) message;
                    List<FileInfo> importImageFileList = importImageMessage.Files;
                    _importImageDelegate(importImageFileList);
                    break;
                default:
                    // Types with no case here, including SubscribeRequest, Calibrated and
                    // ScannerStateChange, throw ArgumentException. When the broker forwards one of
                    // them, the exception is raised on the broker's background worker.
                    throw new ArgumentException("The message is of an unexpected type.");
            }
        }

        /// <summary>
        /// Replaces the stored handler outright. Passing null makes the next Calibrate request
        /// throw NullReferenceException, and the same holds for every Set method below.
        /// </summary>
        public override void SetCalibrateHandler(CalibrateDelegate calibrateDelegate)
        {
            _calibrateDelegate = calibrateDelegate;
        }

        public override void SetScanNormalHandler(ScanNormalDelegate scanNormalDelegate)
        {
            _scanNormalDelegate = scanNormalDelegate;
        }

        public override void SetShowUIHandler(ShowUIDelegate showUIDelegate)
        {
            _showUIDelegate = showUIDelegate;
        }

        public override void SetLoadItemHandler(LoadItemDelegate loadItemDelegate)
        {
            _loadItemDelegate = loadItemDelegate;
        }

        public override void SetScanPdfHandler(ScanPdfDelegate scanPdfDelegate)
        {
            _scanPdfDelegate = scanPdfDelegate;
        }

        public override void SetImportPdfHandler(ImportPdfDelegate importPdfDelegate)
        {
            _importPdfDelegate = importPdfDelegate;
        }

        public override void SetImportImageHandler(ImportImageDelegate importImageDelegate)
        {
            _importImageDelegate = importImageDelegate;
        }

        /// <summary>
        /// Writes nothing into info, and every handler field is NonSerialized, so no state travels
        /// by serialization.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
