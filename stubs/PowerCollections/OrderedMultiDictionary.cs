// Stand-in for Wintellect PowerCollections (not served on NuGet): only the members of
// OrderedMultiDictionary that ElmeRen.SPI.Core.ML's OCFS feature selection calls.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// A dictionary that maps each key to a collection of values and keeps its keys in ascending order.
    /// </summary>
    [Serializable]
    public class OrderedMultiDictionary<TKey, TValue>
    {
        private readonly SortedDictionary<TKey, List<TValue>> _items = new SortedDictionary<TKey, List<TValue>>();
        private readonly bool _allowDuplicateValues;

        /// <param name="allowDuplicateValues">Whether one key may hold the same value more than once.</param>
        public OrderedMultiDictionary(bool allowDuplicateValues)
        {
            _allowDuplicateValues = allowDuplicateValues;
        }

        /// <summary>Adds a value to the values of a key.</summary>
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!_items.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                _items.Add(key, values);
            }
            if (_allowDuplicateValues || !values.Contains(value))
                values.Add(value);
        }

        /// <summary>The keys in ascending order.</summary>
        public ICollection<TKey> Keys
        {
            get { return _items.Keys; }
        }

        /// <summary>The values of a key; empty for a key that is not present.</summary>
        public ICollection<TValue> this[TKey key]
        {
            get
            {
                List<TValue> values;
                return _items.TryGetValue(key, out values) ? values.AsReadOnly() : new List<TValue>().AsReadOnly();
            }
        }
    }
}
