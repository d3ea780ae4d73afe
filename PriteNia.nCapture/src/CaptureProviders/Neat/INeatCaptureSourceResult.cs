using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Interface for handling Neat capture results.
    /// </summary>
    public interface INeatCaptureSourceResult : ICaptureSourceResult
    {
        /// <summary>
        /// Specifies the <see cref="T:NeatResultCode"> associated with the Neat operation.
        /// </summary>
        NeatResultCode Code { get; }
    }
}
