using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface for exposing TWAIN capture source settings.
    /// </summary>
    public interface ITwainCaptureSourceSettings : ICaptureSourceSettings
    {
        /// <summary>
        /// Specifies the <see cref="T:SourceUI"> to display when a capture occurs.
        /// </summary>
        SourceUI SourceUI { get; }

        /// <summary>
        /// Specifies the <see cref="T:TransferCount"> to use for the capture transfer
        /// </summary>
        TransferCount TransferCount { get; }
    }
}
