/*
 * Builds one ScanSession per scan. Each session gets a new ScannerImageCleaner set by
 * removeBlankPages and a new InputItemBuilderFactory holding the scanner settings, cleaner, file
 * operations, temp directory and low-space check. The single IScanAgainView given to the
 * constructor is handed to every session and is disposed with the factory.
 */
using System;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.UI;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Session
{
    public class ScanSessionFactory : IScanSessionFactory, IDisposable
    {
        private readonly string _tempDirectory;
        private readonly IFileOperations _fileOperations;
        private readonly Delegates.ScanFunc<bool, bool> _checkIsTempDriveLowOnSpace;
        private readonly IScanAgainView _scanAgainView;

        public ScanSessionFactory(IFileOperations fileOperations, string tempDirectory, Delegates.ScanFunc<bool, bool> checkIsTempDriveLowOnSpace, IScanAgainView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            _fileOperations = fileOperations;
            _tempDirectory = tempDirectory;
            _checkIsTempDriveLowOnSpace = checkIsTempDriveLowOnSpace;
            _scanAgainView = view;
        }

        public IScanSession GetNewScanSession(bool multipageScanning, bool removeBlankPages, ScanSessionScannerSettings scannerSettings, string scanAdditionalPageMessage)
        {
            // The temp directory is ensured on every call, before the builder factory that
            // receives it is created.
            _fileOperations.CreateDirectoryIfNeeded(_tempDirectory);
            // A new cleaner and factory per call keep one session's blank-page setting from
            // carrying into the next.
            IScannerImageCleaner cleaner = new ScannerImageCleaner(removeBlankPages);
            IInputItemBuilderFactory factory = new InputItemBuilderFactory(scannerSettings, cleaner, _fileOperations, _tempDirectory, _checkIsTempDriveLowOnSpace);
            return new ScanSession(scannerSettings, multipageScanning, factory, scanAdditionalPageMessage, _scanAgainView);
        }

        /// <summary>
        /// Disposes the view shared by every session this factory created.
        /// </summary>
        public void Dispose()
        {
            _scanAgainView.Dispose();
        }
    }
}
