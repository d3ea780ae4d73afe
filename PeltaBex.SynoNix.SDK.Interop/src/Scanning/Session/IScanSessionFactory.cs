/*
 * Creates one IScanSession per scan from multipage, blank-page and scanner settings; it is
 * disposable.
 */
using System;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Session
{
    public interface IScanSessionFactory : IDisposable
    {
        IScanSession GetNewScanSession(bool multipageScanning, bool removeBlankPages, ScanSessionScannerSettings scannerSettings, string scanAdditionalPageMessage);
    }
}
