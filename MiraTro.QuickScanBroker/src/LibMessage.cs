/*
 * Defines the messages passed between client processes, the broker and the server, with one class
 * per MessageTypes value. Every class derives from MarshalByRefObject, so a receiver in another
 * process holds a proxy. Each property read on it is a call back to the process that built the
 * message, and that process must stay reachable until the receiver has read what it needs.
 * Receivers switch on MessageType and then cast to the matching class, so each class must report
 * exactly the type it represents. Payload fields are readonly and are set only in constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using MiraTro.Components.Export;

namespace MiraTro.QuickScanBroker
{
    public interface IMessage
    {
        MessageTypes MessageType { get; }
    }

    /// <summary>
    /// Shared base that makes every message travel by reference rather than by copy.
    /// </summary>
    public abstract class AMessage : MarshalByRefObject, IMessage
    {
        public abstract MessageTypes MessageType { get; }
    }

    public class ShowUIMessage : AMessage
    {
        public override MessageTypes MessageType
        {
            get { return MessageTypes.ShowUI; }
        }
    }

    public class CalibrateMessage : AMessage
    {
        private readonly bool _showUI;

        /// <summary>
        /// ui is the value the server later passes to its calibrate handler.
        /// </summary>
        public CalibrateMessage(bool ui)
        {
            _showUI = ui;
        }

        public bool ShowUI
        {
            get { return _showUI; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.Calibrate; }
        }
    }

    public class ScanNormalMessage : AMessage
    {
        public override MessageTypes MessageType
        {
            get { return MessageTypes.ScanNormal; }
        }
    }

    public class ScanPdfMessage : AMessage
    {
        private readonly string _location = "";

        /// <summary>
        /// The constructor argument always replaces the field initializer, so Location returns
        /// exactly what was passed, null included.
        /// </summary>
        public ScanPdfMessage(string location)
        {
            _location = location;
        }

        public string Location
        {
            get { return _location; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.ScanPdf; }
        }
    }

    public class LoadItemMessage : AMessage
    {
        private readonly string _filename = "";

        public LoadItemMessage(string filename)
        {
            _filename = filename;
        }

        public string FileName
        {
            get { return _filename; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.LoadItem; }
        }
    }

    public class ImportPdfMessage : AMessage
    {
        readonly List<PdfFileInfo> _files;
        /// <summary>
        /// Keeps the caller's list itself, not a copy. The server's import handler gets whatever
        /// Files returns at the moment it is read.
        /// </summary>
        public ImportPdfMessage(List<PdfFileInfo> files)
        {
            _files = files;
        }

        public List<PdfFileInfo> Files
        {
            get { return _files; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.ImportPdf; }
        }
    }

    public class ImportImageMessage : AMessage
    {
        readonly List<FileInfo> _files;
        public ImportImageMessage(List<FileInfo> files)
        {
            _files = files;
        }

        public List<FileInfo> Files
        {
            get { return _files; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.ImportImage; }
        }
    }

    /// <summary>
    /// The broker records Available and Calibrated from this message as the current state before
    /// broadcasting it. Client passes the same two values to its scanner-state handler.
    /// </summary>
    public class ScannerStateMessage : AMessage
    {
        private readonly bool _available;
        private readonly bool _calibrated;

        public ScannerStateMessage(bool available, bool calibrated)
        {
            _available = available;
            _calibrated = calibrated;
        }

        public bool Available
        {
            get { return _available; }
        }

        public bool Calibrated
        {
            get { return _calibrated; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.ScannerStateChange; }
        }
    }

    /// <summary>
    /// Client.HandleMessage ignores the carried client and only calls its subscribe-request
    /// handler.
    /// </summary>
    public class SubscribeRequestMessage : AMessage
    {
        private readonly IClient _client;

        public SubscribeRequestMessage(IClient client)
        {
            _client = client;
        }

        public IClient Client
        {
            get { return _client; }
        }

        public override MessageTypes MessageType
        {
            get { return MessageTypes.SubscribeRequest; }
        }
    }

    /// <summary>
    /// The broker handles this message and UnsubscribeClientMessage itself in SendMessageToServer.
    /// Server.HandleClientMessage has no case for either and would throw ArgumentException if given
    /// one.
    /// </summary>
    public class SubscribeClientMessage : AMessage
    {
        public override MessageTypes MessageType
        {
            get { return MessageTypes.SubscribeClient; }
        }
    }

    public class UnsubscribeClientMessage : AMessage
    {
        public override MessageTypes MessageType
        {
            get { return MessageTypes.UnsubscribeClient; }
        }
    }
}
