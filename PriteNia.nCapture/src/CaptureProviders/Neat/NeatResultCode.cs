using System;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Result codes of NeatCaptureSource results
    /// <see cref="T:INeatCaptureSource"> <see cref="T:INeatCaptureSourceResult">
    /// </summary>
    public enum NeatResultCode
    {
        /// <summary>
        /// The operation was successfull.
        /// </summary>
        Success = 0,

        /// <summary>
        /// A general failure occurred.
        /// </summary>
        GeneralFailure,

        /// <summary>
        /// The operation was cancelled by the user.
        /// </summary>
        OperationCancelled,

        /// <summary>
        /// The source is currently busy with another request.
        /// </summary>
        SourceInUse,

        /// <summary>
        /// No paper was present for the requested operation.
        /// </summary>
        NoPaper,

        /// <summary>
        /// No calibration data is stored, or data could not be accessed.
        /// </summary>
        NoCalibrationData,

        /// <summary>
        /// Insufficient memory is available for the requested operation.
        /// </summary>
        Memory,

        /// <summary>
        /// The scanner's cover is open.
        /// </summary>
        CoverOpen,

        /// <summary>
        /// A paper jam has occurred.
        /// </summary>
        PaperJam,
    }
}
