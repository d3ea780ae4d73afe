/*
 * Counts how often each word occurs in a text. GenerateFrequencyTable tokenizes the input with
 * Tokenizer, uppercases each token and optionally drops stop words, then adds the token with a
 * count of 1 or increments its existing count. TermFrequencyData wraps a string-to-count
 * dictionary. When its threshold is anything but -1, ContainsKey, the indexer and Remove first map
 * a key to the first stored key whose DistanceMethods.StringAccuracy score reaches the threshold,
 * so near spellings share one count. Add never does this mapping, so callers test ContainsKey
 * before adding, as the generators do.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    internal static class TermFrequency
    {
        ///<summary>
        /// A dictionary wrapper that can look up its keys by fuzzy matching, so that the indexer,
        /// ContainsKey and Remove treat near-identical terms as the same key.
        ///</summary>
        public class TermFrequencyData
        {
            /// <summary>
            /// Passes -1, the value that turns fuzzy lookup off so keys must match exactly.
            /// </summary>
            public TermFrequencyData()
                : this(-1f)
            { }

            /// <summary>
            /// Keys are compared with the default case-sensitive ordinal comparer, which is why the
            /// generators uppercase tokens before storing them.
            /// </summary>
            private Dictionary<string, int> _dict = new Dictionary<string, int>();

            private float _threshold = 0.7f; // confidence of fuzzy match

            /// <param name="threshold">Required confidence level for fuzzy matching</param>
            public TermFrequencyData(float threshold)
            {
                // Any value other than exactly -1 enables fuzzy lookup in ContainsKey, the indexer
                // and Remove.
                _threshold = threshold;
            }

            /// <summary>
            /// Reading this overwrites the counts of the dictionary with -1,
            /// so the data has to be rebuilt afterwards
            /// </summary>
            public Dictionary<string, int> SortedData
            {
                // Copies the counts, sorts them high to low, and for each count takes the first
                // key still holding it. Example: {A:2, B:5, C:2} sorts to [5, 2, 2], which picks
                // B, then one of A or C, then the other.
                get
                {
                    int[] sortedVals = new int[_dict.Count];
                    _dict.Values.CopyTo(sortedVals, 0);
                    Array.Sort(sortedVals);
                    Array.Reverse(sortedVals);
                    int currtop;
                    Dictionary<string, int> sorted = new Dictionary<string, int>();
                    for (int i = 0; i < _dict.Keys.Count; i++)
                    {
                        currtop = sortedVals[i];
                        foreach (string key in _dict.Keys)
                        {
                            if (currtop == _dict[key])
                            {
                                sorted.Add(key, currtop);
                                // Setting the count to -1 stops this key from being picked again
                                // for a tied count; the break ends the foreach before the changed
                                // dictionary is enumerated further.
                                _dict[key] = -1;
                                break;
                            }
                        }
                    }
                    return sorted;
                }
            }

            /// <summary>
            /// Returns the live key view rather than a copy, so it reflects later adds and removes.
            /// </summary>
            public Dictionary<string, int>.KeyCollection Keys
            {
                get { return _dict.Keys; }
            }

            /// <summary>
            /// With fuzzy lookup on, a key counts as present when any stored key scores at or above
            /// the threshold against it; otherwise this is an exact lookup.
            /// </summary>
            public bool ContainsKey(string key)
            {
                if (_threshold != -1)
                {
                    return FindFuzzyKey(key) != string.Empty;
                }

                return _dict.ContainsKey(key);
            }

            /// <summary>
            /// Scans every stored key in dictionary order, comparing uppercased and trimmed forms,
            /// and returns the first key that reaches the threshold, or string.Empty when none
            /// does.
            /// </summary>
            public string FindFuzzyKey(string key)
            {
                foreach (string _akey in _dict.Keys)
                {
                    float score = Neat.DistanceMethods.StringAccuracy(_akey.ToUpper().Trim(), key.ToUpper().Trim());
                    if (score >= _threshold)
                        return _akey;
                }
                return string.Empty;
            }

            ///<summary>
            /// Indexers have to first see if they have a fuzzy override.
            ///</summary>
            public int this[string key]
            {
                // Reads through the fuzzy-matched stored key when there is one; otherwise it uses
                // the key as given, and a missing key throws KeyNotFoundException.
                get
                {
                    if (_threshold != -1)
                    {
                        string fuzzyKey = FindFuzzyKey(key);
                        if (fuzzyKey != string.Empty)
                            key = fuzzyKey;
                    }

                    return _dict[key];
                }
                // Writes to the matched stored key, so a near spelling updates the existing count;
                // with no match, the key is added as given.
                set
                {
                    if (_threshold != -1)
                    {
                        string fuzzyKey = FindFuzzyKey(key);
                        if (fuzzyKey != string.Empty)
                            key = fuzzyKey;
                    }

                    _dict[key] = value;
                }
            }

            /// <summary>
            /// Returns the dictionary
            /// </summary>
            public Dictionary<string, int> Data
            {
                // Returns the inner dictionary itself, so changes made through it skip fuzzy key
                // resolution.
                get { return _dict; }
            }

            /// <summary>
            /// Adds the key exactly as given with no fuzzy lookup; Dictionary.Add throws
            /// ArgumentException if that exact key already exists.
            /// </summary>
            public void Add(string key, int value)
            {
                _dict.Add(key, value);
            }

            /// <summary>
            /// Removes the fuzzy-matched stored key when there is one, otherwise the exact key;
            /// removing an absent key does nothing.
            /// </summary>
            public void Remove(string key)
            {
                if (_threshold != -1)
                {
                    string fuzzyKey = FindFuzzyKey(key);
                    if (fuzzyKey != string.Empty)
                        key = fuzzyKey;
                }

                _dict.Remove(key);
            }

            /// <summary>
            /// Compares y's key to x's, which orders pairs by descending integer key.
            /// </summary>
            class sortedComparer : IComparer<KeyValuePair<int, string>>
            {
                public int Compare(KeyValuePair<int, string> x, KeyValuePair<int, string> y)
                {

                    return y.Key.CompareTo(x.Key);
                }
            }
        }

        /// <summary>
        /// Builds an exact-match table, because the parameterless constructor turns fuzzy lookup
        /// off; a null input returns an empty table.
        /// </summary>
        public static TermFrequencyData GenerateFrequencyTable(string input)
        {
            TermFrequencyData localData = new TermFrequencyData();

            if (input == null)
            {
                return localData;
            }

            List<string> tokens;
            tokens = Tokenizer.Tokenize(input);
            string tname;
            foreach (string s in tokens)
            {
                // Uppercasing merges case variants. Example: "Sales sales Team" gives SALES=2 and
                // TEAM=1.
                tname = s.ToUpper();
                // ContainsKey is tested first because Add throws on an existing key.
                if (localData.ContainsKey(tname) == false)
                {
                    localData.Add(tname, 1);
                }
                else
                {
                    localData[tname]++;
                }
            }
            return localData;
        }

        /// <param name="input"></param>
        /// <param name="stopWordHandler"></param>
        /// <param name="useFuzzyKeys"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        public static TermFrequencyData GenerateFrequencyTable(string input, StopWordHandler stopWordHandler, bool useFuzzyKeys, float threshold)
        {
            // The threshold applies only when useFuzzyKeys is true; otherwise -1 keeps lookups
            // exact.
            TermFrequencyData localData = new TermFrequencyData(useFuzzyKeys ? threshold : -1);

            if (input == null)
            {
                return localData;
            }

            List<string> tokens;
            tokens = Tokenizer.Tokenize(input);
            string tname;
            foreach (string s in tokens)
            {
                tname = s.ToUpper();
                // The stop-word handler is given the uppercased token.
                if (stopWordHandler.IsStopWord(tname) == false)
                {
                    if (localData.ContainsKey(tname) == false)
                    {
                        localData.Add(tname, 1);
                    }
                    else
                    {
                        // With fuzzy keys on, both the read and the write of this increment
                        // resolve to the matched stored key, so a near spelling raises that term's
                        // count instead of creating a new key.
                        localData[tname]++;
                    }
                }
            }

            return localData;
        }

        public static TermFrequencyData GenerateFrequencyTable(string input, StopWordHandler stopWordHandler)
        {
            // Passes false, so the 0.0 threshold is never applied and matching stays exact.
            return GenerateFrequencyTable(input, stopWordHandler, false, (float)0.0);
        }
    }
}
