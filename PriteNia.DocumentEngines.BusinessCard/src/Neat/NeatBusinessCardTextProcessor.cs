/*
 * Turns raw business-card text into a result holding one value per field. Process pads the text
 * with blank lines and repairs broken lines and letter-spaced words. It then passes the same text
 * by ref through the phone, email, website, address, name and company parsers in that order, so
 * each parser sees the text as the earlier ones left it. A null parser is skipped, and any
 * exception a parser throws is swallowed, leaving that field unset. The company parser runs last
 * and is handed the original text along with the fields found before it.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public class NeatBusinessCardTextProcessor : BusinessCardTextProcessorBase<INeatBusinessCardTextProcessorResult,
        INeatBusinessCardNameParser, INeatBusinessCardNameField,
        INeatBusinessCardAddressParser, INeatBusinessCardAddressField,
        INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField,
        INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField,
        INeatBusinessCardEmailParser, INeatBusinessCardEmailField,
        INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField>, INeatBusinessCardTextProcessor
    {
        /// <summary>
        /// The parameterless constructor uses the default NeatBusinessCardParserFactory.
        /// </summary>
        public NeatBusinessCardTextProcessor() : this(new NeatBusinessCardParserFactory())
        {
        }

        public NeatBusinessCardTextProcessor(INeatBusinessCardParserFactory parserFactory) : base(parserFactory)
        {
        }

        public override INeatBusinessCardTextProcessorResult Process(string text)
        {
            // The unpadded, unrepaired input is kept for the company parser; a null text throws
            // here, before any parsing.
            var originalText = (string)text.Clone();
            INeatBusinessCardTextProcessorResult result = new NeatBusinessCardTextProcessorResult();
            //pad the text
            text = "\r\n\r\n\r\n " + text + "\r\n\r\n\r\n";

            //join common disconnected lines
            text = joinDisconnectedLines(text);

            //remove all spaces between single characters
            text = attachSeperatedCharacters(text);

            //start parsing all the fields

            //phone parse
            try
            {
                // ref lets each parser pass changed text on to the parsers after it, and a failure
                // in one parser does not stop the rest.
                if (PhoneParser != null)
                    result.Phone = PhoneParser.Parse(ref text, true);
            }
            catch { }

            //email
            try
            {
                if (EmailParser != null)
                    result.Email = EmailParser.Parse(ref text, true);
            }
            catch
            {
            }

            //website
            try
            {
                if (WebsiteParser != null)
                    result.Website = WebsiteParser.Parse(ref text, true);
            }
            catch
            {
            }

            //address
            try
            {
                if (AddressParser != null)
                    result.Address = AddressParser.Parse(ref text, true);
            }
            catch { }

            //name
            try
            {
                if (NameParser != null)
                    result.Name = NameParser.Parse(ref text, true);
            }
            catch { }

            //company
            try
            {
                if (CompanyParser != null)
                {
                    // The company parser gets the original text and every field found so far; a
                    // field whose parser failed or was skipped is passed as the result left it.
                    CompanyParser.OriginalText = originalText;
                    CompanyParser.Address = result.Address;
                    CompanyParser.EmailAddress = result.Email;
                    CompanyParser.Name = result.Name;
                    CompanyParser.Website = result.Website;

                    result.Company = CompanyParser.Parse(ref text, true);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Works on CRLF line breaks in three passes. It joins connector words to the lines around
        /// them, cuts runs of line breaks after a one-token line, and joins a capitalized line to a
        /// following line that starts with a capital. Finally it collapses runs of spaces.
        /// </summary>
        private string joinDisconnectedLines(string input)
        {
            //join lines that seperate 'of', 'and', '&','for'
            var sConnectors = new[] { "of", "and", "&", "for", "by" };
            for (var i = 0; i < sConnectors.Length; i++)
            {
                // Matches the connector as a whole word, with an optional line break (plus spaces
                // or tabs) on either side; removing the CRLFs turns "Society\r\n of \r\nArts" into
                // "Society of Arts".
                var x = System.Text.RegularExpressions.Regex.Matches(input, @"(?:(?:[ \t]*)(?:\r\n)(?:[ \t]*))?(?<![a-zA-Z0-9_])" + sConnectors[i] + @"(?![a-zA-Z0-9_])(?:(?:[ \t]*)(?:\r\n)(?:[ \t]*))?", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
                // Edits go from the last match to the first so the indexes of earlier matches stay
                // valid.
                for (var y = x.Count - 1; y >= 0; y--)
                {
                    var match = x[y];
                    var replace = System.Text.RegularExpressions.Regex.Replace(match.Value, "\r\n", "");
                    input = input.Remove(match.Index, match.Length);
                    input = input.Insert(match.Index, replace);
                }
            }
            //join lines that end in more than 2 linefeeds
            var yMatches = System.Text.RegularExpressions.Regex.Matches(input, @"(?:^[ \t]*[^ \t\n\r]{2,}(?'linefeeds'\r\n){2,}(?![ \t]*[^ \t\n\r]))", System.Text.RegularExpressions.RegexOptions.Multiline);
            // A match is a line holding one run of two or more non-blank characters followed by
            // two or more line breaks. The greedy group gives one break back so the lookahead
            // holds, so "AB\r\n\r\n\r\nCD" matches with two captured breaks.
            if (yMatches.Count != 0)
            {
                for (var z = yMatches.Count - 1; z >= 0; z--)
                {
                    // All captures except the last are removed, back to front, so the example
                    // becomes "AB\r\n\r\nCD".
                    for (var x = yMatches[z].Groups["linefeeds"].Captures.Count - 2; x >= 0; x--)
                    {
                        input = input.Remove(yMatches[z].Groups["linefeeds"].Captures[x].Index, yMatches[z].Groups["linefeeds"].Captures[x].Length);
                    }
                }
            }
            //join lines that don't have any space between them
            yMatches = System.Text.RegularExpressions.Regex.Matches(input, @"(?:^[ \t]*([A-Z][a-z\-_]*)+(?'spacing'[ \t]*\r\n(?=^[ \t]*[A-Z])))", System.Text.RegularExpressions.RegexOptions.Multiline);
            // Matches a line made only of capitalized word parts with no spaces between them,
            // followed by a line starting with a capital. Its trailing blanks and line break
            // become one space, so "Sales\r\nManager" becomes "Sales Manager".
            if (yMatches.Count != 0)
                for (var z = yMatches.Count - 1; z >= 0; z--)
                {
                    input = input.Remove(yMatches[z].Groups["spacing"].Index, yMatches[z].Groups["spacing"].Length);
                    input = input.Insert(yMatches[z].Groups["spacing"].Index, " ");
                }

            // Collapses each run of two or more spaces, including any left by the joins, to one
            // space; tabs are kept.
            input = System.Text.RegularExpressions.Regex.Replace(input, @"[ ]{2,}", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return input;
        }

        private string attachSeperatedCharacters(string input)
        //search everything that appears to be space seperated characters.
        //it searches based on the idea that there are at most 2 spaces/tabs between characters and attaches them if there are 3 instances of this
        //special characters like linefeeds break the attachment
        {
            // A match is three or more units. Each unit is one or two ASCII letters or digits not
            // preceded by another, followed by one or two separators that are blank runs or one or
            // two CR/LF characters, so "a b c\r\n" matches as a whole.
            var spacedAlpha = System.Text.RegularExpressions.Regex.Matches(input, @"(?:(?<![a-zA-Z0-9])[a-zA-Z0-9]{1,2}(?:(?'spaces'[ \t]+)|(?:[\n\r]{1,2})){1,2}){3,}");
            // Matches are handled last to first so earlier indexes stay valid; a match whose
            // separators are all line breaks has no spaces captures and is left unchanged.
            for (var x = spacedAlpha.Count - 1; x >= 0; x--)
            {
                var alpha = spacedAlpha[x];
                //take average space to decide on amount between characters
                if (alpha.Groups["spaces"].Captures.Count != 0)
                {
                    var total = 0;
                    foreach (System.Text.RegularExpressions.Capture spaces in alpha.Groups["spaces"].Captures)
                    {
                        // A capture that is exactly one tab counts as 4 and any other run counts
                        // its characters; the average uses integer division. For "a b  c d " the
                        // runs 1, 2, 1 and 1 total 5, giving an average of 1, so the single spaces
                        // go, the double space becomes one, and the result is "ab cd".
                        total += spaces.Value == "\t" ? 4 : spaces.Length;
                    }
                    var average = total / alpha.Groups["spaces"].Captures.Count;
                    // Only whole runs no wider than the average are removed, so a wider word gap is
                    // left for the replace below.
                    var replace = System.Text.RegularExpressions.Regex.Replace(alpha.Value, @"(?<![ \t])[ \t]{1," + average + @"}(?![ \t])", "");
                    // The minimum is one more than the average, so an average of 1 makes the
                    // quantifier {2,}.
                    replace = System.Text.RegularExpressions.Regex.Replace(replace, @"[ \t]{" + (average + 1) + @",}", " ");
                    input = input.Remove(alpha.Index, alpha.Length);
                    input = input.Insert(alpha.Index, replace);
                }
            }
            return input;
        }
    }
}
