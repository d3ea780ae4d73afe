/*
 * Compares TWAIN sources by deferring to each source's own Equals and GetHashCode, so x and obj
 * must not be null.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceEqualityComparer : ITwainCaptureSourceEqualityComparer
    {
        public bool Equals(ITwainCaptureSource x, ITwainCaptureSource y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ITwainCaptureSource obj)
        {
            return obj.GetHashCode();
        }
    }
}
