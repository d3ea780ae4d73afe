using PriteNia.nCapture.CaptureProviders;
using PriteNia.nCapture.CaptureSource;
using System;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Defines an equality comparer for a Neat capture source.  This is used by the NeatCaptureProvider
    /// to determine whether two sources are equal.
    /// </summary>
    public class NeatCaptureSourceEqualityComparer : INeatCaptureSourceEqualityComparer
    {
        #region ICaptureSourceEqualityComparer<INeatCaptureSource,INeatCaptureSourceSettings,INeatCapturePage,INeatCaptureSourceResult> Members

        /// <summary>
        /// Determines whether the given sources are equal.
        /// </summary>
        /// <param name="x">The first source.</param>
        /// <param name="y">The second source.</param>
        /// <returns>True if the sources are considered equal, false otherwise.</returns>
        public bool Equals(INeatCaptureSource x, INeatCaptureSource y)
        {
            // Equality is delegated to the source's own Equals, so with reference equality two
            // objects for the same scanner count as different and both get added; x must not be
            // null.
            return x.Equals(y);
        }

        /// <summary>
        /// Returns the hashcode for the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The hash code.</returns>
        public int GetHashCode(INeatCaptureSource obj)
        {
            // Must stay consistent with Equals above, which holds since both defer to the source
            // itself.
            return obj.GetHashCode();
        }

        #endregion
    }
}
