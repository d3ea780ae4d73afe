using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Finds the company on a card among the lines the other parsers left: a line with a company
    /// word (Inc, LLC, Corporation...), else the line that best matches the web or e-mail domain,
    /// else the words the domain abbreviates, else the first line left.
    /// </summary>
    public class NeatBusinessCardCompanyParser : BusinessCardCompanyParserBase<INeatBusinessCardCompanyField>, INeatBusinessCardCompanyParser
    {
        #region Fields

        private INeatBusinessCardAddressField m_address;
        private INeatBusinessCardNameField m_name;
        private ITextField m_emailAddress;
        private ITextField m_website;
        private string m_originalText = string.Empty;

        #endregion

        #region Properties

        public INeatBusinessCardAddressField Address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public INeatBusinessCardNameField Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public ITextField EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }

        /// <summary>
        /// The card text as recognised, before the other parsers took their parts out.
        /// </summary>
        public string OriginalText
        {
            get { return m_originalText; }
            set { m_originalText = value ?? string.Empty; }
        }

        public ITextField Website
        {
            get { return m_website; }
            set { m_website = value; }
        }

        #endregion

        #region ParserImplementations

        /// <summary>
        /// Parses the text left by the other parsers for the company name.
        /// </summary>
        /// <param name="text">The card text left; with cleanInput the company line is blanked out</param>
        /// <param name="cleanInput">Whether to blank out what was found</param>
        /// <returns>The company field; empty when no line is left</returns>
        public override INeatBusinessCardCompanyField Parse(ref string text, bool cleanInput)
        {
            INeatBusinessCardCompanyField companyField = new NeatBusinessCardCompanyField();
            List<Match> lines = new List<Match>();
            foreach (Match line in Regex.Matches(text, @"^[^\r\n]*", RegexOptions.Multiline))
            {
                if (Regex.IsMatch(line.Value, @"[A-Za-z]{2,}"))
                    lines.Add(line);
            }
            if (lines.Count == 0)
                return companyField;

            Match found = null;
            string company = null;
            float confidence = 0f;

            // 1. A line that names itself a company.
            foreach (Match line in lines)
            {
                if (Regex.IsMatch(line.Value, NeatBusinessCardNameParser.CompanyWords, RegexOptions.IgnoreCase))
                {
                    found = line;
                    confidence = 0.9f;
                    break;
                }
            }

            string domain = GetDomain();
            // 2. The line most like the domain of the web site or e-mail address.
            if (found == null && domain != string.Empty)
            {
                foreach (Match line in lines)
                {
                    foreach (FuzzySearch.matchResult result in FuzzySearch.Match(line.Value.Trim(), domain, true, 0.7f))
                    {
                        if (result.score > confidence)
                        {
                            found = line;
                            confidence = result.score * 0.9f;
                        }
                    }
                }
            }

            // 3. The words of the card that the domain abbreviates (acme.com for "A C M E").
            if (found == null && domain != string.Empty && domain.Length <= 6)
            {
                AcronymFinder.AcronymDefinition definition = AcronymFinder.FindAcronymDefinition(domain, text, true, new StopWordHandler(), 0.8f);
                if (definition.definition != string.Empty)
                {
                    company = definition.definition;
                    confidence = 0.5f;
                }
            }

            // 4. The first line left over.
            if (found == null && company == null)
            {
                found = lines[0];
                confidence = 0.3f;
            }

            if (found != null)
            {
                company = found.Value.Trim();
                if (cleanInput)
                    text = text.Substring(0, found.Index) + new string(' ', found.Length) + text.Substring(found.Index + found.Length);
            }

            companyField.Text = CaseParser.setCase(company, enumCardField.COMPANY_NAME);
            companyField.Confidence = confidence;
            return companyField;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The name part of the web site's host, or of the e-mail domain: acme-widgets for
        /// www.acme-widgets.com. Empty when neither was found.
        /// </summary>
        private string GetDomain()
        {
            string host = string.Empty;
            if (m_website != null && !string.IsNullOrEmpty(m_website.Text))
                host = m_website.Text;
            else if (m_emailAddress != null && !string.IsNullOrEmpty(m_emailAddress.Text) && m_emailAddress.Text.Contains("@"))
                host = m_emailAddress.Text.Substring(m_emailAddress.Text.IndexOf('@') + 1);

            host = Regex.Replace(host, @"^(https?://)?(www\d?\.)?", "", RegexOptions.IgnoreCase);
            int slash = host.IndexOf('/');
            if (slash >= 0)
                host = host.Substring(0, slash);
            int dot = host.IndexOf('.');
            return dot > 0 ? host.Substring(0, dot) : host;
        }

        #endregion
    }
}
