using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// Application that is used to identify the long form of 
	/// the associated acronym.
	/// </summary>
	internal sealed class AcronymFinder
	{
		//the definition itself plus:
		//  data for store a score for the definition
		//  the definition
		//  the string vector
		//  the string definition itself without garbage characters
		public struct AcronymDefinition
		{
			/// <summary>
			/// The acronym that was specified and detected.
			/// </summary>
			public string acronym;
			/// <summary>
			/// The definition of the acronym, if found.
			/// </summary>
			public string definition;
			/// <summary>
			/// The number of missing characters.
			/// </summary>
			public int misses;
			/// <summary>
			/// The number of occurrences in the the definition.
			/// </summary>
			public int stopcount;
			/// <summary>
			/// The total number of different words in the defintion.
			/// </summary>
			public int size;
			/// <summary>
			/// Longest common substring count.
			/// </summary>
			public int lcs;
			/// <summary>
			/// Alignment vector for the chosen answer; null marks that no definition has been
			/// found, which compareVectors and the final assembly rely on.
			/// </summary>
			internal int[] v;
		}

		private struct textwindow
		{
			public string text;
			public string type;
		}

		private enum char_type
		{
			StopWord = 's',
			HyphenatedLeft = 'H',
			HyphenatedRight = 'h',
			Word = 'w'
		}
		
		/// <summary>
		/// Splits a phrase given into discrete words, including
		/// stops words, punctuation, and special characters.
		/// </summary>
		/// <param name="input">The string input phrase.</param>
		/// <returns>Discrete words and terms including seperate punctuation.</returns>
		public static List<string> tokenize_w_punc(string input)
		{
			List<string> result = new List<string>();
			string[] rawList =
				Regex.Split(input, @"(\s|\W)");
			for (int i = 0; i < rawList.Length; i++)
			{
				if (rawList[i].Trim() != string.Empty)
				{
					result.Add(rawList[i]);
				}
			}
			return result;
		}

		private static char_type type_char(string input, StopWordHandler stopWords)
		{
			if (stopWords.IsStopWord(input))
			{
				return char_type.StopWord;
			}
			else if (input == @"-")
			{
				return char_type.HyphenatedLeft;
			}
			return char_type.Word;
		}

		/// <summary>
		/// Picks the better candidate by fewest misses, then fewest stop words, then smallest span;
		/// on a full tie the earlier candidate v1 is kept.
		/// </summary>
		private static AcronymDefinition compareVectors(AcronymDefinition v1, AcronymDefinition v2)
		{
			//check for nulls
			if (v1.v == null)
				return v2;
			if (v2.v == null)
				return v1;

			//compare number of missing letters
			if (v1.misses > v2.misses)
			{
				return v2;
			}
			else if (v1.misses < v2.misses)
			{
				return v1;
			}
			//compare the number of stop words used
			if (v1.stopcount > v2.stopcount)
			{
				return v2;
			}
			else if (v1.stopcount < v2.stopcount)
			{
				return v1;
			}
			//finaly compare the total number of different words in 
			//the definition
			if (v1.size > v2.size)
			{
				return v2;
			}
			else if (v1.size < v2.size)
			{
				return v1;
			}

			return v1;
		}

		private static AcronymDefinition vector_values(int[] v, string types)
		{
			AcronymDefinition result = new AcronymDefinition();
			//compute the actual "definition" part
			int i = 0;
			// Skips leading unaligned positions to find the first word used by the alignment.
			for (; i < v.Length && v[i] == (int)LCS.lcs_direction.none; i++) ;
			int firstLCSv = i;
			// The backward scan stops at index 1, so an alignment with only index 0 set ends up
			// with lastLCSv 0.
			for (i = v.Length - 1; (i > 0) && (v[i] == (int)LCS.lcs_direction.none); i--) ;
			int lastLCSv = i;
			// Span between first and last aligned word, e.g. aligned at 3 and 6 gives size 3.
			result.size = lastLCSv - firstLCSv;
			//annoying garbage counting-calculations
			for (i = firstLCSv; i <= lastLCSv; i++)
				if (v[i] > 0 && types[i] == (char)char_type.StopWord)
					result.stopcount++;
				else if (v[i] == 0 && (types[i] != (char)char_type.StopWord && types[i] != (char)char_type.HyphenatedRight))
					result.misses++;

			return result;
		}
		
		/// <summary>
		/// Searches a text input string and attempts to retrieve the definition f
		/// the supplied acronym.
		/// </summary>
		/// <param name="acronym">The acronym to be searched.</param>
		/// <param name="inputText">The input text.</param>
		/// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
		/// <param name="stopWords">The stop words handler.</param>
		/// <param name="confidenceThreshold">The confidence threshold.</param>
		/// <returns>The structure containing the acronym definition.</returns>
		public static AcronymDefinition FindAcronymDefinition(
			string acronym, 
			string inputText, 
			bool ignoreCase, 
			StopWordHandler stopWords, 
			float confidenceThreshold)
		{
			// Both strings are uppercased together so first-letter and alignment comparisons
			// ignore case.
			string tmpAcronym = ignoreCase ? acronym.ToUpper() : acronym;
			string tmpInput = ignoreCase ? inputText.ToUpper() : inputText;

			List<String> words = tokenize_w_punc(tmpInput);
			//create list of text windows
			List<textwindow> tw = new List<textwindow>();
			for (int wordIndex = 0; wordIndex < words.Count; wordIndex++)
			{
				//if match first letter of acronym, create text window
				if (words[wordIndex][0] == tmpAcronym[0])
				{
					// The arrays span the whole word list so window positions match indexes into
					// words; slots outside the window stay as '\0'.
					char[] types = new char[words.Count];
					char[] dataString = new char[words.Count];

					//build this text window
					int windowstartindex = Math.Max(wordIndex - tmpAcronym.Length * 2, 0);
					int windowendindex = Math.Min(wordIndex + tmpAcronym.Length * 2, words.Count - 1);

					for (int twi = windowstartindex; twi <= windowendindex; twi++)
					{
						char_type ct = type_char(words[twi], stopWords);
						// Special Hyphenation Code

						if (ct == char_type.HyphenatedLeft) // three for one
						{
							// The hyphen marks the previous token as hyphenated and itself as 'h',
							// so misses skip it; its letter stays '\0'.
							if (twi > 0) // any words in the answer
							{
								//set last char_type 
								dataString[twi - 1] = (char) ct;
							}
							//set 'h' for left hyphen
							dataString[twi] = 'h';
							continue;
						}
						//set data values
						dataString[twi] = (char)ct;
						types[twi] = words[twi][0];
					}
					textwindow newTextWindow = new textwindow();
					newTextWindow.text = new string(types);
					newTextWindow.type = new string(dataString);
					tw.Add(newTextWindow);
				}
			}

			AcronymDefinition bestResult = new AcronymDefinition();
			//now, do a dynamic align for every window we made
			//best answer window text wise gets picked as answer
			foreach (textwindow t in tw)
			{
				string T = t.text; //the text window in this iteration
				List<int[]> optimal_alignments = new List<int[]>();
				Stack<KeyValuePair<int, int>> unprocessed_indexes
					= new Stack<KeyValuePair<int, int>>();
				int lcsCount;
				int[][] barr;
				LCS.lcs_direction[][] dirs;

				lcsCount = LCS
					.compute_lcs(tmpAcronym, T, out dirs, out barr);
				//calculate confidence
				float confidence = ((float)lcsCount / (float)tmpAcronym.Length) + 0.2f;
				if (confidence < confidenceThreshold)
					continue;

				LCS.parse_lcs_matrix(
					dirs,
					barr,
					0,
					0,
					tmpAcronym.Length,
					T.Length,
					lcsCount,
					ref unprocessed_indexes,
					ref optimal_alignments);

				//now look through all the optimal alignments for a good one
				foreach (int[] v in optimal_alignments)
				{
					// Each optimal alignment is scored separately and the best across all windows
					// is kept.
					AcronymDefinition result = vector_values(v, t.type);
					result.lcs = lcsCount;
					result.v = v;
					result.acronym = acronym;
					bestResult = compareVectors(bestResult, result);
				}
			}

			//create the complete string
			if (bestResult.v != null)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < bestResult.v.Length; i++)
				{
					if (bestResult.v[i] != (int) LCS.lcs_direction.none)
					{
						// Alignment positions index the full word list, so words can be read back
						// directly; the original-case text is not used.
						sb.Append(words[i] + " ");
					}
				}
				bestResult.definition = sb.ToString().Trim();
			}
			else
			{
				// An empty definition signals that no window passed the confidence threshold.
				bestResult.definition = string.Empty;
			}

			return bestResult;
		}
	}
}
