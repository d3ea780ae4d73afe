// Stand-in for Microsoft.Office.Interop.Outlook, the Outlook host program: the application, its
// MAPI namespace, the default contacts folder, its items and the category list. Everything is
// kept in one XML file (appSettings key "OutlookDataFile", default Outlook/Outlook.xml under the
// user's application data), read afresh for each look and written at each change, so the data
// outlives the session and is shared by every process using it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public enum OlItemType
    {
        olContactItem = 2
    }

    public class Application
    {
        /// <summary>
        /// The stand-in answers as Outlook 2007.
        /// </summary>
        public string Version
        {
            get { return "12.0.0.6423"; }
        }

        public NameSpace Session
        {
            get { return new NameSpace(); }
        }

        /// <summary>
        /// Only the "MAPI" namespace exists.
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            if (!string.Equals(Type, "MAPI", StringComparison.OrdinalIgnoreCase))
            {
                throw new COMException("The namespace '" + Type + "' is not supported.");
            }
            return new NameSpace();
        }

        /// <summary>
        /// A new, not yet saved item; a contact goes to the contacts folder when saved.
        /// </summary>
        public object CreateItem(OlItemType ItemType)
        {
            return new ContactItem();
        }

        public void Quit()
        {
        }
    }

    /// <summary>
    /// The creatable class of the application, as the interop assembly names it.
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    public class NameSpace
    {
        public Categories Categories
        {
            get { return new Categories(); }
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return new MAPIFolder("Contacts");
        }

        /// <summary>
        /// The saved contact with that EntryID.
        /// </summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            XElement oContact = OutlookStore.Load().Root.Element("Contacts").Elements("Contact")
                                            .FirstOrDefault(e => (string)e.Attribute("EntryID") == EntryIDItem);
            if (oContact == null)
            {
                throw new COMException("The operation failed. An object could not be found.");
            }
            return new ContactItem(oContact);
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string sName)
        {
            Name = sName;
        }

        public string Name { get; private set; }

        public Items Items
        {
            get { return new Items(); }
        }
    }

    /// <summary>
    /// The contacts of the folder as saved when the collection was taken; Items[1] is the first.
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly List<ContactItem> _contacts;

        internal Items()
        {
            _contacts = OutlookStore.Load().Root.Element("Contacts").Elements("Contact").Select(e => new ContactItem(e)).ToList();
        }

        public int Count
        {
            get { return _contacts.Count; }
        }

        public object this[object Index]
        {
            get { return _contacts[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>
        /// A new contact of this folder, stored when it is saved.
        /// </summary>
        public object Add(object Type)
        {
            return new ContactItem();
        }

        public IEnumerator GetEnumerator()
        {
            return _contacts.GetEnumerator();
        }
    }

    /// <summary>
    /// The master category list.
    /// </summary>
    public class Categories : IEnumerable
    {
        internal Categories()
        {
        }

        public int Count
        {
            get { return List().Count; }
        }

        /// <summary>
        /// A category by its name or 1-based position.
        /// </summary>
        public Category this[object Index]
        {
            get
            {
                List<Category> lstCategories = List();
                return Index is string
                           ? lstCategories.FirstOrDefault(c => string.Equals(c.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                           : lstCategories[Convert.ToInt32(Index) - 1];
            }
        }

        public Category Add(object Name, object Color = null, object ShortcutKey = null)
        {
            XDocument oStore = OutlookStore.Load();
            XElement oList = oStore.Root.Element("Categories");
            if (this[Name] != null)
            {
                throw new COMException("A category named '" + Name + "' already exists.");
            }
            Category oCategory = new Category((string)Name, "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}");
            oList.Add(new XElement("Category", new XAttribute("Name", oCategory.Name), new XAttribute("CategoryID", oCategory.CategoryID)));
            OutlookStore.Save(oStore);
            return oCategory;
        }

        public void Remove(object Index)
        {
            Category oCategory = this[Index];
            XDocument oStore = OutlookStore.Load();
            oStore.Root.Element("Categories").Elements("Category").Where(e => (string)e.Attribute("CategoryID") == oCategory.CategoryID).Remove();
            OutlookStore.Save(oStore);
        }

        public IEnumerator GetEnumerator()
        {
            return List().GetEnumerator();
        }

        private static List<Category> List()
        {
            return OutlookStore.Load().Root.Element("Categories").Elements("Category")
                               .Select(e => new Category((string)e.Attribute("Name"), (string)e.Attribute("CategoryID"))).ToList();
        }
    }

    public class Category
    {
        internal Category(string sName, string sCategoryID)
        {
            Name = sName;
            CategoryID = sCategoryID;
        }

        public string Name { get; private set; }

        public string CategoryID { get; private set; }
    }

    /// <summary>
    /// The data file: Outlook/Categories/Category and Outlook/Contacts/Contact elements.
    /// </summary>
    internal static class OutlookStore
    {
        internal static readonly object Lock = new object();

        internal static string FilePath
        {
            get
            {
                return ConfigurationManager.AppSettings["OutlookDataFile"]
                       ?? Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Outlook"), "Outlook.xml");
            }
        }

        internal static XDocument Load()
        {
            lock (Lock)
            {
                if (!File.Exists(FilePath))
                {
                    return new XDocument(new XElement("Outlook", new XElement("Categories"), new XElement("Contacts")));
                }
                return XDocument.Load(FilePath);
            }
        }

        internal static void Save(XDocument oStore)
        {
            lock (Lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                oStore.Save(FilePath);
            }
        }
    }
}
