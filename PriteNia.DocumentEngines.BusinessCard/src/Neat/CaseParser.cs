/*
 * Normalizes the letter case of text found in business-card fields. setCase picks a treatment per
 * enumCardField: names, streets and cities are title-cased, titles and company names are recased
 * only when they hold no lowercase ASCII letter, two-character states stay upper case, and web
 * text is lowercased when it holds no lowercase letter. Title casing happens in toTitleCase and is
 * followed by finalTouches, which fixes ordinals, PO Box, RR, compass directions, one apostrophe
 * capital and a few fixed words. Each helper catches its own exceptions and returns its input or a
 * fallback, so the string overload of setCase returns text instead of throwing.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;

    internal class CaseParser
    {
        private const int iShortWordLength = 4;

        // Methods
        public static string[] setCase(string[] sIn, enumCardField cField)
        {
            // Overwrites each element in place and returns the same array, so callers holding the
            // array see the recased values; this overload has no catch, so a null array throws.
            for (int x = 0; x < sIn.Length; x++)
                sIn[x] = setCase(sIn[x], cField);
            return sIn;
        }
        public static string setCase(string sIn, enumCardField cField)
        {
            try
            {
                // Null and empty input come back unchanged; every other path ends with Trim, so
                // fields not named in the switch are only trimmed.
                if ((sIn == null) || (sIn == ""))
                {
                    return sIn;
                }
                switch (cField)
                {
                    case enumCardField.PERSON_NAME:
                        {
                            sIn = toTitleCase(sIn);
                            sIn = finalTouches(sIn);
                            break;
                        }
                    case enumCardField.PERSON_TITLE:
                    case enumCardField.COMPANY_NAME:
                        {
                            // Text with any lowercase ASCII letter is taken as already cased and
                            // only trimmed, so "SALES DIRECTOR" is recased while "Sales director"
                            // is kept as is.
                            if (testUpperCase(sIn))
                            {
                                // removeShortWords returns the trimmed text at index 0 and a
                                // string array at index 1, which replaceShortWords uses to fill
                                // placeholders of the form token + index + token. If it returns
                                // null, the cast below throws and the catch returns the input as
                                // it came in.
                                ArrayList aList = removeShortWords(sIn);
                                sIn = (string)aList[0];
                                string[] strArray = (string[])aList[1];
                                sIn = toTitleCase(sIn);
                                sIn = replaceShortWords(sIn, strArray);
                                sIn = finalTouches(sIn);
                            }
                            break;
                        }
                    case enumCardField.STREET_ADDRESS:
                    case enumCardField.CITY_ADDRESS:
                        {
                            // Upper-casing first makes toTitleCase lower every letter that follows
                            // another letter, so "mAIN st" becomes "MAIN ST" and then "Main St".
                            sIn = sIn.ToUpper();
                            sIn = toTitleCase(sIn);
                            sIn = finalTouches(sIn);
                            break;
                        }
                    case enumCardField.STATE_ADDRESS:
                        {
                            sIn = sIn.ToUpper();
                            // A two-character value such as "ca" ends as "CA"; longer values are
                            // title-cased, so "new york" becomes "New York".
                            if (sIn.Length != 2)
                            {
                                sIn = toTitleCase(sIn);
                            }
                            sIn = finalTouches(sIn);
                            break;
                        }
                    case enumCardField.WEB_FORMAT:
                        {
                            // Lowercasing only all-capital text leaves mixed-case web text exactly
                            // as it was, apart from the trim.
                            if (testUpperCase(sIn))
                            {
                                sIn = sIn.ToLower();
                            }
                            break;
                        }
                }
                return sIn.Trim();
            }
            catch (Exception)
            {
                // Returns sIn as it stood when the failure happened, which may be partly recased
                // and untrimmed.
                return sIn;
            }
        }


        #region 'finalTouches'
        /// <summary>
        /// this is a slimmed down period set.  Should only set st, th, rd, nd in 4th, 1st, etc, and 
        /// deal with the PO, RR, and apostrophies in O'Brien, d'Alonso, D'Eramo, and directions like NE.
        /// </summary>
        /// <param name="sIn"></param>
        /// <returns></returns>
        static string finalTouches(string sIn)
        {
            try
            {
                // The padding gives the \W in the patterns below a character to match at the very
                // start and end of the text; Trim removes it before returning.
                sIn = " " + sIn + " ";
                //fix ordinals
                var aMatch = Regex.Match(sIn, @"\d(St|ST)\W");
                var aSet = new string[4] { "st", "nd", "rd", "th" };
                // sPre keeps the text through the digit and sPost resumes after the two suffix
                // letters, so " 21ST " becomes " 21st ". Matching is case-sensitive and the
                // lowercase replacement no longer matches, so each loop ends once every occurrence
                // is fixed; a mixed form such as "sT" is left alone.
                while (aMatch.Success)
                {
                    var sPre = sIn.Substring(0, aMatch.Index + 1);
                    var sPost = sIn.Substring(aMatch.Index + 3);
                    sIn = sPre + aSet[0] + sPost;
                    aMatch = Regex.Match(sIn, @"\d(St|ST)\W");
                }
                aMatch = Regex.Match(sIn, @"\d(Nd|ND)\W");
                while (aMatch.Success)
                {
                    var sPre = sIn.Substring(0, aMatch.Index + 1);
                    var sPost = sIn.Substring(aMatch.Index + 3);
                    sIn = sPre + aSet[1] + sPost;
                    aMatch = Regex.Match(sIn, @"\d(Nd|ND)\W");
                }
                aMatch = Regex.Match(sIn, @"\d(Rd|RD)\W");
                while (aMatch.Success)
                {
                    var sPre = sIn.Substring(0, aMatch.Index + 1);
                    var sPost = sIn.Substring(aMatch.Index + 3);
                    sIn = sPre + aSet[2] + sPost;
                    aMatch = Regex.Match(sIn, @"\d(Rd|RD)\W");
                }
                aMatch = Regex.Match(sIn, @"\d(Th|TH)\W");
                while (aMatch.Success)
                {
                    var sPre = sIn.Substring(0, aMatch.Index + 1);
                    var sPost = sIn.Substring(aMatch.Index + 3);
                    sIn = sPre + aSet[3] + sPost;
                    aMatch = Regex.Match(sIn, @"\d(Th|TH)\W");
                }

                //fix P.O.
                sIn = sIn.Replace("Po Box", "PO Box");

                //fix RR
                sIn = sIn.Replace("Rr ", "RR ");

                //fix the first apostrophe, as in O'Brien
                aMatch = Regex.Match(sIn, @"\W\w'\w");
                // Only the first match is handled. Index points at the leading non-word character,
                // so Index+3 is the letter after the apostrophe, and " L'art " becomes " L'Art ".
                if (aMatch.Success)
                {
                    var sPre = sIn.Substring(0, aMatch.Index + 3);
                    var sLetter = sIn.Substring(aMatch.Index + 3, 1);
                    sIn = sPre + sLetter.ToUpper() + sIn.Substring(aMatch.Index + 4);
                }

                //fix compass directions in sets of four
                aSet = new string[4] { "Ne", "Nw", "Se", "Sw" };
                var aReplace = new string[4] { "NE", "NW", "SE", "SW" };
                // Each pair needs a non-word character on both sides, so " Ne " becomes " NE "
                // while a word such as "Net" is untouched.
                for (int x = 0; x < 4; x++)
                {
                    aMatch = Regex.Match(sIn, @"\W" + aSet[x] + @"\W");
                    while (aMatch.Success)
                    {
                        var sPre = sIn.Substring(0, aMatch.Index + 1);
                        var sPost = sIn.Substring(aMatch.Index + 3);
                        sIn = sPre + aReplace[x] + sPost;
                        aMatch = Regex.Match(sIn, @"\W" + aSet[x] + @"\W");
                    }
                }
                var preWords = new string[] { "Deangelo", "Dirugeris", "Dupont" };
                var postWords = new string[] { "DeAngelo", "DiRugeris", "DuPont" };
                // These are plain substring replacements with no word boundaries, so they also
                // apply inside longer words.
                for (var x = 0; x < preWords.Length; x++)
                    sIn = sIn.Replace(preWords[x], postWords[x]);
                return sIn.Trim();
            }
            catch(Exception)
            {
                // On failure the padded, partly changed text is returned; setCase trims it
                // afterwards.
                return sIn;
            }
        }
        #endregion


        #region 'toTitleCase'
        /// <summary>
        /// it takes input strings, converts them to titlecase, but treates other non-alpha characters like '_'
        /// and "'" as first letters.
        /// </summary>
        /// <param name="sIn"></param>
        /// <returns></returns>
        static string toTitleCase(string sIn)
        {
            try
            {
                // Empty input is returned at once; null throws on Length and the catch returns
                // null.
                if (sIn.Length < 1)
                {
                    return sIn;
                }
                string sRetVal = "";
                sIn = sIn.Trim();
                char[] aCharIn = sIn.ToCharArray();
                int iLength = aCharIn.Length;

                // Only ASCII a–z and A–Z count as letters here, and case is changed by adding or
                // subtracting 32 (0x20), the distance between the two ranges.
                if (aCharIn[0] >= 'a' && aCharIn[0] <= 'z')
                {
                    aCharIn[0] -= (char)32;
                }

                for (int i = 1; i < iLength; i++)
                {
                    if (aCharIn[i] >= 'a' && aCharIn[i] <= 'z')
                    {
                        // A lowercase letter is capitalized only when the character before it is
                        // not a letter, underscore or apostrophe. In "l'art" the a therefore stays
                        // lowercase, and finalTouches later capitalizes the first such letter.
                        if (
                            ((aCharIn[i - 1] < 'a') || (aCharIn[i - 1] > 'z')) &&
                            ((aCharIn[i - 1] < 'A') || (aCharIn[i - 1] > 'Z')) &&
                            ((aCharIn[i - 1] != '_') && (aCharIn[i - 1] != '\''))
                            )
                        {
                            // A lone lowercase i, either at the end or followed by a character
                            // that is not lowercase, is skipped, so "a i b" becomes "A i B".
                            if (aCharIn[i] == 'i')
                            {
                                if ((i >= (iLength - 1)) || (((aCharIn[i + 1] < 'a') || (aCharIn[i + 1] > 'z')) && ((aCharIn[i] < 'A') || (aCharIn[i] > 'Z'))))
                                {
                                    continue;   
                                }
                            }
                            aCharIn[i] = (char)(aCharIn[i] - 0x20);
                        }
                    }
                    else if (((aCharIn[i] >= 'A') && (aCharIn[i] <= 'Z')) && (((((aCharIn[i - 1] >= 'a') && (aCharIn[i - 1] <= 'z')) || ((aCharIn[i - 1] >= 'A') && (aCharIn[i - 1] <= 'Z'))) || (aCharIn[i - 1] == '_')) || (aCharIn[i - 1] == '\'')))
                    {
                        // An uppercase letter right after a letter, underscore or apostrophe is
                        // lowered, which turns "NORTH-WEST" into "North-West".
                        aCharIn[i] = (char)(aCharIn[i] + 0x20);
                    }
                }
                // A second pass capitalizes a lowercase letter after "Mc", so "MCAB" becomes
                // "Mcab" above and "McAb" here; the bound iLength-2 keeps i+2 inside the array.
                for (int i = 0; i < (iLength - 2); i++)
                {
                    if (((aCharIn[i] == 'M') && (aCharIn[i + 1] == 'c')) && ((aCharIn[i + 2] <= 'z') && (aCharIn[i + 2] >= 'a')))
                    {
                        aCharIn[i + 2] = (char)(aCharIn[i + 2] - 0x20);
                    }
                }

                for (int i = 0; i < iLength; i++)
                {
                    sRetVal += aCharIn[i];
                }
                return sRetVal;
            }
            catch(Exception)
            {
                return sIn;
            }
        }
        #endregion

        
        #region 'testUpperCase'
        //tests to see if anything is all uppercase
        static bool testUpperCase(string sIn)
        {
            try
            {
                // Returns true when the text holds no ASCII lowercase letter, so empty text, text
                // of digits only and non-ASCII lowercase all count as upper case; null throws and
                // yields false.
                char[] aChar = sIn.ToCharArray();
                int iLen = aChar.Length;
                bool bRet = true;
                for (int i = 0; i < iLen; i++)
                {
                    if (aChar[i] >= 'a' && aChar[i] <= 'z')
                    {
                        bRet = false;
                        break;
                    }
                }
                return bRet;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion


        #region 'removeShortWords'
        static ArrayList removeShortWords(string sIn)
        {
            try
            {
                // The padding lets the [^A-Z] ends of the pattern below match at the very start
                // and end of the text.
                sIn = " " + sIn + " ";

                //load lists of keepers and graylist items first
                var sKeeperList = new string[] { "NASA", "USA", "IT" };
                var slstKeeperList = new ArrayList();
                for (var x = 0; x < sKeeperList.Length; x++)
                    slstKeeperList.Add(sKeeperList[x]);
                var sGrayList = new string[] { "PRE" };
                var slstGrayList = new ArrayList();
                for (var x = 0; x < sGrayList.Length; x++)
                    slstGrayList.Add(sGrayList[x]);

                // Each pass appends one more [A-Z] for lengths minCap through maxCap. sMatchOut
                // ends as three alternatives matching all-capital runs of 2, 3 and 4 letters, each
                // bounded by a non-capital.
                int maxCap = 4;
                const int minCap = 3;
                var sCapsMatch = "[A-Z][A-Z]";
                var sMatchOut = @"([^A-Z][A-Z][A-Z][^A-Z])";
                for (var x = minCap; x <= maxCap; x++)
                {
                    sCapsMatch += @"[A-Z]";
                    sMatchOut += "|([^A-Z]" + sCapsMatch + "[^A-Z])";
                }
                var slstWords = new ArrayList();
                var aMatch = Regex.Match(sIn, sMatchOut);
                var sWord = new string[slstWords.Count];
                for (var x = 0; x < slstWords.Count; x++)
                    sWord[x] = (string)slstWords[x];
                // Index 0 holds the trimmed text and index 1 the word array, the shape setCase
                // reads.
                return new ArrayList() { sIn.Trim(), sWord };
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 'chkSpeechForm'
        /// <summary>
        /// Filled on the first call to chkSpeechForm and shared by every later call.
        /// </summary>
        static System.Collections.ArrayList aSpeechForms = new System.Collections.ArrayList();
        //uses a list structure to determine if a word is a speech form or not
        static bool chkSpeechForm(string sWord, string sIn)
        {
            try
            {
                if (aSpeechForms.Count == 0)
                {
                    var sSpeechForms = new string[] { "AT", "BY", "IN", "ON", "TO", "OFF", "UP", "OF", "FOR", "INTO", "UPON", "AS", "AN", "THE", "ONTO", "AND" };
                    for (var x = 0; x < sSpeechForms.Length; x++)
                        aSpeechForms.Add(sSpeechForms[x]);
                }
                // getWords puts the words at index 0. The text's first word, compared
                // case-sensitively before upper-casing, never counts as a speech form: in "THE ART
                // OF X", "THE" returns false while "OF" returns true.
                var sarTmp = getWords(sIn);
                var aMatch = (string[])sarTmp[0];
                if (aMatch.Length == 0)
                {
                    return false;
                }
                if (sWord.Equals(aMatch[0].Trim()))
                {
                    return false;
                }
                sWord = sWord.ToUpper();
                if (aSpeechForms.Contains(sWord.ToUpper()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 'replaceShortWords'
        static string replaceShortWords(string sIn, string[] aShortWords)
        {
            try
            {
                string sTmp;
                // Placeholders have the form token + decimal index + token, so "!$@*%&12!$@*%&" is
                // replaced with aShortWords[12].
                var sToken = "!$@*%&";
                const string sTokenMatch = @"\!\$\@\*\%\&\d*\!\$\@\*\%\&";
                var aMatch = Regex.Match(sIn, sTokenMatch);
                var iStart = aMatch.Success ? aMatch.Index : -1;
                int iLen;
                while (iStart >= 0)
                {
                    var aChar = sIn.ToCharArray();
                    // The digits start 6 characters after the match, just past the token.
                    // Subtracting 48 ('0') turns each digit into its value, and the inner loop
                    // builds the number one digit at a time.
                    var iCount = aChar[iStart + 6] - 48;
                    iLen = 1;
                    var cNext = aChar[iStart + 6 + iLen];
                    while (cNext >= '0' && cNext <= '9')
                    {
                        iCount = (iCount * 10) + cNext - 48;
                        iLen++;
                        cNext = aChar[iStart + 6 + iLen];
                    }
                    sTmp = sToken + iCount + sToken;
                    // iLen is reused as the position of the rebuilt placeholder, and each pass
                    // searches again from the start. An index outside aShortWords throws, and the
                    // catch returns the text with only the earlier placeholders replaced.
                    iLen = sIn.IndexOf(sTmp);
                    sIn = sIn.Substring(0, iLen) + aShortWords[iCount] + sIn.Substring(iLen + sTmp.Length);
                    aMatch = Regex.Match(sIn, sTokenMatch);
                    iStart = aMatch.Success ? aMatch.Index : -1;
                }
                return sIn;
            }
            catch (Exception)
            {
                return sIn;
            }
        }
        #endregion

        #region 'getWords'
        /// <summary>
        /// Splits text into runs of ASCII letters, digits and underscores, and returns the words as
        /// string[] at index 0 and each word's start index as int[] at index 1. For example, "PO
        /// Box 12" gives [PO, Box, 12] and [0, 3, 7]; null input yields null from the catch.
        /// </summary>
        static ArrayList getWords(string sIn)
        {
            //return a list of words and indices in each
            try
            {
                var slstWords = new ArrayList();
                var ilstLocations = new ArrayList();
                var sWord = "";
                char cChar;
                var aChar = sIn.ToCharArray();
                var bInWord = false;
                for (var x = 0; x < aChar.Length; x++)
                {
                    cChar = aChar[x];
                    if (((cChar >= 'a') && (cChar <= 'z')) || ((cChar >= 'A') && (cChar <= 'Z')) || ((cChar >= '0') && (cChar <= '9')) || (cChar == '_'))
                    {
                        sWord += cChar;
                        if (!bInWord)
                        {
                            bInWord = true;
                            ilstLocations.Add(x);
                        }
                    }
                    else
                    {
                        if (bInWord)
                        {
                            slstWords.Add(sWord);
                            sWord = "";
                            bInWord = false;
                        }
                    }
                }
                // A word that runs to the end of the text has no following separator to close it,
                // so it is added here.
                if (sWord.Length > 0)
                {
                    slstWords.Add(sWord);
                }

                //create arrays to return the words
                var sWords = new string[slstWords.Count];
                for (var x = 0; x < slstWords.Count; x++)
                    sWords[x] = (string)slstWords[x];

                //create arrays to return the locations
                var iLocations = new int[ilstLocations.Count];
                for (var x = 0; x < ilstLocations.Count; x++)
                    iLocations[x] = (int)ilstLocations[x];

                return new ArrayList() { sWords, iLocations };
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

    }
}
