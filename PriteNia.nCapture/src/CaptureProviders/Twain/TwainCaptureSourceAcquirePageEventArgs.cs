/*
 * Event data for a page acquired from a TWAIN source, passing the source and the page unchanged to
 * the generic base.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceAcquirePageEventArgs : CaptureSourceAcquirePageEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainCaptureSourceAcquirePageEventArgs(ITwainCaptureSource twainSource, ITwainCapturePage page)
            : base(twainSource, page)
        {
        }
    }
}
