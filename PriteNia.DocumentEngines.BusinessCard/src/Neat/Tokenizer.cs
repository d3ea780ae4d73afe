/*
 * Splits text into word tokens, runs of letters, digits and underscores between word boundaries,
 * in order of appearance.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    internal static class Tokenizer
    {
        public static List<string> Tokenize(string input)
        {
            List<string> tokenized;
            string pattern = @"\b\w+\b";
            // Example: "Jo-Ann's Cafe" yields Jo, Ann, s and Cafe. Regex.Matches throws on a null
            // input, so callers must pass a string.
            MatchCollection matches = Regex.Matches(input, pattern);
            tokenized = new List<string>();
            foreach (Match match in matches)
            {
                if (match.Value != string.Empty)
                {
                    tokenized.Add(match.Value);
                }
            }
            return tokenized;
        }

    }
}
