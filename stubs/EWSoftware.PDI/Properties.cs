// Stand-in for EWSoftware.PDI (Personal Data Interchange): the vCard properties a card holds,
// their collections and the telephone and e-mail type flags of RFC 2426.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace EWSoftware.PDI.Properties
{
    /// <summary>
    /// Telephone types (TEL;TYPE=...). A number written with no type reads back as Voice, the
    /// RFC's default.
    /// </summary>
    [Flags]
    public enum PhoneTypes
    {
        None = 0,
        Home = 0x0001,
        Message = 0x0002,
        Work = 0x0004,
        Preferred = 0x0008,
        Voice = 0x0010,
        Fax = 0x0020,
        Cell = 0x0040,
        Video = 0x0080,
        Pager = 0x0100,
        BBS = 0x0200,
        Modem = 0x0400,
        Car = 0x0800,
        ISDN = 0x1000,
        PCS = 0x2000
    }

    /// <summary>
    /// E-mail types (EMAIL;TYPE=...). An address written with no type reads back as Internet.
    /// </summary>
    [Flags]
    public enum EMailTypes
    {
        None = 0,
        Internet = 0x0001,
        X400 = 0x0002,
        Preferred = 0x0004
    }

    /// <summary>
    /// A property holding one text value; null when the card does not have it.
    /// </summary>
    public class TextProperty
    {
        public string Value { get; set; }
    }

    public class TitleProperty : TextProperty
    {
    }

    public class UrlProperty : TextProperty
    {
    }

    public class NoteProperty : TextProperty
    {
    }

    /// <summary>
    /// An X- property, e.g. X-MIRATRO-CATE, with its text value.
    /// </summary>
    public class CustomProperty : TextProperty
    {
        public CustomProperty(string customName)
        {
            CustomName = customName;
        }

        public string CustomName { get; private set; }
    }

    public class NameProperty
    {
        public string FamilyName { get; set; }

        public string GivenName { get; set; }

        public string AdditionalNames { get; set; }

        public string NamePrefix { get; set; }

        public string NameSuffix { get; set; }
    }

    public class NicknameProperty
    {
        private readonly StringCollection _nicknames = new StringCollection();

        public StringCollection Nicknames
        {
            get { return _nicknames; }
        }
    }

    public class OrganizationProperty
    {
        public string Name { get; set; }
    }

    public class AddressProperty
    {
        public string ExtendedAddress { get; set; }

        public string StreetAddress { get; set; }

        public string Locality { get; set; }

        public string Region { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }
    }

    public class PhoneProperty : TextProperty
    {
        public PhoneTypes PhoneTypes { get; set; }
    }

    public class EMailProperty : TextProperty
    {
        public EMailTypes EMailTypes { get; set; }
    }

    /// <summary>
    /// REV: when the card was last changed; DateTime.MinValue when the card does not say.
    /// </summary>
    public class LastRevisionProperty
    {
        public DateTime DateTimeValue { get; set; }
    }

    /// <summary>
    /// PHOTO: the picture as already encoded (base 64) text and its type, e.g. "JPEG".
    /// </summary>
    public class PhotoProperty
    {
        public string EncodedValue { get; set; }

        public string ImageType { get; set; }
    }

    /// <summary>
    /// CATEGORIES: the card's categories as one comma-separated string.
    /// </summary>
    public class CategoriesProperty
    {
        public string CategoriesString { get; set; }
    }

    public class PhonePropertyCollection : Collection<PhoneProperty>
    {
        public PhoneProperty Add(string phoneNumber)
        {
            return Add(PhoneTypes.None, phoneNumber);
        }

        public PhoneProperty Add(PhoneTypes phoneTypes, string phoneNumber)
        {
            PhoneProperty oPhone = new PhoneProperty { PhoneTypes = phoneTypes, Value = phoneNumber };
            Add(oPhone);
            return oPhone;
        }
    }

    public class EMailPropertyCollection : Collection<EMailProperty>
    {
        public EMailProperty Add(EMailTypes emailTypes, string emailAddress)
        {
            EMailProperty oEMail = new EMailProperty { EMailTypes = emailTypes, Value = emailAddress };
            Add(oEMail);
            return oEMail;
        }
    }

    public class AddressPropertyCollection : Collection<AddressProperty>
    {
    }

    public class NotePropertyCollection : Collection<NoteProperty>
    {
    }

    public class CustomPropertyCollection : Collection<CustomProperty>
    {
    }
}
