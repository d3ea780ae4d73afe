using System;

using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Interface to interact with Neat Capture Sources.
    /// </summary>
    public interface INeatCaptureSource
        : ICaptureSource<INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>, IDeviceReceiver, IEquatable<INeatCaptureSource>
    {
        /// <summary>
        /// Specifies the type of <see cref="INeatCaptureSource">
        /// </summary>
        NeatCaptureSourceType SourceType { get; }

        /// <summary>
        /// Returns the <see cref="T:IDevice"> associated with the <see cref="INeatCaptureSource"> instance.
        /// </summary>
        new IDevice Device { get; }

        /// <summary>
        /// Fired when the calibration operation is completed.
        /// </summary>
        event EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> OnCalibrationComplete;

        /// <summary>
        /// Fired when the clean operation is completed.
        /// </summary>
        event EventHandler<CaptureSourceOperationEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>> OnCleanComplete;

        /// <summary>
        /// Fired when a button is pressed.
        /// </summary>
        event EventHandler<NeatCaptureSourceButtonEventArgs> OnButtonPressed;

        /// <summary>
        /// Gets the operation the <see cref="INeatCaptureSource"> is currently in.
        /// </summary>
        /// <value>An element from the <see cref="T:NeatCaptureSourceOperationType"> enum</value>
        NeatCaptureSourceOperationType CurrentOperation { get; }

        /// <summary>
        /// If the <see cref="INeatCaptureSource">"/> has paper present in the tray.
        /// </summary>
        bool HasPaper { get; }

        /// <summary>
        /// Start a calibration operation on the <see cref="INeatCaptureSource">"/>
        /// </summary>
        void Calibrate();

        /// <summary>
        /// Start a clean operation on the <see cref="INeatCaptureSource">"/>
        /// </summary>
        void Clean();

        /// <summary>
        /// Gets if the <see cref="INeatCaptureSource">"/> has been calibrated.
        /// </summary>
        bool IsCalibrated { get; }
    }
}
