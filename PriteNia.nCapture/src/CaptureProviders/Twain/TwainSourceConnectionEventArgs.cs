/*
 * Event data reporting that a TWAIN source connected to or disconnected from a provider, with
 * connected telling which, all handed to the generic base.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainSourceConnectionEventArgs : CaptureProviderSourceConnectionEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCaptureSourceCollection, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainSourceConnectionEventArgs(ITwainCaptureProvider captureProvider, ITwainCaptureSource captureSource, bool connected)
        : base(captureProvider, captureSource, connected)
        {

        }
    }
}
