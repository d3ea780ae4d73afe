using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface for handling TWAIN capture results.
    /// </summary>
    public interface ITwainCaptureSourceResult : ICaptureSourceResult
    {
        /// <summary>
        /// Specifies the <see cref="T:TwainReturnCode"> associated with the TWAIN operation.
        /// </summary>
        TwainReturnCode Code { get; }
    }
}
