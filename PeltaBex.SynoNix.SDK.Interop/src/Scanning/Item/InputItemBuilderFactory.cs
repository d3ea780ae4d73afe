/*
 * Creates InputItemBuilder instances that share one set of scanner settings, image cleaner, file
 * operations, temp directory and low-space check, all captured once in the constructor. Each call
 * to GetInputItemBuilder returns a fresh builder, so one factory can serve many scans while every
 * builder saves its pages into the same temp directory.
 */
using PeltaBex.SynoNix.SDK.Interop.Scanning.Session;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Item
{
    /// <summary>
    /// Creates new input item builders
    /// </summary>
    public class InputItemBuilderFactory : IInputItemBuilderFactory
    {
        private readonly ScanSessionScannerSettings _scannerSettings;
        private readonly IScannerImageCleaner _scannerImageCleaner;
        private readonly IFileOperations _fileOperations;
        private readonly string _tempDirectory;
        private readonly Delegates.ScanFunc<bool, bool> _checkIsTempDriveLowOnSpace;

        /// <summary>
        /// Creates an input item builder factory
        /// </summary>
        /// <param name="scannerSettings"></param>
        /// <param name="scannerImageCleaner"></param>
        /// <param name="fileOperations"></param>
        /// <param name="tempDirectory"></param>
        /// <param name="checkIsTempDriveLowOnSpace"></param>
        public InputItemBuilderFactory(ScanSessionScannerSettings scannerSettings, IScannerImageCleaner scannerImageCleaner,
            IFileOperations fileOperations, string tempDirectory, Delegates.ScanFunc<bool, bool> checkIsTempDriveLowOnSpace)
        {
            _scannerSettings = scannerSettings;
            _scannerImageCleaner = scannerImageCleaner;
            _fileOperations = fileOperations;
            _tempDirectory = tempDirectory;
            _checkIsTempDriveLowOnSpace = checkIsTempDriveLowOnSpace;
        }

        /// <summary>
        /// Creates a default input item builder
        /// </summary>
        /// <returns></returns>
        public IInputItemBuilder GetInputItemBuilder()
        {
            // The new builder starts its image-saving thread in its own constructor. Without a
            // call to Complete, that thread keeps waiting on the queue unless the temp drive runs
            // low on space, and InputItemAvailable is not raised.
            return new InputItemBuilder(_scannerSettings, _scannerImageCleaner, _fileOperations, _tempDirectory, _checkIsTempDriveLowOnSpace);
        }
    }
}
