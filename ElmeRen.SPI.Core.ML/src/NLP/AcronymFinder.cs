using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using ElmeRen.SPI.Core.ML.Utilities.Strings;

namespace ElmeRen.SPI.Core.ML.NLP {
    public sealed class AcronymFinder {
        /// <summary>
        /// A candidate expansion; misses, stopcount and size rank candidates, smaller being better
        /// in that order.
        /// </summary>
        public struct AcronymDefinition {
            public string acronym;
            public string definition;
            public int misses;
            public int stopcount;
            public int size;
            public int lcs;
            /// <summary>
            /// Marks which tokens of the window matched the acronym; null means no candidate was
            /// found.
            /// </summary>
            internal int[] v;
        }

        private enum char_type {
            StopWord = 's',
            HyphenatedLeft = 'H',
            HyphenatedRight = 'h',
            Word = 'w'
        }

        /// <summary>
        /// text holds the first letter of each token and type its classification, both indexed by
        /// token position.
        /// </summary>
        private struct textwindow {
            public string text;
            public string type;
        }
        
        /// <summary>
        /// Splits on any and all whitespace as well as any and all punctuation. Similar to regex's escape
        /// sequence \w, except this method retains the whitespace or symbols that are captured.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<string> tokenize_w_punc(string input) {
            List<string> list = new List<string>();

            // The capture group keeps the delimiters in the split output; whitespace-only pieces
            // are dropped afterwards, but punctuation stays as tokens.
            string[] tokens = Regex.Split(input, @"(\s|\W)");
            for (int i = 0; i < tokens.Length; ++i)
                if (tokens[i].Trim() != string.Empty)
                    list.Add(tokens[i]);
            return list;
        }

        /// <summary>
        /// Stop words are checked before the hyphen test, so a hyphen listed as a stop word is
        /// typed as a stop word.
        /// </summary>
        private static char_type type_char(string input, StopWordHandler stopWords) {
            if (stopWords.IsStopWord(input))
                return char_type.StopWord;
            if (input == "-")
                return char_type.HyphenatedLeft;
            else
                return char_type.Word;
        }

        /// <summary>
        /// Compares two vectors.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        private static AcronymDefinition compareVectors(AcronymDefinition v1, AcronymDefinition v2) {
            // An empty candidate always loses, so the default value passed in first is replaced by
            // any real result.
            if (v1.v == null)
                return v2;
            if (v2.v == null)
                return v1;

            if (v1.misses > v2.misses)
                return v2;
            if (v1.misses < v2.misses)
                return v1;

            if (v1.stopcount > v2.stopcount)
                return v2;
            if (v1.stopcount < v2.stopcount)
                return v1;

            if (v1.size > v2.size)
                return v2;
            if (v1.size < v2.size)
                return v1;

            // if all else fails, return the first spot

