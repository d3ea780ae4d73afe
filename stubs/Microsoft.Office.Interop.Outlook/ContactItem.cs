// Stand-in for Microsoft.Office.Interop.Outlook, the Outlook host program: a contact of the
// contacts folder, stored in the stand-in's data file when saved.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// A contact: its fields, its categories (a comma-separated list) and the EntryID and times
    /// Outlook gives it when it is saved.
    /// </summary>
    public class ContactItem
    {
        private readonly Dictionary<string, string> _fields = new Dictionary<string, string>();

        internal ContactItem()
        {
        }

        internal ContactItem(XElement oContact)
        {
            foreach (XAttribute oField in oContact.Attributes())
            {
                _fields[oField.Name.LocalName] = oField.Value;
            }
        }

        public string EntryID { get { return Get(); } }

        public DateTime CreationTime { get { return Time(); } }

        public DateTime LastModificationTime { get { return Time(); } }

        public string Title { get { return Get(); } set { Set(value); } }

        public string FirstName { get { return Get(); } set { Set(value); } }

        public string MiddleName { get { return Get(); } set { Set(value); } }

        public string LastName { get { return Get(); } set { Set(value); } }

        public string Suffix { get { return Get(); } set { Set(value); } }

        public string NickName { get { return Get(); } set { Set(value); } }

        public string CompanyName { get { return Get(); } set { Set(value); } }

        public string JobTitle { get { return Get(); } set { Set(value); } }

        public string Email1Address { get { return Get(); } set { Set(value); } }

        public string BusinessTelephoneNumber { get { return Get(); } set { Set(value); } }

        public string Business2TelephoneNumber { get { return Get(); } set { Set(value); } }

        public string MobileTelephoneNumber { get { return Get(); } set { Set(value); } }

        public string BusinessFaxNumber { get { return Get(); } set { Set(value); } }

        public string HomeTelephoneNumber { get { return Get(); } set { Set(value); } }

        public string PagerNumber { get { return Get(); } set { Set(value); } }

        public string OtherTelephoneNumber { get { return Get(); } set { Set(value); } }

        public string BusinessAddressStreet { get { return Get(); } set { Set(value); } }

        public string BusinessAddressCity { get { return Get(); } set { Set(value); } }

        public string BusinessAddressState { get { return Get(); } set { Set(value); } }

        public string BusinessAddressPostalCode { get { return Get(); } set { Set(value); } }

        public string BusinessAddressCountry { get { return Get(); } set { Set(value); } }

        public string WebPage { get { return Get(); } set { Set(value); } }

        public string Body { get { return Get(); } set { Set(value); } }

        public string Categories { get { return Get(); } set { Set(value); } }

        /// <summary>
        /// Title, first, middle and last name and suffix, as Outlook composes it.
        /// </summary>
        public string FullName
        {
            get { return string.Join(" ", new[] { Title, FirstName, MiddleName, LastName, Suffix }.Where(s => s.Length > 0).ToArray()); }
        }

        /// <summary>
        /// Stores the contact, giving a new one its EntryID, and stamps the modification time.
        /// </summary>
        public void Save()
        {
            XDocument oStore = OutlookStore.Load();
            XElement oContacts = oStore.Root.Element("Contacts");
            string sNow = DateTime.Now.ToString("o");
            if (EntryID.Length == 0)
            {
                _fields["EntryID"] = Guid.NewGuid().ToString("N").ToUpperInvariant();
                _fields["CreationTime"] = sNow;
            }
            _fields["LastModificationTime"] = sNow;
            Stored(oContacts).Remove();
            oContacts.Add(new XElement("Contact", _fields.Select(f => new XAttribute(f.Key, f.Value))));
            OutlookStore.Save(oStore);
        }

        /// <summary>
        /// Removes the saved contact from the folder.
        /// </summary>
        public void Delete()
        {
            XDocument oStore = OutlookStore.Load();
            if (EntryID.Length == 0 || !Stored(oStore.Root.Element("Contacts")).Any())
            {
                throw new COMException("The item has been deleted or has not been saved.");
            }
            Stored(oStore.Root.Element("Contacts")).Remove();
            OutlookStore.Save(oStore);
        }

        private IEnumerable<XElement> Stored(XElement oContacts)
        {
            return oContacts.Elements("Contact").Where(e => (string)e.Attribute("EntryID") == EntryID).ToList();
        }

        private string Get([CallerMemberName] string sField = null)
        {
            string sValue;
            return _fields.TryGetValue(sField, out sValue) ? sValue : "";
        }

        private void Set(string sValue, [CallerMemberName] string sField = null)
        {
            _fields[sField] = sValue ?? "";
        }

        private DateTime Time([CallerMemberName] string sField = null)
        {
            string sValue = Get(sField);
            return sValue.Length == 0 ? DateTime.MinValue : DateTime.Parse(sValue, null, System.Globalization.DateTimeStyles.RoundtripKind);
        }
    }
}
