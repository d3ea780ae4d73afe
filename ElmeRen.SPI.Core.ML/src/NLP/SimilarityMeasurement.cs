using System;
using System.Collections.Generic;
using ElmeRen.SPI.Core.ML.Utilities.Strings;

namespace ElmeRen.SPI.Core.ML.NLP
{
    /// <summary>
    /// A static class that provides two functions to calculate
    /// the similarity between two strings.
    /// </summary>
    public static class SimilarityMeasurement
    {
        /// <summary>
        /// Calculates the similarity of two "sets".
        /// </summary>
        /// <param name="setA">The first set to compare.</param>
        /// <param name="setB">The second set to compare.</param>
        /// <returns>The similarity between the two sets.</returns>
        public static float JaccardCoefficient(List<string> setA, List<string> setB)
        {
            int commonElementCount = 0;
            for (int i = 0; i < setA.Count; i++)
            {
                for (int x = 0; x < setB.Count; x++)
                {
                    if (setA[i].Equals(setB[x]))
                    {
                        commonElementCount++;
                    }
                }
            }
            // Duplicates are counted for every matching pair, so repeated elements can push the
            // count past the set sizes. Two empty lists give 0 / 0, which is NaN.
            int denominator = setA.Count + setB.Count - commonElementCount;
            return (float)commonElementCount / (float)denominator;
        }

        public static float JaccardCoefficient(string a, string b)
        {
            // Compares the strings by their bigram lists, so word order matters only through
            // adjacent character pairs.
            List<string> bigrams1 = NGrams.GetBigrams(a);
            List<string> bigrams2 = NGrams.GetBigrams(b);
            return JaccardCoefficient(bigrams1, bigrams2);
        }

        /// <summary>
        /// Calculates the similarity of two "sets".
        /// </summary>
        /// <param name="setA">The first set to compare.</param>
        /// <param name="setB">The second set to compare.</param>
        /// <returns>The similarity between the two sets.</returns>
        public static float DiceCoefficient(List<string> setA, List<string> setB)
        {
            // Two empty lists give 0 / 0 and return NaN.
            int denominator = setA.Count + setB.Count;
            int common = 0;
            for (int i = 0; i < setA.Count; i++)
            {
                for (int x = 0; x < setB.Count; x++)
                {
                    if (setA[i].Equals(setB[x]))
                    {
                        common++;
                    }
                }
            }
            // Each matching pair counts, e.g. ["ab","bc"] vs ["ab","cd"] gives 2 * 1 / 4 = 0.5.
            return (float)(2 * common) / (float)denominator;
        }

        public static float DiceCoefficient(string a, string b)
        {
            List<string> bigrams1 = NGrams.GetBigrams(a);
            List<string> bigrams2 = NGrams.GetBigrams(b);
            return DiceCoefficient(bigrams1, bigrams2);
        }
    }
}
