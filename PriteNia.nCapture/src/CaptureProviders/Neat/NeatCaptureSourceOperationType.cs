namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Types of operations a type of <see cref="INeatCaptureSource"> can be performing
    /// </summary>
    public enum NeatCaptureSourceOperationType
    {
        /// <summary>
        /// The <see cref="INeatCaptureSource"> is doing nothing
        /// </summary>
        None,

        /// <summary>
        /// The <see cref="INeatCaptureSource"> is currently being calibrated.
        /// </summary>
        Calibrate,

        /// <summary>
        /// The <see cref="INeatCaptureSource"> is cleaning.
        /// </summary>
        Clean,

        /// <summary>
        /// The <see cref="INeatCaptureSource"> is acquiring an image.
        /// </summary>
        Acquire,
    }
}
