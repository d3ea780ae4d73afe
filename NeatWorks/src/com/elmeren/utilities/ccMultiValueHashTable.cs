using System;
using System.Collections;
using System.Runtime.Serialization;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Summary description for ccMultiValueHashTable.
    /// </summary>
    [Serializable()]
    internal class ccMultiValueHashTable : Hashtable
    {
        readonly ArrayList sortedKeys = new ArrayList();

        public ccMultiValueHashTable()
        {
        }

        protected ccMultiValueHashTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// When you are using multivalued hashtables, typical add method is not working which
        /// replaces duplicate keys. In this class add method solves this problem by
        /// storing the values in an array list by key.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public override void Add(object key, object value)
        {
            ArrayList aList;
            if (!ContainsKey(key))
            {
                aList = new ArrayList();
                aList.Add(value);
                sortedKeys.Add(key);
                base.Add(key, aList);
                return;
            }

            var oAl = (ArrayList)this[key];
            oAl.Add(value);
        }

        /// <summary>
        /// Adds distinct value
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void AddDistinct(object key, object value)
        {
            ArrayList aList;
            if (!ContainsKey(key))
            {
                aList = new ArrayList();
                aList.Add(value);
                sortedKeys.Add(key);
                base.Add(key, aList);
                return;
            }

            var oAl = (ArrayList)this[key];
            if (!oAl.Contains(value))
            {
                oAl.Add(value);
            }
        }

        /// <summary>
        /// Removes the given value from arraylist.
        /// If it finds no more values, key is deleted.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="ovalue">value</param>
        public void Remove(object key, object ovalue)
        {
            if (key == null || !ContainsKey(key))
            {
                return;
            }

            var arrList = (ArrayList)this[key];
            int i = arrList.IndexOf(ovalue);
            if (i < 0)
            {
                return;
            }

            arrList.RemoveAt(i);
            if ((arrList.Count == 0))
            {
                Remove(key);
                sortedKeys.Remove(key);
            }
        }


        /// <summary>
        /// Remove the value from the given index
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="index">index</param>
        public void Remove(object key, int index)
        {
            if (!ContainsKey(key))
            {
                return;
            }

            var arrList = (ArrayList)this[key];
            if (index < 0 || (index + 1) > arrList.Count)
            {
                return;
            }

            arrList.RemoveAt(index);
            if ((arrList.Count == 0))
            {
                Remove(key);
                sortedKeys.Remove(key);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            sortedKeys.Clear();
        }

        /// <summary>
        /// Gets the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public object Get(object key, int index)
        {
            if (!ContainsKey(key))
            {
                return null;
            }

            var arrList = (ArrayList)this[key];
            return arrList[index];
        }

        /// <summary>
        /// Gets the stored value for key that equals the given value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public object Get(object key, object value)
        {
            if (!ContainsKey(key))
            {
                return null;
            }

            var arrList = (ArrayList)this[key];
            object item;
            int cnt = arrList.Count;
            for (int i = 0; (i < cnt); i++)
            {
                item = arrList[i];
                if (item.Equals(value))
                {
                    return item;
                }
            }
            return null;
        }

        public override object Clone()
        {
            var mhashtable = new ccMultiValueHashTable();
            IDictionaryEnumerator oDict = GetEnumerator();
            while (oDict.MoveNext())
            {
                var values = oDict.Value as ArrayList;
                int iCount = values.Count;
                for (int i = 0; i < iCount; i++)
                {
                    if (values[i] is ICloneable)
                    {
                        mhashtable.Add(oDict.Key, (values[i] as ICloneable).Clone());
                    }
                    else
                    {
                        mhashtable.Add(oDict.Key, values[i]);
                    }
                }
            }
            return mhashtable;
        }
    }
}
