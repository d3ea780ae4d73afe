namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Types of buttons that a <see cref="T:INeatCaptureSource"> may have with a description
    /// </summary>
    public enum NeatCaptureSourceButton
    {
        /// <summary>
        /// The <see cref="INeatCaptureSource">" has an unknown type.
        /// </summary>
        Uknown = 0,

        /// <summary>
        /// A standard acquire button.
        /// </summary>
        Scan,

        /// <summary>
        /// A button with a custom parameter set
        /// </summary>
        Custom,

        /// <summary>
        /// The cancel button; during a scan session it is reported as the process button.
        /// </summary>
        CancelButton,

        /// <summary>
        /// The same buttons under the names the SDK interop uses.
        /// </summary>
        Undefined = Uknown,
        Pdf = Custom,
        ProcessButton = Scan,
    }
}
