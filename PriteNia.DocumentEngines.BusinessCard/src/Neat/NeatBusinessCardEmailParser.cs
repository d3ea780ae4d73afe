using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// An email parser that can be used to recover email information from text extracted from a business card image.
    /// </summary>
    /// <remarks>
    /// Although this class can be used to parse strings from other sources, all functionality for this class is tuned
    /// to work with extracted business card text.
    /// </remarks>
    public class NeatBusinessCardEmailParser : BusinessCardEmailParserBase<INeatBusinessCardEmailField>,
                                               INeatBusinessCardEmailParser {

        private const string atSymbol = "(\\@|®|©|[Cc][~ ])";
        private const string sEmailPat10 = "( |^|)\\S* ?(|\\r\\n *)(\\@|®|©|[Cc][~ ]).+?(\\.[A-Za-z]{2,4}){1,}( |$|\\b)";
        private const string sEmailPat99 = "( |^|)\\S* ?(|\\r\\n *)(\\@|®|©|[Cc][~ ])(\\@|®|©)\\s?\\S*( |$|\\b)";
        private const string sEmailPre0 = "(|\\()(E|e)(M|m)(A|a|o)(I|i)(L|l)(:|\\)|)";
        private const string sEmailPre1 = "(|\\()(E|e)-(M|m)(A|a|o)(I|i)(L|l)(:|\\)|)";
        private const string sEmailPre2 = "(|\\()(E|e)(:|\\)|)\\s{1,2}";
        private const string sEmailPre3 = "(|\\()((I|i)nternet|INTERNET)(:|\\)|)\\s{0,2}";
        private const string sEmailPre4 = "";
        private const string sEmailRemovalPattern0 = "(@|®|©)";

        // literal email patterns that indicate an email is present
        private readonly string[] asEmailPatterns = {"( |^|)\\S* ?(|\\r\\n *)(\\@|®|©|[Cc][~ ]).+?(\\.[A-Za-z]{2,4}){1,}( |$|\\b)",
                                                     "( |^|)\\S* ?(|\\r\\n *)(\\@|®|©|[Cc][~ ])(\\@|®|©)\\s?\\S*( |$|\\b)"};

        // literal email patterns that precede an email address
        private readonly string[] asEmailPrePatterns = { "(|\\()(E|e)(M|m)(A|a|o)(I|i)(L|l)(:|\\)|)",
                                                         "(|\\()(E|e)-(M|m)(A|a|o)(I|i)(L|l)(:|\\)|)",
                                                         "(|\\()(E|e)(:|\\)|)\\s{1,2}",
                                                         "(|\\()((I|i)nternet|INTERNET)(:|\\)|)\\s{0,2}",
                                                         ""};

        private readonly string[] asEmailRemovalPatterns = {@"(@|®|©)"};

        /// <summary>
        /// Shared per instance and cleared on every parse, so one instance must not parse from two
        /// threads at once.
        /// </summary>
        private List<emailMatch> m_emailMatches = new List<emailMatch>();

        // Indexes of the email address within the input string
        /// <summary>
        /// This field is used to contain the starting location of the regular expression match
        /// that is used to extract email data.
        /// </summary>
        /// <remarks>
        /// This field is used internally to the implementation of the <see cref="NeatBusinessCardEmailParser"/> and
        /// should not be accessed by inheriting classes.
        /// </remarks>
        internal int[] EmailStart = new[] { -1, -1, -1 };
        internal int[] EmailLength = new[] { -1, -1, -1 };

        #region ParserImplementations

        /// <summary>
        /// Returns an email field from the source string.
        /// </summary>
        /// <param name="text">The source text for the email.</param>
        /// <param name="cleanInput">Indicates if this method should clean up the source string.</param>
        /// <returns>An <see cref="INeatBusinessCardEmailField"/> if an email is present, null otherwise.</returns>
        /// <remarks>
        /// The parameter <paramref name="text"/> is passed by reference. After extraction of an email address
        /// the text that forms the email address will be replaced in the string with whitespace
        /// if the <paramref name="cleanInput" /> field is true. The remaining text will still have its whitespace intact.
        /// If the <paramref name="cleanInput" /> is false, this method will not modify the <paramref name="text"/>
        /// argument, inspite of it being a reference.
        /// </remarks>
        public override INeatBusinessCardEmailField Parse(ref string text, bool cleanInput)
        {
            // A copy is kept so the caller's string is restored or whited out from the original
            // whatever InternalParse reads.
            string sourceText = (string) text.Clone();
            INeatBusinessCardEmailField ef = new NeatBusinessCardEmailField();

            //parse all candidate emails
            string email = InternalParse(text);

            //compile email
            if (email.Trim() != string.Empty)
            {
                ef.Text = email;
                // Confidence is set only when an address was found; otherwise the field keeps its
                // defaults.
                ef.Confidence = 1.0f;
            } 

            if (!cleanInput)
            {
                text = sourceText;
            }
            else
            {
                // Whiteout relies on m_emailMatches filled by the InternalParse call just above,
                // so these two calls must stay in this order.
                text = Whiteout(sourceText);
            }

            return ef;
        }

        /// <summary>
        /// Main parsing method which returns the string containing the email
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string InternalParse(string input)
        {
            m_emailMatches.Clear();

            // The optional ind group captures an "E", "Email" or "Emai1" label; later conditionals
            // in eml allow spaces inside address parts only when this label was found, because an
            // unlabelled address with spaces would swallow neighbouring words.
            string pattern = "(?<=\\W|\\A|^)(?'ind'E[ ]*-?\\s*(?:m(?:[ao]i[l1])?)(?![a-z0-9])\\s*(?'sep'[:;.)\\-\\]]){0,2})?\\s*";

            //email pattern requires an at symobol that can't be dropped (like the low numerals but not the @ sign in genuine text)
            string eml = "(?'email'(?:(?(ind)[\\w ]+|[\\w]+))(?:(?:[\\-.,_](?(ind)[\\w ]+|[\\w]+)))*[\\-.,_]?(?(ind)(?'symbol'(?-i:[48CQO@®©~]|(?:\\([a-z0,]{1,2}\\)?)))|(?'symbol'(?-i:[48CQO@®©~]|(?:\\([a-z0,&]\\)?))))(?:(?(ind)[\\w ]+|[\\w]+))((?:(?:[.,_\\-](?(ind)[\\w ]+|[\\w]+))+)|([ \\t]*[a-zA-Z]{2,6})))";

            // IgnoreCase covers the label and address text, but the symbol alternatives use (?-i:)
            // so only uppercase C, Q and O stand in for a misread at sign.
            MatchCollection mc = Regex.Matches(input, pattern + eml, RegexOptions.Multiline | RegexOptions.IgnoreCase);

            emailMatch match;
            foreach (Match m in mc)
            {
                match = new emailMatch(m.Index, m.Length, m.Value, m.Groups["ind"].Length > 0);
                // Only slot 0 of EmailStart and EmailLength is written, and each match overwrites
                // it, so after the loop it holds the last regex match, not the chosen address.
                EmailStart[0] = m.Index;
                EmailLength[0] = m.Length;

                int startIndex = m.Groups["email"].Index;
                int length = m.Groups["email"].Length;
                string email = input.Substring(startIndex, length);
                if (m.Groups["symbol"].Length > 0)
                {
                    switch (m.Groups["symbol"].Value)
                    {
                        case "C":
                        case "Q":
                        case "O":
                            {
                                // Reads the characters on either side of the symbol; a letter
                                // symbol with an uppercase letter or digit beside it, or a space
                                // before it, is taken as ordinary text and the candidate is
                                // dropped.
                                char bef = input[m.Groups["symbol"].Index - 1];
                                char aft = input[m.Groups["symbol"].Index + 1];
                                if (bef >= 'A' && bef <= 'Z' || aft >= 'A' && aft <= 'Z' ||
                                    bef >= '0' && bef <= '9' || aft >= '0' && aft <= '9')
                                {
                                    continue;
                                }
                                else if (bef == ' ')
                                {
                                    continue;
                                }
                            }
                            break;
                        case "0":
                        case "4":
                        case "8":
                            {
                                // A digit symbol next to another digit, or after a space, is
                                // treated as part of a number, so the candidate is dropped.
                                char bef = input[m.Groups["symbol"].Index - 1];
                                char aft = input[m.Groups["symbol"].Index + 1];
                                if (bef >= '0' && bef <= '9' || aft >= '0' && aft <= '9' ||
                                    bef == ' ')
                                {
                                    continue;
                                }
                            }
                            break;
                    }
                    int location = m.Groups["symbol"].Index - startIndex;
                    int len = m.Groups["symbol"].Length;
                    email = email.Remove(location, m.Groups["symbol"].Length);
                    email = email.Insert(location, "@");
                }

                // Anything from "WWW" onward is cut because a web address often follows on the
                // same line.
                int captchaIndex = email.ToUpper().IndexOf("WWW");
                if (captchaIndex >= 0)
                {
                    email = email.Substring(0, captchaIndex);
                }

                string suffix = input.Substring(startIndex + length);
                // A domain ending split off after the email group, such as "acme" then ". corn",
                // is pulled in; both match.length and length grow so whiteout covers the extra
                // text.
                Match mts = Regex.Match(suffix, @"^\s*[.,]?\s*(?'suffix'(C[0oa](rn?|m))|(net)|(edu)|(gov)|(biz)|(org)|(mil))\b", RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);
                if (mts.Length > 0)
                {
                    match.length += mts.Length;
                    length += mts.Length;
                    if (email.EndsWith("."))
                    {
                        email += mts.Groups["suffix"].Value;
                    }
                    else
                    {
                        email = email + '.' + mts.Groups["suffix"].Value;
                    }
                }

                // OCR sometimes turns . into ,. replace the commas with periods.
                email = Regex.Replace(email, @"[,]", ".", RegexOptions.IgnoreCase);
                // no whitespace in emails
                email = Regex.Replace(email, @"[ ]", "", RegexOptions.IgnoreCase);
                // alphanumeric, period, hypen, underscore
                email = Regex.Replace(email, @"[^a-z0-9_@.\-]", "", RegexOptions.IgnoreCase);
                // next should always be invalid because they'd never end an email. replace close matches with their correct form.
                email = Regex.Replace(email, @"corn$", "com", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // Runs after the "corn" rule, so "corn" becomes "com" first and only a bare
                // trailing "cor" is caught here.
                email = Regex.Replace(email, @"cor$", "com", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // also common for .net because of lazy-writers
                email = Regex.Replace(email, @"ne$", "net", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string uppercase = email.ToUpper();
                if (uppercase.EndsWith("COM") || uppercase.EndsWith("NET") || uppercase.EndsWith("EDU") || uppercase.EndsWith("GOV") || uppercase.EndsWith("BIZ") || uppercase.EndsWith("NET") || uppercase.EndsWith("ORG") || uppercase.EndsWith("MIL"))
                {
                    // A known three-letter ending without a dot before it gets one, so "acmecom"
                    // becomes "acme.com". This assumes the address has at least four characters.
                    if (email[uppercase.Length - 4] != '.')
                    {
                        email = email.Insert(email.Length - 3, ".");
                        length++;
                    }
                }
                else
                {
                    // When a letter or digit stood in for the at sign and the ending is not a
                    // known domain, the candidate is dropped as too uncertain.
                    switch (m.Groups["symbol"].Value)
                    {
                        case "O":
                        case "C":
                        case "Q":
                        case "0":
                        case "4":
                        case "8":
                            continue; // non text data cannot have bogus endings.
                    }
                }

                if (email.Trim() != string.Empty)
                {
                    // The stored value is the cleaned address, replacing the raw matched text
                    // given to the constructor.
                    match.value = email.Trim();
                    m_emailMatches.Add(match);
                }
            }

            //sort by email has token
            m_emailMatches.Sort(delegate(emailMatch x, emailMatch y)
            {
                // Candidates found after an email label sort ahead of unlabelled ones; List.Sort
                // is not stable, so order among equals is not guaranteed.
                int rCompare = y.hasToken.CompareTo(x.hasToken);
                if (rCompare != 0)
                {
                    return rCompare;
                }
                else
                {
                    return y.hasToken.CompareTo(x.hasToken);
                }
            });

            if (m_emailMatches.Count > 0)
            {
                // An empty string means no candidate survived; Parse then leaves the field text
                // unset.
                return m_emailMatches[0].value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Blanks every kept candidate, not only the returned one, with spaces of the same length
        /// so later offsets in the text stay valid.
        /// </summary>
        private string Whiteout(string input)
        {
            //remove all matched terms before passing the string back
            foreach (emailMatch match in m_emailMatches)
            {
                // A start of -1 ends the loop early and returns the text with only the earlier
                // matches blanked.
                if (match.startIdx == -1)
                {
                    return input; //short circuit the code snippet if cross validation failed.
                }
                input = input.Remove(match.startIdx, match.length);
                input = input.Insert(match.startIdx, new string(' ', match.length));
            }
            return input;
        }

        #endregion ParserImplementations

        // representative struct of information gathered from pattern matching the text.
        private struct emailMatch
        {
            public int startIdx;
            public int length;
            public string value;
            public bool hasToken;

            public emailMatch(int startIdx, int length, string value, bool hasToken)
            {
                this.startIdx = startIdx;
                this.length = length;
                this.value = value;
                this.hasToken = hasToken;
            }
        }
    }
}
