namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Returned by many library methods as the result of the method call; or passed back through the OnScanComplete event.
    /// </summary>
    public enum NeatWorksScannerStatus
    {
        /// <summary>
        /// If this is ever returned, something really bad happened.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// The operation completed succesfully
        /// </summary>
        Success,
        /// <summary>
        /// The operation failed for an undeterminable reason
        /// </summary>
        Failure,
        /// <summary>
        /// Scanner calibration completed successfully
        /// </summary>
        CalibrationSuccessful,
        /// <summary>
        /// Scanner calibration failed
        /// </summary>
        CalibrationFailed,
        /// <summary>
        /// The scanner cannot see the document - see if it's jammed
        /// </summary>
        NoPaper,
        /// <summary>
        /// Scanner hardware reported a jam in the scanner
        /// </summary>
        PaperJam,
        /// <summary>
        /// The cover of the scanner is open
        /// </summary>
        DoorOpened,
        /// <summary>
        /// The scanner library is in use by another application or scanner.  Consider using a FIFO queue - see demos\csharp\advanced\FIFO_scanning
        /// </summary>
        Busy,
        /// <summary>
        /// A scanner is already acquiring
        /// </summary>
        ScannerLock,
        /// <summary>
        /// Occurs during startup if the scanner library detects conflicting version of the driver that it interfaces.  It is recommended to uninstall/reinstall the NeatMobile  scanner driver to fix this error
        /// </summary>
        DriverVersionMismatch,
        /// <summary>
        /// The scanner library could not find a scanner, check scanner connection and restart if necessary
        /// </summary>
        ScannerNotFound,
        /// <summary>
        /// Calibration data was lost - the scanner needs to be re-calibrated or restart the computer 
        /// </summary>
        NoCalibrationData,
        /// <summary>
        /// The document could not be pulled through the scanner
        /// </summary>
        FeedError,
        /// <summary>
        /// A general error occured, possibly reconnect the scanner or restart the application.
        /// </summary>
        GeneralError,
    };
}
