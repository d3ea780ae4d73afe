using System;
using System.Collections.Generic;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// Methods used to compare string distances
	/// </summary>
	internal static class DistanceMethods
	{
		#region Edit Distance (Levenshtein)

		/// <summary>
		/// Calculates the difference between two strings by inserting, deleting, or 
		/// modifying characters.
		/// </summary>
		/// <typeparam name="T">Any type that implements IEquatable</typeparam>
		/// <param name="string1">The source.</param>
		/// <param name="string2">The target.</param>
		/// <returns>int representing the number of changes to go from Source to Target</returns>
		public static int EditDistance<T>(IEnumerable<T> string1, IEnumerable<T> string2) where T : IEquatable<T>
		{
			//Param checks
			if (string1 == null)
				throw new ArgumentNullException("x");

			if (string2 == null)
				throw new ArgumentNullException("y");


			//Convert to ilist<t>
			IList<T> source = string1 as IList<T> ?? new List<T>(string1);
			// Reuses the input when it already supports indexing; otherwise copies it once, since
			// the loop needs random access.
			IList<T> target = string2 as IList<T> ?? new List<T>(string2);

			//Get the count of both strings
			int count1 = source.Count;
			int count2 = target.Count;

			//Check for empty strings
			if (count1 == 0)
			{
				// Against an empty string the distance is the other string's length, e.g. "" to
				// "abc" is 3.
				return count2;
			}
			if (count2 == 0)
			{
				return count1;
			}

			int num = 0;
			int cur = 1;

			// Only two rows are kept, previous and current, so memory grows with the second
			// string's length alone.
			int[][] matrix = { new int[count2 + 1], new int[count2 + 1] }; //Create two arrays

			//Fill the first array with the index of each character in the second string
			for (int column = 0; column <= count2; column++)
				matrix[num][column] = column;

			//For each character in the first string
			for (int row = 1; row <= count1; row++)
			{
				//Set the first value of the current array to the index in the first string
				matrix[cur][0] = row;

				//For each character in the second string
				for (int column = 1; column <= count2; column++)
				{
					//Caluclate the cost for inserting, deleting, or modifying
					int insertion = matrix[num][column] + 1;
					int deletion = matrix[cur][column - 1] + 1;
					// Substitution costs nothing when the elements are equal per IEquatable.
					int modifying = matrix[num][column - 1] + (source[row - 1].Equals(target[column - 1]) ? 0 : 1);

					//Choose the least cost
					matrix[cur][column] = Math.Min(insertion, Math.Min(deletion, modifying));
				}

				//Swap the order of arrays
				if (num == 0)
				{
					num = 1;
					cur = 0;
				}
				else
				{
					// After the swap, num points to the row just filled, which is why the result
					// is read from matrix[num].
					num = 0;
					cur = 1;
				}
			}

			//Return the least number of changes possible to make them the same
			return matrix[num][count2];
		}

		/// <summary>
		/// Strings the accuracy.
		/// </summary>
		/// <param name="stringA">The string A.</param>
		/// <param name="stringB">The string B.</param>
		/// <returns>Percetnage of matches normlized bertee 1 and 0</returns>
		public static float StringAccuracy(string stringA, string stringB)
		{
			int maxDist = stringB.Length;
			int minLength = stringA.Length;
			int dist = EditDistance<char>(stringA, stringB);
			if (minLength >= maxDist)
				maxDist += (minLength - maxDist);
			// Two empty strings give 0 over 0 here, so the result is not a number.
			return (float)Math.Round(1.0f - ((float)dist / (float)maxDist),2);
		}

		#endregion
	}

}
