/*
 * Declares the shared vocabulary of the broker. It holds the handler signatures that clients and
 * servers register, the MessageTypes discriminator every receiver switches on, and the IClient and
 * IServer contracts the broker calls across processes. Every process taking part must be built
 * against these same definitions, because remote calls match on them.
 */
using System.Collections.Generic;
using System.IO;
using MiraTro.Components.Export;
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.QuickScanBroker
{
    public delegate void SubscribeRequestDelegate();

    public delegate void ScanNormalDelegate(NeatWorksScannerButton button);

    public delegate void CalibrateDelegate(bool showQuickScanUI);

    public delegate void ShowUIDelegate();

    public delegate void ScanPdfDelegate(string saveLocation);

    public delegate void LoadItemDelegate(string filename);

    public delegate void ImportImageDelegate(List<FileInfo> files);

    public delegate void ImportPdfDelegate(List<PdfFileInfo> files);

    /// <summary>
    /// bEnabled receives ScannerStateMessage.Available.
    /// </summary>
    public delegate void ScannerStateChangeDelegate(bool bEnabled, bool calibrated);

    /// <summary>
    /// Members take implicit values from 0 in the order listed. Inserting a member in the middle
    /// renumbers those after it, so every process must use the same build of this enum.
    /// </summary>
    public enum MessageTypes
    {
        SubscribeRequest,
        ShowUI,
        Calibrate,
        Calibrated,
        ScanNormal,
        ScanPdf,
        ScannerStateChange,
        LoadItem,
        ImportPdf,
        ImportImage,
        SubscribeClient,
        UnsubscribeClient
    }

    public interface IClient
    {
        string ClientName { get; set; }
        void HandleMessage(IMessage message);
        void SetSubscribeRequestHandler(SubscribeRequestDelegate subscribeRequestDelegate);
        void SetScannerStateChangeHandler(ScannerStateChangeDelegate scannerStateChangeDelegate);
    }

    public interface IServer
    {
        /// <summary>
        /// The broker uses this to tell whether a subscribing or broadcasting server is the
        /// registered one.
        /// </summary>
        string ServerID { get; }

        bool ScannerAvailable { get; set; }
        bool ScannerCalibrated { get; set; }

        void SetScanNormalHandler(ScanNormalDelegate scanNormalDelegate);
        void SetCalibrateHandler(CalibrateDelegate calibrateDelegate);
        void SetShowUIHandler(ShowUIDelegate showUIDelegate);
        void SetLoadItemHandler(LoadItemDelegate loadItemDelegate);
        void SetScanPdfHandler(ScanPdfDelegate scanPdfDelegate);
        void SetImportPdfHandler(ImportPdfDelegate importPdfDelegate);
        void HandleClientMessage(IMessage message);
    }
}