            return v1;
        }

        private static AcronymDefinition vector_values(int[] v, string types) {
            AcronymDefinition ad = new AcronymDefinition();

            int i = 0;
            // Finds the first and last nonzero entries; size is their index difference, so a
            // single match gives 0.
            for(; i < v.Length && v[i] == 0; i++) { }
            int start_index = i;
            i = v.Length - 1;
            // Stops at index 0, so an all-zero vector gives a start after the end and a negative
            // size.
            for(; i > 0 && v[i] == 0; i--){}
            int final_index = i;

            ad.size = final_index - start_index;
            
            for (i = start_index; i <= final_index; i++) {
                // Within the span, matched stop words count toward stopcount, and unmatched tokens
                // that are neither stop words nor right-hand hyphens count as misses.
                if (v[i] > 0 && types[i] == (char)char_type.StopWord)
                    ad.stopcount = ad.stopcount + 1;
                else if (v[i] == 0 && types[i] != 's' && types[i] != 'h')
                    ad.misses = ad.misses + 1;
            }

            return ad;
        }
        /// <summary>
        /// Attempts to find and AcronymDefinition within the inputText for the provided acronym. This method can optionally ignore 
        /// capitalization and use a stopword handler to further assist in improved parsing.
        /// </summary>
        /// <param name="acronym">The acronym to search for.</param>
        /// <param name="inputText">The text to search within.</param>
        /// <param name="ignoreCase">Whether or not to ignore case</param>
        /// <param name="stopWords">A stopword handler</param>
        /// <param name="confidenceThreshold">Higher threshold would increase amount of processing power to find valid acronym, not reccomended to elevate above 0.5</param>
        /// <returns></returns>
        public static AcronymDefinition FindAcronymDefinition(string acronym, string inputText, bool ignoreCase, StopWordHandler stopWords, float confidenceThreshold) {
            string input_acronym = ignoreCase ? acronym.ToUpper() : acronym;
            string input_text = ignoreCase ? inputText.ToUpper() : inputText;

            // 1. split text by delimiters
            List<string> words = tokenize_w_punc(input_text);
            List<textwindow> windows = new List<textwindow>();

            //2. Identify like letters to first letter in acronym
            for (int i = 0; i < words.Count; i++) {
                // Fails on an empty acronym; tokens are never empty because blank pieces are
                // filtered out.
                if (words[i][0] == input_acronym[0]) {
                    // The arrays span the whole text so window positions equal token indices;
                    // slots outside the window stay as the null character.
                    char[] text_chars = new char[words.Count];
                    char[] type_chars = new char[words.Count];

                    // The window reaches twice the acronym length on each side; for a 3-letter
                    // acronym that is 6 tokens either way.
                    int start_pos = System.Math.Max(i - input_acronym.Length * 2, 0); // Even as low as printf("MAU Meserschmitt Aviochemie was Huge") can match if we're not careful
                    int last_pos = System.Math.Min(i + input_acronym.Length * 2, words.Count - 1);
                    for (int j = start_pos; j <= last_pos; j++) {
                        char_type ct = type_char(words[j], stopWords);
                        if (ct == char_type.HyphenatedLeft) {
                            // A hyphen marks the word before it as left-hand hyphenated and itself
                            // as right-hand hyphenated, so it adds no letter to match.
                            if (j > 0) type_chars[j-1] = (char)ct; //mark the preceding word as left-hand hyphenated too
                            type_chars[j] = (char)char_type.HyphenatedRight; // but we're mostly interested in left-hand hyphenation
                        }else{
                            type_chars[j] = (char)ct;
                            text_chars[j] = words[j][0];
                        }
                    }

                    windows.Add(new textwindow() { text = new string(text_chars), type = new string(type_chars) });
                }
            }
            AcronymDefinition current = new AcronymDefinition();

            foreach (textwindow tw in windows) {
                string pluck = tw.text;

                // 3. esimate longest common subsequence between the acronym and the potential definition
                //    here, using dynamic programming to find the longest common subsequence between our acronym and all the text to the left of it
                List<int[]> result = new List<int[]>();
                Stack<KeyValuePair<int, int>> stack = new Stack<KeyValuePair<int, int>>();

                LCS.lcs_direction[][] C; // for caching results
                int[][] m; // for counting results
                int lcs_length = LCS.compute_lcs(input_acronym, pluck, out C, out m);

                // The 0.2 bonus lets partial matches pass; a 4-letter acronym with 2 letters in
                // common scores 0.7.
                float conf = (float)lcs_length / (float)input_acronym.Length + 0.2f;
                if (conf >= confidenceThreshold) {
                    // Now we do parsing to get the length of stop characters and to locate the non-common "misses"
                    LCS.parse_lcs_matrix(C, m, 0, 0, input_acronym.Length, pluck.Length, lcs_length, ref stack, ref result);

                    foreach (int[] r in result) {
                        //5. identify, for each positive result, the acronom definition, length without stop characters and miscount (not between stop characters, start, or end)
                        AcronymDefinition ad = vector_values(r, tw.type);
                        ad.lcs = lcs_length;
                        ad.v = r;
                        // Keeps the caller's casing even when matching ignored case.
                        ad.acronym = acronym; // this shuold be proper case, not ignore case
                        current = compareVectors(current, ad);
                    }
                }
            }

            // build resulting string
            if (current.v != null) {
                StringBuilder sb = new StringBuilder();
                // Indices of v map straight to tokens of the upper-cased text, so with ignoreCase
                // the definition comes back in upper case.
                for (int i = 0; i < current.v.Length; i++)
                    if (current.v[i] != 0)
                        sb.Append(words[i] + " ");
                current.definition = sb.ToString().Trim();
            } else
                current.definition = string.Empty;

            return current;
        }
    }
}
