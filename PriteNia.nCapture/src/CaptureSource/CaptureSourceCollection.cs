/*
 * Holds a provider's capture sources in a list guarded by a lock and finds a source by name
 * through a match function the owner supplies. Add, Remove, Clear, Contains, CopyTo and name
 * lookup all take the lock. Enumeration hands out a copy of the list, so a caller can change the
 * collection while iterating without breaking the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureSource
{
    #region CaptureSourceCollection

    /// <summary>
    /// The capture sources of a provider. A source is found by name with the match the provider
    /// gives; an unknown name gives null.
    /// </summary>
    public class CaptureSourceCollection<TSource, TSettings, TPage, TResult> : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult>
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        /// <summary>
        /// The lock is static, so every collection with the same type arguments shares it, and work
        /// on one such collection waits for work on the others.
        /// </summary>
        private static readonly object m_listLock = new object();
        private readonly List<TSource> m_sources = new List<TSource>();
        private readonly Func<string, string, bool> m_nameMatch;

        public CaptureSourceCollection(Func<string, string, bool> nameMatch)
        {
            m_nameMatch = nameMatch;
        }

        /// <summary>
        /// Gives derived classes the list itself, which bypasses the lock.
        /// </summary>
        protected ICollection<TSource> InternalList
        {
            get { return m_sources; }
        }

        /// <summary>
        /// The match is called as (requested name, source name), and the first source that returns
        /// true wins. With no match the result is default(TSource), which is null when TSource is a
        /// reference or interface type.
        /// </summary>
        public TSource this[string name]
        {
            get
            {
                lock (m_listLock)
                {
                    foreach (TSource source in m_sources)
                    {
                        if (m_nameMatch(name, source.Name))
                            return source;
                    }
                    return default(TSource);
                }
            }
        }

        #region ICollection Members

        public void Add(TSource item)
        {
            lock (m_listLock)
                m_sources.Add(item);
        }

        public void Clear()
        {
            lock (m_listLock)
                m_sources.Clear();
        }

        /// <summary>
        /// Contains and Remove use the default equality of TSource, not the name match.
        /// </summary>
        public bool Contains(TSource item)
        {
            lock (m_listLock)
                return m_sources.Contains(item);
        }

        public void CopyTo(TSource[] array, int arrayIndex)
        {
            lock (m_listLock)
                m_sources.CopyTo(array, arrayIndex);
        }

        public bool Remove(TSource item)
        {
            lock (m_listLock)
                return m_sources.Remove(item);
        }

        public int Count
        {
            get { return m_sources.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The copy is taken under the lock, so the loop sees the sources as they were at that
        /// moment. Later Add, Remove or Clear calls neither show up in the loop nor invalidate it.
        /// </summary>
        public IEnumerator<TSource> GetEnumerator()
        {
            lock (m_listLock)
                return new List<TSource>(m_sources).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

    #endregion CaptureSourceCollection
}
