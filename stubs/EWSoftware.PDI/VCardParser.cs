// Stand-in for EWSoftware.PDI (Personal Data Interchange): reading vCard files (3.0, and the
// plain type parameters of 2.1) into VCard objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Properties;

namespace EWSoftware.PDI.Parser
{
    /// <summary>
    /// Thrown when the text is not a well-formed vCard.
    /// </summary>
    [Serializable]
    public class PDIParserException : Exception
    {
        public PDIParserException(int lineNumber, string message)
            : base("Line " + lineNumber + ": " + message)
        {
        }
    }

    public static class VCardParser
    {
        /// <summary>
        /// Reads every card of the file. Properties the cards have but VCard does not keep are
        /// skipped.
        /// </summary>
        public static VCardCollection ParseFromFile(string filename)
        {
            string sText = File.ReadAllText(filename);
            // Unfold: a line break followed by a space or tab continues the line before.
            string[] arrLines = sText.Replace("\r\n", "\n").Replace("\n ", "").Replace("\n\t", "").Split('\n');

            VCardCollection oCards = new VCardCollection();
            VCard oCard = null;
            for (int i = 0; i < arrLines.Length; i++)
            {
                string sLine = arrLines[i].TrimEnd('\r');
                if (sLine.Trim().Length == 0)
                {
                    continue;
                }
                int iColon = sLine.IndexOf(':');
                if (iColon <= 0)
                {
                    throw new PDIParserException(i + 1, "A property line needs a name and a colon.");
                }
                List<string> lstNameAndParameters = sLine.Substring(0, iColon).Split(';').ToList();
                string sName = lstNameAndParameters[0].Trim().ToUpperInvariant();
                // A group prefix ("item1.TEL") does not change the property.
                sName = sName.Substring(sName.LastIndexOf('.') + 1);
                string sValue = sLine.Substring(iColon + 1);

                if (sName == "BEGIN" && sValue.Trim().Equals("VCARD", StringComparison.OrdinalIgnoreCase))
                {
                    if (oCard != null)
                    {
                        throw new PDIParserException(i + 1, "BEGIN:VCARD inside a card.");
                    }
                    oCard = new VCard();
                }
                else if (oCard == null)
                {
                    throw new PDIParserException(i + 1, "The property " + sName + " is outside BEGIN:VCARD/END:VCARD.");
                }
                else if (sName == "END")
                {
                    oCards.Add(oCard);
                    oCard = null;
                }
                else
                {
                    ReadProperty(oCard, sName, Types(lstNameAndParameters.Skip(1)), sValue);
                }
            }
            if (oCard != null)
            {
                throw new PDIParserException(arrLines.Length, "END:VCARD is missing.");
            }
            return oCards;
        }

