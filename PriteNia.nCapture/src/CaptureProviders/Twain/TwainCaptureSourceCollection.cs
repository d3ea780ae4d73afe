/*
 * Holds TWAIN capture sources, gives the base a prefix match on names, and adds a lookup by
 * TwainIdentity that scans the list under a lock.
 */
using System;
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceCollection : CaptureSourceCollection<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>, ITwainCaptureSourceCollection
    {
        /// <summary>
        /// Static, so every collection instance shares this one lock.
        /// </summary>
        private static readonly object m_sourceLock = new object();

        public TwainCaptureSourceCollection()
            : base(MatchSourceByName)
        {
        }

        /// <summary>
        /// True when sourceTo begins with sourceFrom, so "Scan" matches "Scanner 2".
        /// </summary>
        private static bool MatchSourceByName(string sourceFrom, string sourceTo)
        {
            return sourceTo.StartsWith(sourceFrom);
        }

        public ITwainCaptureSource this[TwainIdentity identity]
        {
            get
            {
                lock (m_sourceLock)
                {
                    // A null identity is rejected before the scan; otherwise the first source
                    // whose Identity equals it is returned, or null if none does.
                    if (identity == null) throw new NullReferenceException("The identity provided cannot be null.");
                    var e = InternalList.GetEnumerator();
                    while (e.MoveNext())
                    {
                        if (e.Current.Identity.Equals(identity)) return e.Current;
                    }

                    return null;
                }
            }
        }
    }
}
