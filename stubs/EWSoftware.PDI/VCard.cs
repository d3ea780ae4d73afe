// Stand-in for EWSoftware.PDI (Personal Data Interchange): the vCard object and collection and
// their writing as vCard 3.0 text (RFC 2426: escaped text, folded lines, CRLF line ends).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using EWSoftware.PDI.Properties;

namespace EWSoftware.PDI.Objects
{
    /// <summary>
    /// One contact card.
    /// </summary>
    public class VCard
    {
        private readonly NameProperty _name = new NameProperty();
        private readonly TitleProperty _title = new TitleProperty();
        private readonly NicknameProperty _nickname = new NicknameProperty();
        private readonly OrganizationProperty _organization = new OrganizationProperty();
        private readonly EMailPropertyCollection _eMailAddresses = new EMailPropertyCollection();
        private readonly PhonePropertyCollection _telephones = new PhonePropertyCollection();
        private readonly AddressPropertyCollection _addresses = new AddressPropertyCollection();
        private readonly UrlProperty _url = new UrlProperty();
        private readonly LastRevisionProperty _lastRevision = new LastRevisionProperty();
        private readonly PhotoProperty _photo = new PhotoProperty();
        private readonly NotePropertyCollection _notes = new NotePropertyCollection();
        private readonly CategoriesProperty _categories = new CategoriesProperty();
        private readonly CustomPropertyCollection _customProperties = new CustomPropertyCollection();

        public NameProperty Name { get { return _name; } }

        public TitleProperty Title { get { return _title; } }

        public NicknameProperty Nickname { get { return _nickname; } }

        public OrganizationProperty Organization { get { return _organization; } }

        public EMailPropertyCollection EMailAddresses { get { return _eMailAddresses; } }

        public PhonePropertyCollection Telephones { get { return _telephones; } }

        public AddressPropertyCollection Addresses { get { return _addresses; } }

        public UrlProperty Url { get { return _url; } }

        public LastRevisionProperty LastRevision { get { return _lastRevision; } }

        public PhotoProperty Photo { get { return _photo; } }

        public NotePropertyCollection Notes { get { return _notes; } }

        public CategoriesProperty Categories { get { return _categories; } }

        public CustomPropertyCollection CustomProperties { get { return _customProperties; } }

        /// <summary>
        /// Writes the card as vCard 3.0 text; properties without a value are left out.
        /// </summary>
        public void WriteToStream(TextWriter tw)
        {
            VCardText.WriteLine(tw, "BEGIN:VCARD");
            // The version line is always 3.0 in this stub, unlike the PDI VCard, whose Version
            // property also lets it write vCard 2.1.
            VCardText.WriteLine(tw, "VERSION:3.0");
            VCardText.WriteLine(tw, "N:" + VCardText.Structured(_name.FamilyName, _name.GivenName, _name.AdditionalNames, _name.NamePrefix, _name.NameSuffix));
            VCardText.WriteLine(tw, "FN:" + VCardText.Escape(FormattedName()));

            List<string> lstNicknames = _nickname.Nicknames.Cast<string>().Where(s => !string.IsNullOrEmpty(s)).ToList();
            if (lstNicknames.Count > 0)
            {
                VCardText.WriteLine(tw, "NICKNAME:" + string.Join(",", lstNicknames.Select(VCardText.Escape).ToArray()));
            }
            WriteText(tw, "TITLE", _title.Value);
            WriteText(tw, "ORG", _organization.Name);
            foreach (EMailProperty oEMail in _eMailAddresses.Where(e => !string.IsNullOrEmpty(e.Value)))
            {
                VCardText.WriteLine(tw, "EMAIL" + VCardText.TypeParameter(oEMail.EMailTypes) + ":" + VCardText.Escape(oEMail.Value));
            }
            foreach (PhoneProperty oPhone in _telephones.Where(p => !string.IsNullOrEmpty(p.Value)))
            {
                VCardText.WriteLine(tw, "TEL" + VCardText.TypeParameter(oPhone.PhoneTypes) + ":" + VCardText.Escape(oPhone.Value));
            }
            foreach (AddressProperty oAddress in _addresses)
            {
                VCardText.WriteLine(tw, "ADR:" + VCardText.Structured("", oAddress.ExtendedAddress, oAddress.StreetAddress, oAddress.Locality,
                                                                      oAddress.Region, oAddress.PostalCode, oAddress.Country));
            }
            WriteText(tw, "URL", _url.Value);
            if (_lastRevision.DateTimeValue != DateTime.MinValue)
            {
                VCardText.WriteLine(tw, "REV:" + _lastRevision.DateTimeValue.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"));
            }
            if (!string.IsNullOrEmpty(_photo.EncodedValue))
            {
                VCardText.WriteLine(tw, "PHOTO;ENCODING=b" + (string.IsNullOrEmpty(_photo.ImageType) ? "" : ";TYPE=" + _photo.ImageType) + ":" + _photo.EncodedValue);
            }
            foreach (NoteProperty oNote in _notes)
            {
                WriteText(tw, "NOTE", oNote.Value);
            }
            if (!string.IsNullOrEmpty(_categories.CategoriesString))
            {
                // The string is already a comma-separated list, so its commas are kept.
                VCardText.WriteLine(tw, "CATEGORIES:" + VCardText.Escape(_categories.CategoriesString).Replace("\\,", ","));
            }
            foreach (CustomProperty oCustom in _customProperties)
            {
                WriteText(tw, oCustom.CustomName.ToUpperInvariant(), oCustom.Value);
            }
            VCardText.WriteLine(tw, "END:VCARD");
        }

        private string FormattedName()
        {
            string sName = string.Join(" ", new[] { _name.NamePrefix, _name.GivenName, _name.AdditionalNames, _name.FamilyName, _name.NameSuffix }
                                                .Where(s => !string.IsNullOrEmpty(s)).ToArray());
            return sName.Length > 0 ? sName : (_organization.Name ?? "");
        }

        private static void WriteText(TextWriter tw, string sName, string sValue)
        {
            if (!string.IsNullOrEmpty(sValue))
            {
                VCardText.WriteLine(tw, sName + ":" + VCardText.Escape(sValue));
            }
        }
    }

