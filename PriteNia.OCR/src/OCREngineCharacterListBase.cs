using System.Collections;
using System.Collections.Generic;

namespace PriteNia.OCR
{
    /// <summary>
    /// Base strongly typed list
    /// </summary>
    /// <typeparam name="TChar">
    /// Type of OCREngineCharacter
    /// </typeparam>
    public abstract class OCREngineCharacterListBase<TChar> : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        /// <summary>
        /// Every member that touches this list takes the lock, except Count and IsReadOnly, which
        /// read it without locking.
        /// </summary>
        private IList<TChar> m_innerList = new List<TChar>();

        #region IList<TChar> Members
        /// <summary>
        /// Gets the index of.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(TChar item)
        {
            // The starting value is always overwritten; IndexOf returns -1, not 0, when the item
            // is absent.
            int ret = 0;
            lock (m_lockObj)
            {
                ret = m_innerList.IndexOf(item);
            }
            return ret;
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, TChar item)
        {
            lock (m_lockObj)
            {
                // Insert and RemoveAt throw ArgumentOutOfRangeException from the inner list for an
                // index outside the valid range.
                m_innerList.Insert(index, item);
            }
        }

        /// <summary>
        /// Removes at.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            lock (m_lockObj)
            {
                m_innerList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Gets or sets the TChar.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public TChar this[int index]
        {
            get
            {
                TChar ret = default(TChar);
                lock (m_lockObj)
                {
                    ret = m_innerList[index];
                }
                return ret;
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

        #region ICollection<TChar> Members

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(TChar item)
        {
            lock (m_lockObj)
            {
                m_innerList.Add(item);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            lock (m_lockObj)
            {
                m_innerList.Clear();
            }
        }

        /// <summary>
        /// Determines whether the specified item contains.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if the specified item contains; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(TChar item)
        {
            bool ret = false;
            lock (m_lockObj)
            {
                ret = m_innerList.Contains(item);
            }
            return ret;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(TChar[] array, int arrayIndex)
        {
            lock (m_lockObj)
            {
                m_innerList.CopyTo(array, arrayIndex);
            }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            // Read without the lock, so the value can be stale by the time a caller uses it to
            // index the list.
            get { return m_innerList.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get { return m_innerList.IsReadOnly; }
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Remove(TChar item)
        {
            bool ret = false;
            lock (m_lockObj)
            {
                ret = m_innerList.Remove(item);
            }
            return ret;
        }

        #endregion

        #region IEnumerable<TChar> Members

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<TChar> GetEnumerator()
        {
            IEnumerator<TChar> ret = null;
            lock (m_lockObj)
            {
                // Only creating the enumerator is locked; iterating it happens after the lock is
                // released, so an Add or Remove from another thread during a foreach can make the
                // enumerator throw.
                ret = m_innerList.GetEnumerator();
            }
            return ret;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            IEnumerator ret = null;
            lock (m_lockObj)
            {
                ret = m_innerList.GetEnumerator();
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Static and therefore shared by every list of every TChar closed type, so operations on
        /// unrelated lists block one another.
        /// </summary>
        private static readonly object m_lockObj = new object();
    }
}
