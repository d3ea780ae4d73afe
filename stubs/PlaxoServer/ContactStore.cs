// Replacement for the Plaxo contact web service: what the server keeps, saved as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PlaxoServer
{
	/// <summary>
	/// Accounts, sync clients and contacts of the replacement server. Every change of a contact
	/// takes the next Version, so a client that synced at version N is owed the changes above N.
	/// </summary>
	public class ContactStore
	{
		public const string TestLogin = "test@example.com";
		public const string TestPassword = "plaxo-test";

		public int Version;
		public int LastItemId;
		public List<Account> Accounts = new List<Account>();
		public List<SyncClient> Clients = new List<SyncClient>();
		public List<Contact> Contacts = new List<Contact>();

		public static ContactStore Load(string file)
		{
			if(!File.Exists(file))
			{
				ContactStore store = new ContactStore();
				store.Accounts.Add(new Account { Login = TestLogin, Password = TestPassword, Uhid = Guid.NewGuid().ToString("N") });
				return store;
			}
			using(FileStream stream = File.OpenRead(file))
				return (ContactStore)new XmlSerializer(typeof(ContactStore)).Deserialize(stream);
		}

		public void Save(string file)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(folder);
			// line breaks inside values are written as character references so they read back unchanged
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize };
			using(XmlWriter writer = XmlWriter.Create(file, settings))
				new XmlSerializer(typeof(ContactStore)).Serialize(writer, this);
		}

		public Account FindAccount(string login, string uhid)
		{
			return Accounts.Find(a => login != null ? string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase) : a.Uhid == uhid);
		}

		public SyncClient FindClient(string clientId)
		{
			return Clients.Find(c => c.ClientID == clientId);
		}

		public Contact FindContact(string serverItemId)
		{
			return Contacts.Find(c => c.ServerItemID == serverItemId);
		}
	}

	public class Account
	{
		public string Login;
		public string Password;
		public string Uhid;
	}

	/// <summary>
	/// One installation that syncs: the anchor it sent last, the version it has seen and its
	/// local IDs for server contacts.
	/// </summary>
	public class SyncClient
	{
		public string ClientID;
		public string Login;
		public string Anchor;
		public int SyncedVersion;
		public List<MapEntry> Map = new List<MapEntry>();

		public MapEntry FindByItemID(string itemId)
		{
			return Map.Find(m => m.ItemID == itemId);
		}

		public MapEntry FindByServerItemID(string serverItemId)
		{
			return Map.Find(m => m.ServerItemID == serverItemId);
		}

		public void SetMap(string serverItemId, string itemId)
		{
			Map.RemoveAll(m => m.ServerItemID == serverItemId || m.ItemID == itemId);
			Map.Add(new MapEntry { ServerItemID = serverItemId, ItemID = itemId });
		}
	}

	public class MapEntry
	{
		[XmlAttribute] public string ServerItemID;
		[XmlAttribute] public string ItemID;
	}

	public class Contact
	{
		public string ServerItemID;
		public string Login;
		public int Version;
		public string ChangedBy;
		public bool Deleted;
		public List<Field> Fields = new List<Field>();
	}

	public class Field
	{
		[XmlAttribute] public string Name;
		[XmlText] public string Value;
	}
}