    /// <summary>
    /// Several cards, written one after another into one file.
    /// </summary>
    public class VCardCollection : Collection<VCard>
    {
        public void WriteToStream(TextWriter tw)
        {
            foreach (VCard oCard in this)
            {
                oCard.WriteToStream(tw);
            }
        }
    }

    /// <summary>
    /// The text rules of RFC 2426 shared by writing and parsing.
    /// </summary>
    internal static class VCardText
    {
        private const int iMAX_LINE = 75;

        internal static void WriteLine(TextWriter tw, string sLine)
        {
            // Long lines are folded: the rest continues on lines that start with a space.
            int iStart = 0;
            int iLength = Math.Min(iMAX_LINE, sLine.Length);
            while (true)
            {
                if (iStart + iLength < sLine.Length && char.IsHighSurrogate(sLine[iStart + iLength - 1]))
                {
                    iLength--;
                }
                tw.Write((iStart == 0 ? "" : " ") + sLine.Substring(iStart, iLength) + "\r\n");
                iStart += iLength;
                if (iStart >= sLine.Length)
                {
                    break;
                }
                iLength = Math.Min(iMAX_LINE - 1, sLine.Length - iStart);
            }
        }

        internal static string Escape(string sValue)
        {
            return (sValue ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,")
                                 .Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }

        internal static string Unescape(string sValue)
        {
            StringBuilder oText = new StringBuilder();
            for (int i = 0; i < sValue.Length; i++)
            {
                if (sValue[i] == '\\' && i + 1 < sValue.Length)
                {
                    char cNext = sValue[++i];
                    oText.Append(cNext == 'n' || cNext == 'N' ? '\n' : cNext);
                }
                else
                {
                    oText.Append(sValue[i]);
                }
            }
            return oText.ToString();
        }

        internal static string Structured(params string[] arrParts)
        {
            return string.Join(";", arrParts.Select(Escape).ToArray());
        }

        /// <summary>
        /// Splits a structured value at the semicolons that are not escaped; the parts stay
        /// escaped.
        /// </summary>
        internal static List<string> SplitUnescaped(string sValue, char cSeparator)
        {
            List<string> lstParts = new List<string>();
            int iStart = 0;
            for (int i = 0; i < sValue.Length; i++)
            {
                if (sValue[i] == '\\')
                {
                    i++;
                }
                else if (sValue[i] == cSeparator)
                {
                    lstParts.Add(sValue.Substring(iStart, i - iStart));
                    iStart = i + 1;
                }
            }
            lstParts.Add(sValue.Substring(iStart));
            return lstParts;
        }

        /// <summary>
        /// ";TYPE=WORK,VOICE" for the flags set, or "" for none.
        /// </summary>
        internal static string TypeParameter(Enum eTypes)
        {
            List<string> lstTypes = new List<string>();
            foreach (Enum eFlag in Enum.GetValues(eTypes.GetType()))
            {
                if (Convert.ToInt32(eFlag) != 0 && eTypes.HasFlag(eFlag))
                {
                    lstTypes.Add(TypeToken(eFlag.ToString()));
                }
            }
            return lstTypes.Count == 0 ? "" : ";TYPE=" + string.Join(",", lstTypes.ToArray());
        }

        internal static string TypeToken(string sFlagName)
        {
            return sFlagName == "Message" ? "MSG" : (sFlagName == "Preferred" ? "PREF" : sFlagName.ToUpperInvariant());
        }
    }
}
