/*
 * Carries a TWAIN source and its connected flag to connection-change listeners. The generic base
 * is fixed to the TWAIN source, settings, page and result types.
 */
namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceConnectionChangeEventArgs : PriteNia.nCapture.CaptureSource.CaptureSourceConnectionChangeEventArgs<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>
    {
        public TwainCaptureSourceConnectionChangeEventArgs(ITwainCaptureSource twainSource, bool connected)
            : base(twainSource, connected)
        {
        }
    }
}
