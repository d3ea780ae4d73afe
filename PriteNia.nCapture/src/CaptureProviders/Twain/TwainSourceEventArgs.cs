/*
 * Event data linking a TWAIN provider to one of its sources, passing both unchanged to the generic
 * CaptureProviderSourceEventArgs base.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainSourceEventArgs : CaptureProviderSourceEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCaptureSourceCollection, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainSourceEventArgs(ITwainCaptureProvider captureProvider, ITwainCaptureSource captureSource)
        : base(captureProvider, captureSource)
        {

        }
    }
}
