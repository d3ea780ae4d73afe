using System;
using System.Collections.Generic;

namespace PriteNia.DocumentEngines.Receipt {
    /// <summary>
    /// String distance helpers used to compare OCR'd text.
    /// </summary>
    internal static class DistanceMethods {
        /// <summary>
        /// Returns an int value of the amount of changes required before it reaches a string match.
        /// </summary>
        /// <param name="string1">Enumerable sequence of type T.</param>
        /// <param name="string2">Enumerable sequence of type T.</param>
        /// <returns>An int value of the number of changes required to match the strings.</returns>
        public static int EditDistance<T>(IEnumerable<T> string1, IEnumerable<T> string2) where T : IEquatable<T> {
            if (string1 == null) {
                throw new ArgumentNullException("x");
            }

            if (string2 == null) {
                throw new ArgumentNullException("y");
            }

            // The input is copied to a list only when it does not already support indexing,
            // because the loop reads elements by position.
            IList<T> left = (string1 as IList<T>) ?? new List<T>(string1);
            IList<T> right = (string2 as IList<T>) ?? new List<T>(string2);

            int count1 = left.Count;
            int count2 = right.Count;
            if (count1 == 0) {
                return count2;
            }

            if (count2 == 0) {
                return count1;
            }

            // Only two rows of the matrix are kept, swapped after each row, so memory grows with
            // the length of the second sequence rather than the product of both lengths.
            int row = 0;
            int nextRow = 1;
            int[][] distanceMatrix = new[] {
                new int[count2 + 1],
                new int[count2 + 1],
            };

            for (int j = 0; j <= count2; j++) {
                distanceMatrix[row][j] = j;
            }

            for (int i = 1; i <= count1; i++) {
                distanceMatrix[nextRow][0] = i;
                for (int j = 1; j <= count2; j++) {
                    int deleteCount = distanceMatrix[row][j] + 1;
                    int insertCount = distanceMatrix[nextRow][j - 1] + 1;
                    // A matching element costs nothing; a substitution costs one.
                    int changeCount = distanceMatrix[row][j - 1] + (left[i - 1].Equals(right[j - 1]) ? 0 : 1);
                    distanceMatrix[nextRow][j] = Math.Min(deleteCount, Math.Min(insertCount, changeCount));
                }

                if (row == 0) {
                    row = 1;
                    nextRow = 0;
                } else {
                    row = 0;
                    nextRow = 1;
                }
            }

            // After the last swap, "row" points at the row that was just filled, so this holds the
            // full distance.
            return distanceMatrix[row][count2];
        }

        /// <summary>
        /// Returns a string percentage value for accuracy comparison.
        /// </summary>
        /// <param name="stringA">First string value for comparison.</param>
        /// <param name="stringB">Second string value for comparison.</param>
        /// <returns>A float value for accuracy.</returns>
        public static float StringAccuracy(string stringA, string stringB) {
            int smallerHeightStr = stringB.Length;
            int biggerHeightStr = stringA.Length;

            // The distance is divided by the longer length, so identical strings score 1. For
            // example, "kitten" and "sitting" have a distance of 3, and 1 - 3/7 rounds to 0.57.
            int biggestHeightDiff = EditDistance(stringA, stringB);
            // This raises the denominator to the length of stringA whenever that is the longer
            // string.
            if (biggerHeightStr >= smallerHeightStr) {
                smallerHeightStr = smallerHeightStr + (biggerHeightStr - smallerHeightStr);
            }

            return (float)Math.Round((1.0f - (float)(biggestHeightDiff) / smallerHeightStr), 2);
        }
    }
}
