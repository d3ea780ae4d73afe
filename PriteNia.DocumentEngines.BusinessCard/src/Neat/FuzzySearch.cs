using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Fuzzy matching of a pattern against the words of recognised text, scored by edit distance.
    /// </summary>
    internal static class FuzzySearch
    {
        ///<summary>A structure that define the score of a match result and its indices.</summary>
        public struct matchResult
        {
            public float score; // score of the match
            public int startIdx; // associated start index
            public int stopIdx; // associated stop index

            /// <summary>
            /// The constructor takes the indices before the score, the reverse of the field order.
            /// </summary>
            public matchResult(int startIdx, int stopIdx, float score)
            {
                this.score = score;
                this.startIdx = startIdx;
                this.stopIdx = stopIdx;
            }
        }


        ///<summary>A structure that define the score of a pattern candidate.</summary>
        public struct candidate
        {
            public string term; // term of the candidate
            public float score; // score of the candidate

            public candidate(string term, float score)
            {
                this.term = term;
                this.score = score;
            }
        }


        /// <summary>
        /// Drops every character that is not an ASCII letter or digit, so "J.-Smith 2" becomes
        /// "JSmith2".
        /// </summary>
        public static string CleanForSimilarity(string input)
        {
            return Regex.Replace(input, @"[^a-zA-Z0-9]+", "",
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// String distance based score of two strings
        /// </summary>
        /// <param name="stringA"></param>
        /// <param name="stringB"></param>
        /// <returns></returns>
        private static float StringAccuracy(string stringA, string stringB)
        {
            // Blank input scores zero, so a whitespace word never counts as a match.
            if (stringA.Trim() == string.Empty || stringB.Trim() == string.Empty)
            {
                return 0;
            }
            int distance = Neat.DistanceMethods.EditDistance(stringA.ToUpper(),
                                                             stringB.ToUpper());
            // maxLength ends up as the longer of the two lengths, so the score stays within 0 to
            // 1.
            int maxLength = stringB.Length;
            if (stringA.Length >= stringB.Length)
            {
                maxLength += (stringA.Length - stringB.Length);
            }
            // Rounded to two places, so "SMITH" against "SMYTH" (distance 1, length 5) gives 0.8.
            float forwardValue = (float)Math.Round(
                 1.0f - (float)distance / (float)maxLength, 2);
            // Both halves of the average are equal, so avg is just forwardValue.
            float reverseValue = forwardValue;
            float avg = (forwardValue + reverseValue) / 2.0f;
            if ((reverseValue == 0.0f) || (forwardValue == 0.0f))
            {
                return 0;
            }
            return avg;
        }

        /// <summary>
        /// This will pull decent matches from text
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pattern"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        public static List<matchResult> Match(string input, string pattern, bool ignoreCase, float threshold)
        {
            List<matchResult> list = new List<matchResult>();

            // idx holds the end of the first word tried from the current start; -1 means none has
            // been tried yet.
            int idx = -1;
            int start = 0;
            int stop = 0;
            string workingString = ignoreCase ? input.ToUpper() : input;
            string matchString = ignoreCase ? pattern.ToUpper() : pattern;
            float lastScore = 0.0f;
            // Grows a window from start one break at a time while the score keeps rising, and
            // records the best window once it stops improving.
            while (start < input.Length)
            {
                //Find the next break
                stop = workingString.IndexOfAny(new char[] { ' ', '\r', '\n', '-' }, Math.Min(stop + 1, workingString.Length));
                // Both spaces and negatives signs will be break points. When no further break is found
                // the search returns -1, so the rest of the string is used instead.
                if (stop < start) { stop = workingString.Length; }
                // The first break is remembered so the next window begins there if this one yields
                // nothing.
                if (idx == -1)
                {
                    idx = stop;
                }
                //Make a substring to test
                string substr = workingString.Substring(start, stop - start);
                //Get the value
                float val = StringAccuracy(substr.Trim(), matchString.Trim());
                // A score that does not improve ends this window; the previous, higher score is
                // the one kept.
                if (float.IsNaN(val) || val <= lastScore)
                {
                    if (val > 0)
                    {
                        //Get the partial match info
                        matchResult mr = new matchResult(start, idx, (float)lastScore);
                        //If it meats the threshhold
                        if (mr.score >= threshold)
                        {
                            //Add it to the matching list:
                            list.Add(mr);
                        }
                        //Set the start and stop index of the next one
                        if (mr.stopIdx == input.Length) { } else { idx = mr.stopIdx; }
                    }

                    //Move over once to start our result
                    start = stop = idx;
                    idx = -1;
                    lastScore = 0.0f;
                    // Reaching the end of the text ends the scan, so an unbroken tail cannot loop
                    // forever.
                    if (stop == workingString.Length)
                    {
                        break;
                    }
                    continue;
                }

                // The score improved, so the window is widened by one more break on the next pass.
                lastScore = val;
            }

            // Results are returned in the reverse of the order they were found.
            list.Reverse();
            return list;
        }
    }
}
