using System;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Finds the phone numbers on a card and sorts them by the label in front of them: cell and
    /// mobile numbers, fax numbers, and the rest as primary, secondary and other in card order.
    /// </summary>
    public class NeatBusinessCardPhoneParser : BusinessCardPhoneParserBase<INeatBusinessCardPhoneField>, INeatBusinessCardPhoneParser
    {
        #region Patterns

        // An optional label, then a North American number (optional country code and area code in
        // brackets, groups split by space, dot or dash) or an international one, then an extension.
        private const string sPhonePattern =
            @"(?:(?<label>[A-Za-z]+\.?)[ \t]*[:.\-]?[ \t]*)?" +
            @"(?<number>(?:\+?1[ .\-]?)?\(?\d{3}\)?[ .\-]?\d{3}[ .\-]\d{4}|\+\d{1,3}(?:[ .\-]?\(?\d{1,4}\)?){2,4}[ .\-]?\d{2,4})" +
            @"(?<ext>[ \t]*(?:x|ext\.?|extension)[ \t]*\d{1,5})?";

        private const string sMobileLabels = @"^(C|CELL|M|MOB|MOBILE|CELLULAR)\.?$";
        private const string sFaxLabels = @"^(F|FAX|FX|FACSIMILE)\.?$";

        #endregion

        #region ParserImplementations

        /// <summary>
        /// Parses the card text for phone numbers.
        /// </summary>
        /// <param name="text">The card text; with cleanInput the numbers and labels found are blanked out</param>
        /// <param name="cleanInput">Whether to blank out what was found</param>
        /// <returns>The phone field; its own text is the primary number</returns>
        public override INeatBusinessCardPhoneField Parse(ref string text, bool cleanInput)
        {
            INeatBusinessCardPhoneField phoneField = new NeatBusinessCardPhoneField();
            string workText = text;

            foreach (Match m in Regex.Matches(text, sPhonePattern, RegexOptions.IgnoreCase))
            {
                string label = m.Groups["label"].Value.ToUpper();
                // A word in front that is no phone label stays in the text for the other parsers.
                bool knownLabel = IsPhoneLabel(label);
                string number = (m.Groups["number"].Value + m.Groups["ext"].Value).Trim();
                ITextField slot;

                if (Regex.IsMatch(label, sMobileLabels))
                    slot = phoneField.Mobile;
                else if (Regex.IsMatch(label, sFaxLabels))
                    slot = phoneField.Fax;
                else if (phoneField.PrimaryPhone.Text == string.Empty)
                    slot = phoneField.PrimaryPhone;
                else if (phoneField.SecondaryPhone.Text == string.Empty)
                    slot = phoneField.SecondaryPhone;
                else
                    slot = phoneField.Other;

                // A second number for a slot already filled goes to Other, unless Other is taken.
                if (slot.Text != string.Empty)
                    slot = phoneField.Other;
                if (slot.Text != string.Empty)
                    continue;

                slot.Text = number;
                slot.Confidence = knownLabel || label == string.Empty ? 0.9f : 0.7f;

                int start = knownLabel ? m.Index : m.Groups["number"].Index;
                int length = m.Index + m.Length - start;
                workText = workText.Substring(0, start) + new string(' ', length) + workText.Substring(start + length);
            }

            phoneField.Text = phoneField.PrimaryPhone.Text;
            phoneField.Confidence = phoneField.PrimaryPhone.Confidence;

            if (cleanInput)
            {
                text = workText;
            }

            return phoneField;
        }

        private static bool IsPhoneLabel(string label)
        {
            return Regex.IsMatch(label, sMobileLabels) || Regex.IsMatch(label, sFaxLabels) ||
                   Regex.IsMatch(label, @"^(T|TEL|TELE|PH|PHONE|P|O|OFF|OFFICE|D|DIR|DIRECT|MAIN|W|WORK|B|BUS|BUSINESS|H|HOME|VOICE|TOLL|FREE)\.?$");
        }

        #endregion
    }
}
