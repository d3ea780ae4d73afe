/*
 * Finds a receipt's vendor by comparing its text with a vendor list, trying several strategies in
 * turn and returning the first hit. Parse keeps the caller's string and puts it back after
 * InternalParse has normalized a working copy. InternalParse first rebuilds, when flagged, a
 * deduplicated cache of vendor entries and two alternation patterns from the list. It then tries
 * whole-name regex hits with fuzzy confirmation, per-entry word patterns, words near a THANK YOU
 * or THANKS line, a position-weighted score from the recursive ComputeScore, and finally
 * single-word matches after character substitutions. The cache, the patterns and the rebuild flag
 * are shared state, flagged for rebuild only by the constructor and the VendorList setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ElmeRen.Core.Utilities;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// NEAT implementation of the IReceiptVendorParser
    /// </summary>
    public class NeatReceiptVendorParser : ReceiptVendorParserBase<INeatReceiptVendorField>, INeatReceiptVendorParser
    {
        #region Private Members

        private const float FUZZY_MATCH_THRESHOLD = 0.8f; //how close a word has to match to be considered the same
        /// <summary>
        /// Used by the scoring stage: an entry's score must reach this, and the entry must also
        /// have at least one exact word match.
        /// </summary>
        private const float SCORE_THRESHOLD = 1.0f; //how many words have to match

        private INeatReceiptVendorList m_vendorList;
        private bool m_matchLongestName;

        /// <summary>
        /// Deduplicated vendor entries, sorted with the most words first when MatchLongestName was
        /// set at rebuild time; null until the first rebuild with a non-empty list, and the score
        /// arrays in InternalParse are indexed by the same positions.
        /// </summary>
        private List<VendorEntry> m_vendorCache;
        /// <summary>
        /// Set by the constructor and when VendorList receives a different reference; cleared once
        /// RebuildVendorLookups has run.
        /// </summary>
        private bool m_rebuildCache = false;
        #endregion

        #region Constructor

        public NeatReceiptVendorParser()
            : this(new NeatReceiptVendorList()) //must use a list!
        {
        }

        /// <summary>
        /// Longest-name matching is on by default.
        /// </summary>
        public NeatReceiptVendorParser(INeatReceiptVendorList vendorList)
            : this(vendorList, true)
        {
        }

        /// <summary>
        /// Alternation of every cached vendor name and, in the next field, of the single-word ones;
        /// both stay empty until RebuildVendorLookups runs with a non-empty list.
        /// </summary>
        private string VENDOR_REGEX = String.Empty;
        private string SINGLE_WORD_VENDOR_REGEX = String.Empty;
        /// <summary>
        /// Only stores the settings and flags the cache; the list is read lazily at the first
        /// Parse.
        /// </summary>
        public NeatReceiptVendorParser(INeatReceiptVendorList vendorList, bool matchLongestName)
        {
            this.m_vendorList = vendorList;
            this.m_matchLongestName = matchLongestName;
            this.m_rebuildCache = true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Neat's implementation of it's vendor list
        /// </summary>
        public INeatReceiptVendorList VendorList
        {
            get { return m_vendorList; }
            set
            {
                // Only a different list instance flags a rebuild, so entries added to or removed
                // from the current list in place are not picked up once the cache has been built.
                if (value != m_vendorList)
                {
                    m_rebuildCache = true;
                }
                m_vendorList = value;
            }
        }

        /// <summary>
        /// Configuration for the algorithm to stop at the first word matched to the vendor/merchant list, or continue and use the longest match (ie: Subway of The Heart of Vancover vs Subway)
        /// </summary>
        public bool MatchLongestName
        {
            get { return m_matchLongestName; }
            // Changing this does not flag a rebuild, so the cache keeps the order it had when last
            // built until VendorList receives a different list.
            set { m_matchLongestName = value; }
        }

        /// <summary>
        /// Parse the actual text to grab a vendor
        /// </summary>
        /// <param name="text">The text to parse</param>
        /// <param name="cleanInput">Remove unnecesary data from the input parameter</param>
        /// <returns>The vendor field found in the text</returns>
        public override INeatReceiptVendorField Parse(ref string text, bool cleanInput)
        {
            // InternalParse rewrites its ref argument (punctuation removal, line blanking), so the
            // original is kept here and restored below.
            string originalText = (string)text.Clone();
            INeatReceiptVendorField field = new NeatReceiptVendorField();
            VendorEntry? possibleVendor = InternalParse(ref text);
            // List<T>.Find returns default(VendorEntry) on a miss, which converts to a non-null
            // nullable with parts null, so both checks are needed to recognise a real hit.
            if (possibleVendor != null && possibleVendor.Value.parts != null)
            {
                // Any hit gets full confidence; with no hit the field keeps the empty text and
                // zero confidence of the parameterless constructor.
                field.Confidence = 1.0f;
                field.Text = possibleVendor.Value.ToString();
            }
            text = originalText;
            return field;
        }

        /// <summary>
        /// Runs the matching stages in order and returns at the first that yields something; the
        /// result may be a default entry with null parts, which Parse treats as no vendor.
        /// </summary>
        VendorEntry? InternalParse(ref string input)
        {
            // Must run first, because every stage below reads the cache and patterns it builds.
            RebuildVendorLookups();

            string[] input_parts = null;

            // Hyphens and asterisks become spaces, while apostrophes, #, quotes and commas are
            // removed before any matching below.
            input = input.Replace("-", " "); //maintain line lengths
            input = input.Replace("'", "");
            input = input.Replace("*", " ");
            input = input.Replace("#", "");
            input = input.Replace("\"", "");
            input = input.Replace(",", "");

            // When the cache is sorted, longer names come first in the alternation, so at a given
            // position the regex prefers an entry with more words.
            MatchCollection matches = Regex.Matches(input, VENDOR_REGEX, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture);
            foreach (Match m in matches)
            {
                // An EXPRESS hit is handled apart: alone on its line it stands for the vendor;
                // otherwise the whole line is blanked with spaces of the same length so later
                // stages do not see it.
                if (m.Value.Trim().ToUpper() == "EXPRESS")
                {
                    int startIdx, stopIdx;
                    string tmpInput = ExtractLine(input, m.Index, out startIdx, out stopIdx).ToUpper();

                    string tmpInput2 = tmpInput.Replace("EXPRESS", string.Empty);

                    if (tmpInput2.Trim().Length == 0)
                    {
                        //look for the nearest vendor...
                        return m_vendorCache.Find((vendorMatch) => { return DistanceMethods.StringAccuracy(vendorMatch.ToString().ToUpper(), m.Value.ToUpper()) >= FUZZY_MATCH_THRESHOLD; });
                    }
                    
                    //remove EXPRESS
                    input = input.Remove(startIdx, tmpInput.Length);
                    
                    //now replace the len with spaces (ie whiteout the EXPRESS)
                    string spaces = Regex.Replace(tmpInput, ".", " ");
                    
                    //and finally, put the string back
                    input = input.Insert(startIdx, spaces);
                }
                else
                {
                    // With no cache built, the first non-EXPRESS match ends the search with null;
                    // with a cache, the first entry within FUZZY_MATCH_THRESHOLD of the matched
                    // text is returned, and a miss moves on to the next match.
                    if (m_vendorCache != null)
                    {
                        VendorEntry? foundTest = m_vendorCache.Find((vendorMatch) => { return DistanceMethods.StringAccuracy(vendorMatch.ToString().ToUpper(), m.Value.ToUpper()) >= FUZZY_MATCH_THRESHOLD; });
                        if (foundTest == null || foundTest.Value.parts == null) continue;
                        return foundTest;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // Second stage: each entry, in cache order, gets its own case-insensitive pattern of
            // its escaped words anchored on word boundaries, and the first that occurs anywhere
            // wins.
            foreach (VendorEntry vendor in m_vendorCache)
            {
                Match mVendor = Regex.Match(input, @"(?:(?<=\b)" + String.Join(" ", vendor.parts.Select(p => Regex.Escape(p)).ToArray()) + "(?=\\b|$))",
                                     RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);

                if (mVendor.Length > 0)
                {
                    return vendor;
                }
            }

            // Third stage: THANKS, or THANK followed by YOU with optional spaces or a hyphen
            // between, marks a place near which the vendor name is sought.
            MatchCollection matchYou = Regex.Matches(input, @"\bTHANK(s|(\s*|\s*\-|\-\s*|\s*\-\s*)YOU)\b", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            foreach (Match matchY in matchYou)
            {
                string surroundingLine = "";
                // THANKS asks GetSurroundingLines for 0 and 1 lines, the two-word form for 1 and
                // 1.
                if (matchY.Value.Trim().ToUpper() == "THANKS")
                {
                    surroundingLine = StringUtils.GetSurroundingLines(input, matchY.Index, 0, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                }
                else
                {
                    surroundingLine = StringUtils.GetSurroundingLines(input, matchY.Index, 1, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                }
                // SALES is swapped for five spaces of the same length so it is not taken for a
                // vendor word; only upper-case SALES is caught.
                surroundingLine = surroundingLine.Replace("SALES", "     ");

                input_parts = surroundingLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // Words are the outer loop and entries the inner one, so the earliest word with
                // any close entry decides.
                for (int s = 0; s < input_parts.Length; s++)
                {
                    for (int i = 0; i < m_vendorCache.Count; i++)
                    {
                        if (DistanceMethods.StringAccuracy(input_parts[s].Trim(), m_vendorCache[i].ToString().ToUpper()) >= FUZZY_MATCH_THRESHOLD)
                        {
                            return m_vendorCache[i];
                        }
                    }
                }
            }

            //use top line (else use std dev scores)
            var veryPossible = (VendorEntry?)null;
            // Fourth stage: one score and one exact-match count per entry, indexed like
            // m_vendorCache; ComputeScore fills both arrays.
            float[] scores = new float[m_vendorCache.Count];
            int[] exactMatchCount = new int[m_vendorCache.Count];
            // Positions are weighted against a normal curve centred on the middle of the text: for
            // a 5-character input the mean is 2.5 and stdDev gives sqrt(11.25 / 4) ≈ 1.68.
            float mean = input.Length / 2f;
            float deviation = stdDev(input.Length, mean);
            for (int j = 0; j < m_vendorCache.Count; j++)
            {
                ComputeScore(input, j, 0, mean, deviation, 0, 0, ref scores, ref exactMatchCount, ref m_vendorCache);
            }

            float max = 0;
            //ok, grab the most likely candidate...
            for (int d = 0; d < m_vendorCache.Count; d++)
            {
                // The strict greater-than keeps the earlier entry on a tie, which has no fewer
                // words when the cache is sorted.
                if ((scores[d] > max) && (scores[d] >= SCORE_THRESHOLD) && (exactMatchCount[d] >= 1))
                {
                    max = scores[d];
                    veryPossible = m_vendorCache[d];
                }
            }

            if (veryPossible != null)
            {
                return veryPossible;
            }

            //correct some OCR errors...
            string src = "005110OQ";
            string dest = "ODSILQQO";
            veryPossible = correctOcrErrors(input, src, dest);
            return veryPossible;
        }

        /// <summary>
        /// Returns the line containing initialPoint without its break and reports its bounds: for
        /// "AB\nEXPRESS\nC" and initialPoint 3 it returns "EXPRESS" with startIdx 3 and stopIdx 10.
        /// </summary>
        private string ExtractLine(string input, int initialPoint, out int startIdx, out int stopIdx)
        {
            stopIdx = Math.Max(initialPoint, 0);
            startIdx = Math.Max(initialPoint, 0);

            while (startIdx >= 0)
            {
                // Stepping past the break found going back leaves startIdx on the line's first
                // character; if none is found the loop ends at -1, which is clamped below.
                if ((input[startIdx] == '\n') || (input[startIdx] == '\r'))
                {
                    startIdx++;
                    break;
                }
                startIdx--;

            }

            while (stopIdx < input.Length)
            {
                if ((input[stopIdx] == '\n') || (input[stopIdx] == '\r'))
                {
                    break;
                }
                stopIdx++;

            }

            startIdx = Math.Max(startIdx, 0);

            string result;
            // An empty line yields an empty string, and so does any Substring failure.
            if ((stopIdx != startIdx) && (startIdx < stopIdx))
            {
                 
               try
                {
                    result = input.Substring(startIdx, stopIdx - startIdx);
                }
                catch
                {
                    result = string.Empty;
                }

            }
            else
            {
                return string.Empty;
            }
            return result;
        }
        
        /// <summary>
        /// Sample standard deviation of the positions 0 to length-1 around mean, dividing by length
        /// - 1.
        /// </summary>
        private float stdDev(int length, float mean)
        {
            float ret = 0.0f;

            for (int i = 0; i < length; i++)
            {
                ret += (float)Math.Pow(i - mean, 2);
            }
            ret = (float)Math.Sqrt(ret / (length - 1));

            return ret;
        }
        
        /// <summary>
        /// Returns log10 of the reciprocal of the normal density, so the value grows with distance
        /// from the mean: with mean 2.5 and sd 1.68 it is about 0.62 at the centre and about 1.11
        /// at index 0, so hits near the ends weigh more.
        /// </summary>
        private float computeGaussian(float mean, float sd, int index)
        {
            float nd = (float)((1 / Math.Sqrt(2 * Math.PI * Math.Pow(sd, 2))) * Math.Exp(-Math.Pow(index - mean, 2) / (2 * Math.Pow(sd, 2))));
            return (float)Math.Log10(1 / nd);
        }

        /// <summary>
        /// Matches the entry at row word by word from word col, scanning input from startIdx, with
        /// offset mapping positions in a narrowed input back to the full text; returns true once
        /// every word has matched, otherwise whether any word matched at this level.
        /// </summary>
        private bool ComputeScore(string input, int row, int col, float mean, float sd, int offset, int startIdx, ref float[] scores, ref int[] exactMatchCount, ref List<VendorEntry> SortedVendorNames)
        {
            //base case
            if (SortedVendorNames[row].parts.Count <= col)
            {
                return true;
            }

            //special success case
            bool success = false;

            // An empty input, or a start past its end, restarts the scan at 0.
            if ((input.Length == 0) || (startIdx > input.Length))
            {
                startIdx = 0;
            }
            // Tokens end at a space, \n or \r, and a token is only examined when such a delimiter
            // follows it.
            for (int j = input.IndexOfAny(new char[] { ' ', '\n', '\r' }, startIdx); j != -1; j = input.IndexOfAny(new char[] { ' ', '\n', '\r' }, Math.Min(startIdx, input.Length)))
            {
                //success
                bool cskip = false;

                //process string...
                string sinput = input.Substring(startIdx, j - startIdx).ToUpper();
                // Tokens of up to two characters are never compared; empty ones from repeated
                // delimiters are passed over.
                if (sinput.Length > 2)
                {
                    sinput = sinput.Replace(" ", "");
                    if (sinput.Trim().ToUpper() == SortedVendorNames[row].parts[col].ToUpper())
                    {
                        // Counted on every exact hit in any call, so one entry can gather several.
                        exactMatchCount[row]++;
                    }

                    float result = DistanceMethods.StringAccuracy(sinput.Trim(), SortedVendorNames[row].parts[col].ToUpper());
                    // The required accuracy follows token length n as round((n-1)/n - 0.005, 2):
                    // 0.66 for 3 characters, 0.83 for 6.
                    cskip = (result >= (Math.Round(((float)sinput.Length - 1) / (float)sinput.Length - .005, 2)));
                    if (cskip)
                    {
                        if (col != 0)
                        {
                            // Each later word matched in sequence adds 1 on top of its Gaussian
                            // value.
                            scores[row]++;
                        }
                        success = true;
                        //compute gaussian
                        scores[row] += computeGaussian(mean, sd, (offset + startIdx));
                        string substring = StringUtils.GetSurroundingLines(input, startIdx, 1, 1, StringSplitOptions.RemoveEmptyEntries);
                        // The hit's line starts shift characters earlier in the extracted lines
                        // than in input, so the next word and the offset are moved by it.
                        int shift = (input.LastIndexOf('\n', startIdx) + 1) - (substring.Length - StringUtils.GetSurroundingLines(input, startIdx, 0, 1, StringSplitOptions.RemoveEmptyEntries).Length);
                        // The next word is sought only after this token, within the lines around
                        // it; if the rest of the name is not found there, the row's whole score is
                        // dropped and the scan continues.
                        if (!ComputeScore(substring, row, col + 1, mean, sd, offset + shift, j + 1 - shift, ref scores, ref exactMatchCount, ref SortedVendorNames))
                        {
                            //fail
                            scores[row] = 0;
                        }
                        else
                        {
                            //we are at base case
                            return true;
                        }
                    }
                    else
                    {
                        // A miss sends later tokens in this call back to the entry's first word.
                        col = 0;
                    }
                }
                else if (scores[row] != 0)
                {
                    // Once the row has a score, a short token holding a letter or digit breaks the
                    // sequence and fails this call.
                    Match m = Regex.Match(sinput, "[0-9A-Za-z]");
                    if (m.Length > 0)
                    {
                        return false;
                    }
                }
                startIdx = j + 1;
            }
            return success;
        }

        /// <summary>
        /// Each pass replaces one src character with its dest partner in a fresh copy of input, so
        /// substitutions do not accumulate; the first single-word match returns the cache entry
        /// equal to it ignoring case, or a default entry, and later pairs are not tried.
        /// </summary>
        private VendorEntry? correctOcrErrors(string input, string src, string dest)
        {
            MatchCollection matches;
            for (int j = 0; j < src.Length; j++)
            {
                string inputEdit = input.Replace(src[j], dest[j]);

                //single word match...
                if (SINGLE_WORD_VENDOR_REGEX != "")
                {
                    matches = Regex.Matches(inputEdit, SINGLE_WORD_VENDOR_REGEX, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    foreach (Match m in matches)
                    {
                        return m_vendorCache.Find((vendorMatch) => { return vendorMatch.ToString().ToUpper() == m.Value.ToUpper(); });
                    }
                }
            }

            return null;
        }
        #endregion

        #region Private Definitions

        /// <summary>
        /// One vendor name split into its space-separated words; default(VendorEntry) has parts
        /// null, which Parse and the first stage use to detect a Find miss.
        /// </summary>
        struct VendorEntry
        {
            public VendorEntry(string vendor)
            {
                parts = new List<string>(vendor.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries));
            }

            public List<string> parts;
            /// <summary>
            /// Rejoins the words with single spaces, so "A  B" and "A B" give the same text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < parts.Count; i++)
                {
                    sb.AppendFormat("{0} ", parts[i]);
                }
                return sb.ToString().Trim();
            }
        }

        /// <summary>
        /// Two entries are equal when their joined names match ignoring case; only Equals is called
        /// in this class.
        /// </summary>
        class VendorEntryEqualityComparer : IEqualityComparer<VendorEntry>
        {
            public bool Equals(VendorEntry x, VendorEntry y)
            {
                return x.ToString().ToUpper() == y.ToString().ToUpper();
            }

            public int GetHashCode(VendorEntry obj)
            {
                return obj.GetHashCode();
            }
        }

        /// <summary>
        /// Orders entries by word count, most words first.
        /// </summary>
        class VendorEntryComparer : IComparer<VendorEntry>
        {
            int IComparer<VendorEntry>.Compare(VendorEntry x, VendorEntry y)
            {
                return y.parts.Count.CompareTo(x.parts.Count);
            }
        }

        /// <summary>
        /// Rebuilds only when a non-empty list is set and the flag is up; otherwise the previous
        /// cache and patterns stay in use.
        /// </summary>
        void RebuildVendorLookups()
        {
            if (m_vendorList != null && m_vendorList.Count > 0 && m_rebuildCache)
            {
                VENDOR_REGEX = String.Empty;
                SINGLE_WORD_VENDOR_REGEX = String.Empty;

                var comparer = new VendorEntryEqualityComparer();

                m_vendorCache = new List<VendorEntry>();
                string vendorName = string.Empty;
                VendorEntry ve;
                bool contained;
                foreach (string vendor in m_vendorList)
                {
                    vendorName = vendor;
                    // Vendor names get &amp; decoded and apostrophes and hyphens removed before
                    // being split into words.
                    vendorName = vendorName.Replace("&amp;", "&");
                    vendorName = vendorName.Replace("'", "");
                    vendorName = vendorName.Replace("-", "");

                    ve = new VendorEntry(vendorName);
                    contained = false;
                    // Linear check against the entries kept so far, so the first spelling of names
                    // differing only in case or spacing is the one kept.
                    foreach ( var entry in m_vendorCache )
                    {
                        contained = comparer.Equals(ve, entry);
                        if (contained)
                        {
                            break;
                        }
                    }
                    if (!contained)
                    {
                        m_vendorCache.Add(ve);
                    }
                }

                // Sorting before the patterns are built puts names with more words earlier both in
                // the alternation and in every scan of the cache.
                if (this.MatchLongestName)
                {
                    m_vendorCache.Sort(new VendorEntryComparer());
                }

                StringBuilder sb = new StringBuilder();
                StringBuilder singleSb = new StringBuilder();
                string value;
                foreach (VendorEntry vendorMatch in m_vendorCache)
                {
                    value = vendorMatch.ToString().ToUpper();

                    // The boundary lookarounds let each name match only as whole words; the
                    // leading | is trimmed after the loop.
                    sb.Append(@"|(?:(?<=\b)" + Regex.Escape(value) + @"(?=\b|$))");
                    if (vendorMatch.parts.Count == 1)
                    {
                        singleSb.Append(@"|(?:(?<=\b)" + Regex.Escape(value) + @"(?=\b|$))");
                    }
                }

                if (sb.ToString() != "")
                {
                    sb = sb.Remove(0, 1);
                }

                if (singleSb.ToString() != "")
                {
                    singleSb = singleSb.Remove(0, 1);
                }

                VENDOR_REGEX = sb.ToString();
                SINGLE_WORD_VENDOR_REGEX = singleSb.ToString();

                // Cleared only after both patterns have been assigned.
                m_rebuildCache = false;
            }
        }

        #endregion
    }
}
