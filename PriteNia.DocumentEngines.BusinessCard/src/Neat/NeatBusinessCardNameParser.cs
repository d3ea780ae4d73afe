using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Finds the person's name on a card: the first line made of two to four capitalised words
    /// (initials allowed) with no digits and no title or company words. Prefix and suffix are split
    /// off, and a line with title words next to the name becomes the title.
    /// </summary>
    public class NeatBusinessCardNameParser : BusinessCardNameParserBase<INeatBusinessCardNameField>, INeatBusinessCardNameParser
    {
        #region Word lists

        private const string sPrefixes = @"^(MR|MRS|MS|MISS|DR|PROF|REV|SIR)\.?$";
        private const string sSuffixes = @"^(JR|SR|II|III|IV|PHD|PH\.D|MD|M\.D|CPA|ESQ|MBA|DDS|RN|PE|CFA|JD)\.?,?$";

        internal const string TitleWords = @"\b(PRESIDENT|VICE|VP|CEO|CFO|COO|CTO|CIO|OWNER|FOUNDER|PARTNER|PRINCIPAL|DIRECTOR|MANAGER|MGR|HEAD|CHIEF|OFFICER|EXECUTIVE|SENIOR|SR\.|JUNIOR|ASSOCIATE|ASSISTANT|ENGINEER|DEVELOPER|CONSULTANT|ANALYST|ADVISOR|ADVISER|SPECIALIST|COORDINATOR|ADMINISTRATOR|REPRESENTATIVE|REP|SALES|MARKETING|ACCOUNT|ATTORNEY|LAWYER|ACCOUNTANT|AGENT|BROKER|DESIGNER|ARCHITECT|SUPERVISOR|LEAD|TECHNICIAN|EDITOR|PROFESSOR|SECRETARY|TREASURER|CHAIRMAN)\b";
        internal const string CompanyWords = @"\b(INC|INCORPORATED|LLC|L\.L\.C|LLP|LTD|LIMITED|CORP|CORPORATION|CO|COMPANY|GROUP|GMBH|PLC|AG|SA|ASSOCIATES|PARTNERS|SOLUTIONS|SYSTEMS|TECHNOLOGIES|TECHNOLOGY|INDUSTRIES|ENTERPRISES|CONSULTING|SERVICES|INTERNATIONAL|BANK|UNIVERSITY|HOSPITAL|AGENCY|STUDIO|LABS?|HOLDINGS)\b\.?";

        #endregion

        #region ParserImplementations

        /// <summary>
        /// Parses the card text for the person's name.
        /// </summary>
        /// <param name="text">The card text; with cleanInput the name and title lines are blanked out</param>
        /// <param name="cleanInput">Whether to blank out what was found</param>
        /// <returns>The name field; empty when no line looks like a name</returns>
        public override INeatBusinessCardNameField Parse(ref string text, bool cleanInput)
        {
            INeatBusinessCardNameField nameField = new NeatBusinessCardNameField();
            MatchCollection lines = Regex.Matches(text, @"^[^\r\n]*", RegexOptions.Multiline);

            for (int i = 0; i < lines.Count; i++)
            {
                List<string> words = SplitWords(lines[i].Value);
                if (!IsNameLine(lines[i].Value, words))
                    continue;

                if (Regex.IsMatch(words[0], sPrefixes, RegexOptions.IgnoreCase))
                {
                    nameField.Prefix.Text = CaseParser.setCase(words[0], enumCardField.PERSON_NAME);
                    nameField.Prefix.Confidence = 0.9f;
                    words.RemoveAt(0);
                }
                if (Regex.IsMatch(words[words.Count - 1], sSuffixes, RegexOptions.IgnoreCase))
                {
                    nameField.Suffix.Text = words[words.Count - 1].TrimEnd(',');
                    nameField.Suffix.Confidence = 0.9f;
                    words.RemoveAt(words.Count - 1);
                }

                string name = CaseParser.setCase(string.Join(" ", words.ToArray()), enumCardField.PERSON_NAME);
                string[] parts = name.Split(' ');
                nameField.First.Text = parts[0];
                nameField.Last.Text = parts[parts.Length - 1];
                nameField.Middle.Text = string.Join(" ", parts, 1, parts.Length - 2);
                nameField.First.Confidence = nameField.Last.Confidence = 0.8f;
                nameField.Middle.Confidence = nameField.Middle.Text == string.Empty ? 0f : 0.8f;

                nameField.Text = name;
                nameField.Confidence = 0.6f;

                // The title is looked for on the line below the name first, then on the line
                // above it.
                Match titleLine = FindTitleLine(lines, i + 1) ?? FindTitleLine(lines, i - 1);
                if (titleLine != null)
                {
                    nameField.Title.Text = CaseParser.setCase(titleLine.Value.Trim(), enumCardField.PERSON_TITLE);
                    nameField.Title.Confidence = 0.8f;
                    nameField.Confidence = 0.8f;
                }

                if (cleanInput)
                {
                    text = Whiteout(text, lines[i]);
                    if (titleLine != null)
                        text = Whiteout(text, titleLine);
                }
                break;
            }

            return nameField;
        }

        #endregion

        #region Helpers

        private static List<string> SplitWords(string line)
        {
            return new List<string>(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static bool IsNameLine(string line, List<string> words)
        {
            if (Regex.IsMatch(line, @"[0-9@/\\:]") || Regex.IsMatch(line, TitleWords + "|" + CompanyWords, RegexOptions.IgnoreCase))
                return false;

            int nameWords = 0;
            foreach (string word in words)
            {
                if (Regex.IsMatch(word, sPrefixes, RegexOptions.IgnoreCase) || Regex.IsMatch(word, sSuffixes, RegexOptions.IgnoreCase))
                    continue;
                // A capitalised word (hyphens and apostrophes allowed, as in O'Neil or Smith-Jones)
                // or an initial.
                if (!Regex.IsMatch(word, @"^[A-Z](?:[A-Za-z'\-]+|\.)?,?$"))
                    return false;
                nameWords++;
            }
            return nameWords >= 2 && nameWords <= 4;
        }

        private static Match FindTitleLine(MatchCollection lines, int index)
        {
            if (index < 0 || index >= lines.Count)
                return null;
            Match line = lines[index];
            if (line.Value.Trim() == string.Empty || Regex.IsMatch(line.Value, @"[0-9@]"))
                return null;
            // A title may hold a company word ("Chief Technology Officer"): the line is a title
            // when it has more title words than company words.
            int titleWords = Regex.Matches(line.Value, TitleWords, RegexOptions.IgnoreCase).Count;
            return titleWords > Regex.Matches(line.Value, CompanyWords, RegexOptions.IgnoreCase).Count ? line : null;
        }

        private static string Whiteout(string text, Match line)
        {
            return text.Substring(0, line.Index) + new string(' ', line.Length) + text.Substring(line.Index + line.Length);
        }

        #endregion
    }
}
