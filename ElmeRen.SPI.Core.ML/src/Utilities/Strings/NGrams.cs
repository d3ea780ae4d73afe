using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.Utilities.Strings
{
    /// <summary>
    /// Splits strings into n-grams.
    /// </summary>
    public static class NGrams
    {
        /// <summary>
        /// The pairs of adjacent characters of the input, e.g. "night" gives ni, ig, gh, ht.
        /// </summary>
        public static List<string> GetBigrams(string input)
        {
            List<string> bigrams = new List<string>();
            for (int i = 0; i + 1 < input.Length; i++)
            {
                bigrams.Add(input.Substring(i, 2));
            }
            return bigrams;
        }
    }
}
