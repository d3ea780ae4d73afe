using System.Collections.Generic;
using System.Text.RegularExpressions;
using ElmeRen.SPI.Core.ML.NLP;

namespace ElmeRen.SPI.Core.ML.Utilities.Strings
{
    /// <summary>
    /// Counts how often each word of a text occurs.
    /// </summary>
    public static class TermFrequency
    {
        /// <summary>
        /// Term counts keyed by the upper-cased word.
        /// </summary>
        public class TermFrequencyData : Dictionary<string, int>
        {
        }

        /// <summary>
        /// Splits the text into runs of word characters, upper-cases them and counts every one
        /// that is not a stop word. The stop word handler may be null.
        /// </summary>
        public static TermFrequencyData GenerateFrequencyTable(string input, StopWordHandler stopWordHandler)
        {
            TermFrequencyData localData = new TermFrequencyData();
            if (input == null)
            {
                return localData;
            }

            foreach (Match match in Regex.Matches(input, @"\b\w+\b"))
            {
                string term = match.Value.ToUpper();
                if (stopWordHandler != null && stopWordHandler.IsStopWord(term))
                {
                    continue;
                }

                if (localData.ContainsKey(term))
                {
                    localData[term]++;
                }
                else
                {
                    localData.Add(term, 1);
                }
            }
            return localData;
        }
    }
}
