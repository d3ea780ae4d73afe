/*
 * Stores document pages in an ordinary List and runs each read or write of it under one lock.
 * Enumerators and the InternalList reference are handed out after the lock is released, so work
 * done through them is not covered by it.
 */
#region SDK Using Directives
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace PriteNia.DocumentConverter
{
    public class DocumentPageCollection<TPage> : IDocumentPageCollection<TPage>
        where TPage : IDocumentPage
    {
        /// <summary>
        /// Because it is static, all instances with the same TPage share this one lock, while each
        /// closed generic type gets its own.
        /// </summary>
        private static readonly object m_listLock = new object();
        private ICollection<TPage> m_documentPages;

        #region Ctor

        public DocumentPageCollection()
        {
            m_documentPages = new List<TPage>();
        }

        #endregion

        #region Internal Functions

        /// <summary>
        /// Expose the internal list for finer-tuned manipulations.
        /// </summary>
        internal ICollection<TPage> InternalList
        {
            get
            {
                // Only the read of the reference is locked. The caller receives the live list
                // itself, and changes made through it bypass the lock.
                ICollection<TPage> list = null;

                lock (m_listLock)
                    list = m_documentPages;

                return list;
            }
        }

        #endregion

        #region ICollection member
        public void Add(TPage item)
        {
            lock (m_listLock)
                m_documentPages.Add(item);
        }

        public void Clear()
        {
            lock (m_listLock)
                m_documentPages.Clear();
        }

        public bool Contains(TPage item)
        {
            bool retVal = false;

            lock (m_listLock)
                retVal = m_documentPages.Contains(item);

            return retVal;
        }

        public void CopyTo(TPage[] array, int arrayIndex)
        {
            lock (m_listLock)
                m_documentPages.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get 
            {
                int count = 0;

                lock (m_listLock)
                    count = m_documentPages.Count;

                return count;
            }
        }

        public bool IsReadOnly
        {
            // Read without the lock. The backing List always reports false here.
            get { return m_documentPages.IsReadOnly; }
        }

        /// <summary>
        /// Removes only the first equal item and returns false when none matches. Add allows
        /// duplicates, so others may remain.
        /// </summary>
        public bool Remove(TPage item)
        {
            bool retVal = false;

            lock (m_listLock)
                retVal = m_documentPages.Remove(item);

            return retVal;
        }

        /// <summary>
        /// The lock covers only creating the enumerator. If another thread adds or removes while it
        /// is walked, the List enumerator throws InvalidOperationException on the next MoveNext.
        /// </summary>
        public IEnumerator<TPage> GetEnumerator()
        {
            IEnumerator<TPage> enumerator = null;

            lock(m_listLock)
                enumerator = m_documentPages.GetEnumerator();

            return enumerator;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            System.Collections.IEnumerator enumerator = null;

            lock (m_listLock)
                enumerator = m_documentPages.GetEnumerator();

            return enumerator;
        }

        #endregion
    }
}