        private static void ReadProperty(VCard oCard, string sName, List<string> lstTypes, string sValue)
        {
            List<string> lstParts = VCardText.SplitUnescaped(sValue, ';');
            switch (sName)
            {
                case "N":
                    oCard.Name.FamilyName = Part(lstParts, 0);
                    oCard.Name.GivenName = Part(lstParts, 1);
                    oCard.Name.AdditionalNames = Part(lstParts, 2);
                    oCard.Name.NamePrefix = Part(lstParts, 3);
                    oCard.Name.NameSuffix = Part(lstParts, 4);
                    break;
                case "NICKNAME":
                    foreach (string sNickname in VCardText.SplitUnescaped(sValue, ',').Select(Text).Where(s => s.Length > 0))
                    {
                        oCard.Nickname.Nicknames.Add(sNickname);
                    }
                    break;
                case "TITLE":
                    oCard.Title.Value = Text(sValue);
                    break;
                case "ORG":
                    oCard.Organization.Name = Part(lstParts, 0);
                    break;
                case "EMAIL":
                    EMailTypes eEMailTypes = Flags<EMailTypes>(lstTypes);
                    oCard.EMailAddresses.Add(eEMailTypes == EMailTypes.None ? EMailTypes.Internet : eEMailTypes, Text(sValue));
                    break;
                case "TEL":
                    PhoneTypes ePhoneTypes = Flags<PhoneTypes>(lstTypes);
                    oCard.Telephones.Add(ePhoneTypes == PhoneTypes.None ? PhoneTypes.Voice : ePhoneTypes, Text(sValue));
                    break;
                case "ADR":
                    oCard.Addresses.Add(new AddressProperty
                                        {
                                            ExtendedAddress = Part(lstParts, 1),
                                            StreetAddress = Part(lstParts, 2),
                                            Locality = Part(lstParts, 3),
                                            Region = Part(lstParts, 4),
                                            PostalCode = Part(lstParts, 5),
                                            Country = Part(lstParts, 6)
                                        });
                    break;
                case "URL":
                    oCard.Url.Value = Text(sValue);
                    break;
                case "REV":
                    DateTime dtRevision;
                    if (DateTime.TryParseExact(sValue.Trim(), new[] { "yyyy-MM-dd'T'HH:mm:ss'Z'", "yyyyMMdd'T'HHmmss'Z'", "yyyy-MM-dd", "yyyyMMdd" },
                                               CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out dtRevision))
                    {
                        oCard.LastRevision.DateTimeValue = sValue.Trim().EndsWith("Z") ? DateTime.SpecifyKind(dtRevision, DateTimeKind.Utc).ToLocalTime() : dtRevision;
                    }
                    break;
                case "PHOTO":
                    oCard.Photo.EncodedValue = sValue;
                    oCard.Photo.ImageType = lstTypes.FirstOrDefault();
                    break;
                case "NOTE":
                    oCard.Notes.Add(new NoteProperty { Value = Text(sValue) });
                    break;
                case "CATEGORIES":
                    oCard.Categories.CategoriesString = Text(sValue);
                    break;
                default:
                    if (sName.StartsWith("X-"))
                    {
                        oCard.CustomProperties.Add(new CustomProperty(sName) { Value = Text(sValue) });
                    }
                    break;
            }
        }

        /// <summary>
        /// The TYPE values of the parameters: "TYPE=WORK,VOICE", "TYPE=WORK;TYPE=VOICE" or the bare
        /// "WORK;VOICE" of vCard 2.1.
        /// </summary>
        private static List<string> Types(IEnumerable<string> parameters)
        {
            List<string> lstTypes = new List<string>();
            foreach (string sParameter in parameters)
            {
                int iEquals = sParameter.IndexOf('=');
                if (iEquals < 0)
                {
                    lstTypes.Add(sParameter.Trim().ToUpperInvariant());
                }
                else if (sParameter.Substring(0, iEquals).Trim().Equals("TYPE", StringComparison.OrdinalIgnoreCase))
                {
                    lstTypes.AddRange(sParameter.Substring(iEquals + 1).Trim('"').Split(',').Select(s => s.Trim().ToUpperInvariant()));
                }
            }
            return lstTypes;
        }

        private static T Flags<T>(List<string> lstTypes)
        {
            int iFlags = 0;
            foreach (T eFlag in Enum.GetValues(typeof(T)))
            {
                if (lstTypes.Contains(VCardText.TypeToken(eFlag.ToString())))
                {
                    iFlags |= Convert.ToInt32(eFlag);
                }
            }
            return (T)Enum.ToObject(typeof(T), iFlags);
        }

        /// <summary>
        /// A component of a structured value, unescaped; null when empty.
        /// </summary>
        private static string Part(List<string> lstParts, int iIndex)
        {
            string sPart = iIndex < lstParts.Count ? Text(lstParts[iIndex]) : "";
            return sPart.Length == 0 ? null : sPart;
        }

        private static string Text(string sValue)
        {
            return VCardText.Unescape(sValue);
        }
    }
}
