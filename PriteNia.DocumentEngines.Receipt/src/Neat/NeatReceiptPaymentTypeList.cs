/*
 * Wraps a list of strings behind the generic list interface, taking one lock around most
 * operations so calls from several threads do not overlap inside the inner list. Each call passes
 * straight through to a List<String>, so order, duplicates, nulls and index checks follow List<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptPaymentTypeList : INeatReceiptPaymentTypeList
    {
        #region Private members

        IList<String> m_innerList = new List<String>();
        /// <summary>
        /// This field is static, so every instance of the list shares one lock and calls on
        /// separate lists wait for each other.
        /// </summary>
        private static readonly object m_lockObj = new object();

        #endregion

        #region Interface methods

        /// <summary>
        /// Returns -1 when the item is absent.
        /// </summary>
        public int IndexOf(String item)
        {
            lock (m_lockObj)
                return m_innerList.IndexOf(item);
        }

        /// <summary>
        /// An index equal to Count appends. Any index outside 0..Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, String item)
        {
            lock (m_lockObj)
                m_innerList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            lock (m_lockObj)
                m_innerList.RemoveAt(index);
        }

        public String this[int index]
        {
            get
            {
                lock (m_lockObj)
                    return m_innerList[index];
            }
            set
            {
                lock (m_lockObj)
                    m_innerList[index] = value;
            }
        }

        public void Add(String item)
        {
            lock (m_lockObj)
                m_innerList.Add(item);
        }

        public void Clear()
        {
            lock (m_lockObj)
                m_innerList.Clear();
        }

        public bool Contains(String item)
        {
            lock (m_lockObj)
                return m_innerList.Contains(item);
        }

        public void CopyTo(String[] array, int arrayIndex)
        {
            lock (m_lockObj)
                m_innerList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return m_innerList.Count; }
        }

        public bool IsReadOnly
        {
            get { return m_innerList.IsReadOnly; }
        }

        /// <summary>
        /// Removes only the first matching entry and returns false if there is none.
        /// </summary>
        public bool Remove(String item)
        {
            lock (m_lockObj)
                return m_innerList.Remove(item);
        }

        /// <summary>
        /// The lock is released once the enumerator is returned, so the loop that uses it runs
        /// without the lock.
        /// </summary>
        public IEnumerator<String> GetEnumerator()
        {
            lock (m_lockObj)
                return m_innerList.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            lock (m_lockObj)
                return m_innerList.GetEnumerator();
        }

        #endregion
    }
}
