// Replacement for the Plaxo contact web service: answers the REST calls of ElmeRen.Plaxo.API's PlaxoCommunicator
// (new client ID, login, ping, slow and fast sync, map) with replies PlaxoInterpreter parses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace PlaxoServer
{
	/// <summary>
	/// A request is the form field "package": lines of records like ['Header', 'Key', 'Value'].
	/// Every reply starts with a header and a ['Status', 'Code', ..., 'Message', ...] line.
	/// </summary>
	public class PlaxoService
	{
		private readonly string _dataFile;
		private readonly ContactStore _store;
		private readonly object _lock = new object();
		private HttpListener _listener;

		public PlaxoService(string dataFile)
		{
			_dataFile = dataFile;
			_store = ContactStore.Load(dataFile);
		}

		public void Start(int port)
		{
			_listener = new HttpListener();
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			_listener.BeginGetContext(OnRequest, null);
		}

		public void Stop()
		{
			_listener.Close();
		}

		private void OnRequest(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.EndGetContext(result);
				_listener.BeginGetContext(OnRequest, null);
			}
			catch(Exception)
			{
				return; // stopped
			}

			string body;
			using(StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
				body = reader.ReadToEnd();
			if(body.StartsWith("package="))
				body = body.Substring("package=".Length);

			string reply;
			lock(_lock)
			{
				try
				{
					reply = Handle(HttpUtility.UrlDecode(body));
				}
				catch(Exception ex)
				{
					Console.Error.WriteLine(ex);
					reply = Reply(null, "500", "Server error", null);
				}
			}

			byte[] bytes = Encoding.ASCII.GetBytes(reply);
			context.Response.ContentType = "text/plain";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		#region protocol

		/// <summary>
		/// Answers one request package.
		/// </summary>
		public string Handle(string package)
		{
			List<List<List<string>>> lines = new List<List<List<string>>>();
			foreach(string line in package.Split('\n'))
			{
				List<List<string>> records = ParseLine(line);
				if(records.Count > 0)
					lines.Add(records);
			}
			if(lines.Count == 0 || lines[0][0][0] != "Header")
				return Reply(null, "400", "Request does not start with a header", null);

			Dictionary<string, string> header = Pairs(lines[0][0], 1);
			string command = lines.Count > 2 ? lines[2][0][0] : "Login";
			if(command == "CreateGUID")
				return CreateClient();

			SyncClient client = _store.FindClient(Get(header, "ClientID"));
			if(client == null)
				return Reply(null, "412", "Unknown client ID", null);
			string password = Get(header, "Password");
			Account account = _store.FindAccount(password != null ? Get(header, "Identifier") : null, Get(header, "Uhid"));
			if(account == null)
				return Reply(client, "404", "No such user", null);
			if(password != null && password != account.Password)
				return Reply(client, "401", "Invalid login or password", null);
			if(client.Login != account.Login)
			{
				// a client that changes user starts again with a slow sync
				client.Login = account.Login;
				client.Anchor = null;
				client.Map.Clear();
				_store.Save(_dataFile);
			}

			switch(command)
			{
				case "Login":
					return Reply(client, "200", "Logged in", "'Uhid', '" + account.Uhid + "'");
				case "Ping":
					return Ping(client);
				case "Sync":
					return Sync(client, Pairs(lines[2][0], 1), lines.GetRange(3, lines.Count - 3));
				case "Map":
					return Map(client, lines.GetRange(3, lines.Count - 3));
				default:
					return Reply(client, "400", "Unknown request " + command, null);
			}
		}

		private string CreateClient()
		{
			SyncClient client = new SyncClient { ClientID = "PLXI:" + Guid.NewGuid().ToString("N") };
			_store.Clients.Add(client);
			_store.Save(_dataFile);
			return Reply(client, "200", "Client created", null) +
				"['Item', 'Type', 'GUID'], ['Data', '" + client.ClientID + "']\n";
		}

		/// <summary>
		/// 420 while the client has no anchor, 205 when others changed contacts since its last
		/// sync, else 200.
		/// </summary>
		private string Ping(SyncClient client)
		{
			if(client.Anchor == null)
				return Reply(client, "420", "Slow sync required", null);
			foreach(Contact contact in _store.Contacts)
				if(contact.Login == client.Login && contact.Version > client.SyncedVersion && contact.ChangedBy != client.ClientID)
					return Reply(client, "205", "Changes waiting", null);
			return Reply(client, "200", "No changes", null);
		}

		/// <summary>
		/// Applies the client's contacts and answers with what it is owed: on a slow sync every
		/// contact it has no ID for, on a fast sync the changes of other clients since its last sync.
		/// </summary>
		private string Sync(SyncClient client, Dictionary<string, string> sync, List<List<List<string>>> items)
		{
			string lastAnchor = Get(sync, "LastAnchor") ?? "";
			bool slow = lastAnchor == "";
			if(!slow && lastAnchor != client.Anchor)
				return Reply(client, "420", "Anchor mismatch, slow sync required", null);

			foreach(List<List<string>> item in items)
			{
				string action = item[0][0];
				if(action != "Add" && action != "Replace" && action != "Delete")
					continue;
				string itemId = Get(Pairs(item[0], 1), "ItemID");
				MapEntry entry = client.FindByItemID(itemId);
				Contact contact = entry == null ? null : _store.FindContact(entry.ServerItemID);
				if(action == "Delete")
				{
					if(contact != null && !contact.Deleted)
						Touch(contact, client).Deleted = true;
					client.Map.Remove(entry);
					continue;
				}
				if(contact == null)
				{
					contact = new Contact { ServerItemID = "S" + (++_store.LastItemId), Login = client.Login };
					_store.Contacts.Add(contact);
					client.SetMap(contact.ServerItemID, itemId);
				}
				Touch(contact, client).Deleted = false;
				contact.Fields.Clear();
				Dictionary<string, string> data = item.Count > 1 ? Pairs(item[1], 1) : new Dictionary<string, string>();
				foreach(KeyValuePair<string, string> field in data)
					if(field.Value != "")
						contact.Fields.Add(new Field { Name = field.Key, Value = Unescape(field.Value) });
			}

			StringBuilder owed = new StringBuilder();
			foreach(Contact contact in _store.Contacts)
			{
				if(contact.Login != client.Login)
					continue;
				MapEntry entry = client.FindByServerItemID(contact.ServerItemID);
				bool changed = contact.Version > client.SyncedVersion && contact.ChangedBy != client.ClientID;
				if(entry == null && !contact.Deleted && (slow || changed))
					owed.Append(ContactLine("Add", contact, null));
				else if(entry != null && changed && contact.Deleted)
				{
					owed.Append("['Delete', 'Type', 'Contact', 'ServerItemID', '" + contact.ServerItemID + "', 'ItemID', '" + entry.ItemID + "']\n");
					client.Map.Remove(entry);
				}
				else if(entry != null && changed)
					owed.Append(ContactLine("Replace", contact, entry.ItemID));
			}

			client.Anchor = Get(sync, "NextAnchor");
			client.SyncedVersion = _store.Version;
			_store.Save(_dataFile);
			return Reply(client, "200", "Sync complete", null) +
				"['Sync', 'Target', 'contacts', 'Source', 'personal']\n" + owed + "['/Sync']\n";
		}

		private string Map(SyncClient client, List<List<List<string>>> items)
		{
			foreach(List<List<string>> item in items)
			{
				if(item[0][0] != "MapItem")
					continue;
				Dictionary<string, string> map = Pairs(item[0], 1);
				client.SetMap(Get(map, "ServerItemID"), Get(map, "ItemID"));
			}
			_store.Save(_dataFile);
			return Reply(client, "200", "Map complete", null);
		}

		private Contact Touch(Contact contact, SyncClient client)
		{
			contact.Version = ++_store.Version;
			contact.ChangedBy = client.ClientID;
			return contact;
		}

		#endregion

		#region wire format

		private static string Reply(SyncClient client, string code, string message, string extraHeader)
		{
			StringBuilder reply = new StringBuilder("['Header', 'ProtoVer', '1'");
			if(client != null)
				reply.Append(", 'ClientID', '" + client.ClientID + "'");
			if(extraHeader != null)
				reply.Append(", " + extraHeader);
			reply.Append("]\n['/Header']\n");
			reply.Append("['Status', 'Code', '" + code + "', 'Message', '" + message + "']\n");
			return reply.ToString();
		}

		private static string ContactLine(string action, Contact contact, string itemId)
		{
			StringBuilder line = new StringBuilder("['" + action + "', 'Type', 'Contact', 'ServerItemID', '" + contact.ServerItemID + "'");
			if(itemId != null)
				line.Append(", 'ItemID', '" + itemId + "'");
			line.Append("], ['Data'");
			foreach(Field field in contact.Fields)
				line.Append(", '" + field.Name + "', '" + Escape(field.Value) + "'");
			line.Append(",]\n");
			return line.ToString();
		}

		/// <summary>
		/// Splits a line into its records; each record is the list of its quoted values.
		/// </summary>
		private static List<List<string>> ParseLine(string line)
		{
			List<List<string>> records = new List<List<string>>();
			List<string> record = null;
			for(int i = 0; i < line.Length; i++)
			{
				if(line[i] == '[')
					records.Add(record = new List<string>());
				else if(line[i] == ']')
					record = null;
				else if(line[i] == '\'' && record != null)
				{
					int end = line.IndexOf('\'', i + 1);
					if(end < 0)
						break;
					record.Add(line.Substring(i + 1, end - i - 1));
					i = end;
				}
			}
			return records;
		}

		private static Dictionary<string, string> Pairs(List<string> record, int start)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			for(int i = start; i + 1 < record.Count; i += 2)
				pairs[record[i]] = record[i + 1];
			return pairs;
		}

		private static string Get(Dictionary<string, string> pairs, string key)
		{
			string value;
			return pairs.TryGetValue(key, out value) ? value : null;
		}

		/// <summary>
		/// Reads the client's \xNN escapes (UTF-8 bytes), e.g. \x27 for an apostrophe.
		/// </summary>
		private static string Unescape(string value)
		{
			return Regex.Replace(value, @"(\\x[0-9a-fA-F]{2})+", match =>
			{
				byte[] bytes = new byte[match.Length / 4];
				for(int i = 0; i < bytes.Length; i++)
					bytes[i] = Convert.ToByte(match.Value.Substring(i * 4 + 2, 2), 16);
				return Encoding.UTF8.GetString(bytes);
			});
		}

		/// <summary>
		/// Writes quotes, line breaks, '%', '+' and non-ASCII characters as \xNN UTF-8 escapes,
		/// which the client decodes.
		/// </summary>
		private static string Escape(string value)
		{
			StringBuilder escaped = new StringBuilder();
			foreach(char c in value)
			{
				if(c == '\'' || c == '%' || c == '+' || c == '\\' || c < ' ' || c > '~')
					foreach(byte b in Encoding.UTF8.GetBytes(c.ToString()))
						escaped.Append("\\x" + b.ToString("x2"));
				else
					escaped.Append(c);
			}
			return escaped.ToString();
		}

		#endregion
	}
}
