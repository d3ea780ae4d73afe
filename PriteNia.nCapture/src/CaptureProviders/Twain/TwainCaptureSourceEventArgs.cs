/*
 * Event data naming a single TWAIN capture source, passed straight to the generic
 * CaptureSourceEventArgs base.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceEventArgs : CaptureSourceEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainCaptureSourceEventArgs(ITwainCaptureSource twainSource)
            : base(twainSource)
        {
        }
    }
}
