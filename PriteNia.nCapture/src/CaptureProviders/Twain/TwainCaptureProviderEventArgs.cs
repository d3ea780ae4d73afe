/*
 * Provider-level event data for TWAIN, binding the generic CaptureProviderEventArgs to the TWAIN
 * source, settings, collection, page and result interfaces.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureProviderEventArgs : CaptureProviderEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCaptureSourceCollection, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainCaptureProviderEventArgs(ITwainCaptureProvider captureProvider)
        : base(captureProvider)
        {

        }
    }
}
