/*
 * Wraps a TWAIN page's front and rear image bytes and page number in the shared CapturePage base.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCapturePage : CapturePage, ITwainCapturePage
    {
        public TwainCapturePage(byte[] frontImage, byte[] rearImage, int pageNumber)
        : base(frontImage, rearImage, pageNumber)
        {

        }
    }
}
