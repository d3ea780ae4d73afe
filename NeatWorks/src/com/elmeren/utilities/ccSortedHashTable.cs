using System;
using System.Collections.Specialized;

namespace com.elmeren.utilities
{
    /// <summary>
    /// A table of values by key that keeps the order they were added in: the sort columns of a
    /// grid, first column first. A value is read by its key or by its position.
    /// </summary>
    internal class ccSortedHashTable : ICloneable
    {
        private readonly OrderedDictionary odTable = new OrderedDictionary();

        public void Add(object oKey, object oValue)
        {
            odTable.Add(oKey, oValue);
        }

        public object Get(int iIndex)
        {
            return odTable[iIndex];
        }

        public object Get(object oKey)
        {
            return odTable[oKey];
        }

        public object GetKey(int iIndex)
        {
            int i = 0;
            foreach (object oKey in odTable.Keys)
            {
                if (i++ == iIndex)
                {
                    return oKey;
                }
            }
            throw new ArgumentOutOfRangeException("iIndex");
        }

        public bool ContainsKey(object oKey)
        {
            return odTable.Contains(oKey);
        }

        public void Remove(object oKey)
        {
            odTable.Remove(oKey);
        }

        public void Clear()
        {
            odTable.Clear();
        }

        public int Count
        {
            get { return odTable.Count; }
        }

        /// <summary>
        /// The value stored under the key; null when the key is not in the table.
        /// </summary>
        public object this[object oKey]
        {
            get { return odTable[oKey]; }
        }

        /// <summary>
        /// Puts the entries in the order of their keys (e.g. the columns by visible index).
        /// </summary>
        public void SortKeys()
        {
            System.Collections.ArrayList alKeys = new System.Collections.ArrayList(odTable.Keys);
            alKeys.Sort();
            System.Collections.ArrayList alValues = new System.Collections.ArrayList();
            foreach (object oKey in alKeys)
            {
                alValues.Add(odTable[oKey]);
            }
            odTable.Clear();
            for (int i = 0; i < alKeys.Count; i++)
            {
                odTable.Add(alKeys[i], alValues[i]);
            }
        }

        /// <summary>
        /// A new table with the same keys and values, in the same order.
        /// </summary>
        public object Clone()
        {
            ccSortedHashTable oClone = new ccSortedHashTable();
            for (int i = 0; i < odTable.Count; i++)
            {
                oClone.Add(GetKey(i), odTable[i]);
            }
            return oClone;
        }
    }
}
