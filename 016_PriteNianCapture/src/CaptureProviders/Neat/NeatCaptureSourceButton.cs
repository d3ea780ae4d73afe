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
    }
}
