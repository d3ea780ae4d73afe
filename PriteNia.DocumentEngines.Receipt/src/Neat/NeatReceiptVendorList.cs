/*
 * Wraps a List<string> of vendor strings behind the list interface and takes a lock around each
 * operation except Count and IsReadOnly. Enumeration hands out a copy made under the lock rather
 * than the live list. Sort orders the inner list in place with a caller-supplied comparer.
 */
namespace PriteNia.DocumentEngines.Receipt.Neat
{
    using System.Collections.Generic;

    public class NeatReceiptVendorList : INeatReceiptVendorList
    {
        /// <summary>
        /// Private, so every change reaches it through a member; entries keep insertion order until
        /// Sort is called.
        /// </summary>
        private List<string> m_innerList = new List<string>();
        /// <summary>
        /// Static, so all instances share one lock: an operation on one vendor list waits for any
        /// operation in progress on any other.
        /// </summary>
        private static readonly object m_lockObj = new object();

        #region IList<string> Members

        /// <summary>
        /// Returns -1 when the item is absent; strings compare by value, so a null item matches a
        /// stored null.
        /// </summary>
        public int IndexOf(string item)
        {
            lock (m_lockObj)
            {
                return m_innerList.IndexOf(item);
            }
        }

        public void Insert(int index, string item)
        {
            lock (m_lockObj)
            {
                m_innerList.Insert(index, item);
            }
        }

        public void RemoveAt(int index)
        {
            lock (m_lockObj)
            {
                m_innerList.RemoveAt(index);
            }
        }

        public string this[int index]
        {
            get
            {
                lock (m_lockObj)
                {
                    return m_innerList[index];
                }
            }
            set
            {
                lock (m_lockObj)
                {
                    m_innerList[index] = value;
                }
            }
        }

        #endregion

        #region ICollection<string> Members

        public void Add(string item)
        {
            lock (m_lockObj)
            {
                m_innerList.Add(item);
            }
        }

        public void Clear()
        {
            lock (m_lockObj)
            {
                m_innerList.Clear();
            }
        }

        public bool Contains(string item)
        {
            lock (m_lockObj)
            {
                return m_innerList.Contains(item);
            }
        }

        public void CopyTo(string[] array, int arrayIndex)
        {
            lock (m_lockObj)
            {
                m_innerList.CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get { return m_innerList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes only the first matching entry and returns false when none matches.
        /// </summary>
        public bool Remove(string item)
        {
            lock (m_lockObj)
            {
                return m_innerList.Remove(item);
            }
        }

        #endregion

        #region IEnumerable<string> Members

        /// <summary>
        /// The lock covers taking a copy of the list; iterating runs over that copy, so a
        /// concurrent Add or Remove does not affect the enumerator.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            lock (m_lockObj)
            {
                return new List<string>(m_innerList).GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Takes the same snapshot as the generic enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (m_lockObj)
            {
                return new List<string>(m_innerList).GetEnumerator();
            }
        }

        #endregion

        /// <summary>
        /// A null comparer makes List.Sort use the default string comparer; the sort is not stable,
        /// so equal entries may change order.
        /// </summary>
        public void Sort(IComparer<string> comparer)
        {
            lock (m_lockObj)
            {
                m_innerList.Sort(comparer);
            }
        }
    }
}
