// Stand-in for the MAPI mail controls' interop types (MSMAPI) and the mail host behind them:
// a session always signs on, and each message sent is written with its attachments to an
// outbox folder (appSettings key "MapiOutboxFolder", default "MAPI Outbox" in the temp folder).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MSMAPI
{
	public interface IMapiSession
	{
		int SessionID { get; }
		void SignOn();
		void SignOff();
	}

	public interface MAPISessionEvents
	{
	}

	public interface IMapiMessages
	{
		string AddressCaption { get; set; }
		short AddressEditFieldCount { get; set; }
		string AddressLabel { get; set; }
		bool AddressModifiable { get; set; }
		bool AddressResolveUI { get; set; }
		int AttachmentCount { get; set; }
		int AttachmentIndex { get; set; }
		string AttachmentName { get; set; }
		string AttachmentPathName { get; set; }
		int AttachmentPosition { get; set; }
		short AttachmentType { get; set; }
		string FetchMsgType { get; set; }
		bool FetchSorted { get; set; }
		bool FetchUnreadOnly { get; set; }
		string MsgConversationID { get; set; }
		int MsgCount { get; set; }
		string MsgDateReceived { get; set; }
		string MsgID { get; set; }
		int MsgIndex { get; set; }
		string MsgNoteText { get; set; }
		string MsgOrigAddress { get; set; }
		string MsgOrigDisplayName { get; set; }
		bool MsgRead { get; set; }
		bool MsgReceiptRequested { get; set; }
		bool MsgSent { get; set; }
		string RecipAddress { get; set; }
		int RecipCount { get; set; }
		string RecipDisplayName { get; set; }
		int RecipIndex { get; set; }
		short RecipType { get; set; }
		int SessionID { get; set; }
		string MsgSubject { get; set; }
		string MsgType { get; set; }
		short Action { get; set; }
		void Send(object vDialog);
		void AboutBox();
		void Show(object vDetails);
		void Save();
		void ResolveName();
		void ReplyAll();
		void Reply();
		void Forward();
		void Fetch();
		void Delete(object vObj);
		void Copy();
		void Compose();
	}

	public interface MAPIMessagesEvents
	{
	}

	/// <summary>
	/// A session of the stand-in mail host; signing on always succeeds.
	/// </summary>
	public class MAPISessionClass : IMapiSession
	{
		private static readonly List<int> _openSessions = new List<int>();
		private static int _lastSessionID;
		private int _sessionID;

		public int SessionID
		{
			get { return _sessionID; }
		}

		/// <summary>
		/// Signing on here never shows a logon dialog and never fails, whatever the mail setup.
		/// </summary>
		public void SignOn()
		{
			lock(_openSessions)
			{
				_sessionID = ++_lastSessionID;
				_openSessions.Add(_sessionID);
			}
		}

		public void SignOff()
		{
			lock(_openSessions)
				_openSessions.Remove(_sessionID);
			_sessionID = 0;
		}

		internal static bool IsOpen(int sessionID)
		{
			lock(_openSessions)
				return _openSessions.Contains(sessionID);
		}
	}

	/// <summary>
	/// The message buffer of the stand-in mail host. Recip* and Attachment* work on the entry
	/// chosen by RecipIndex and AttachmentIndex; writing to the entry one past the end adds it.
	/// </summary>
	public class MAPIMessagesClass : IMapiMessages
	{
		private class Recipient
		{
			public short Type = 1;
			public string DisplayName = "";
			public string Address = "";
		}

		private class Attachment
		{
			public short Type;
			public int Position;
			public string Name = "";
			public string PathName = "";
		}

		private List<Recipient> _recipients = new List<Recipient>();
		private List<Attachment> _attachments = new List<Attachment>();
		private int _recipIndex;
		private int _attachmentIndex;
		private static int _sentCount;

		public string AddressCaption { get; set; }
		public short AddressEditFieldCount { get; set; }
		public string AddressLabel { get; set; }
		public bool AddressModifiable { get; set; }
		public bool AddressResolveUI { get; set; }
		public string FetchMsgType { get; set; }
		public bool FetchSorted { get; set; }
		public bool FetchUnreadOnly { get; set; }
		public string MsgConversationID { get; set; }
		public int MsgCount { get; set; }
		public string MsgDateReceived { get; set; }
		public string MsgID { get; set; }
		public int MsgIndex { get; set; }
		public string MsgNoteText { get; set; }
		public string MsgOrigAddress { get; set; }
		public string MsgOrigDisplayName { get; set; }
		public bool MsgRead { get; set; }
		public bool MsgReceiptRequested { get; set; }
		public bool MsgSent { get; set; }
		public int SessionID { get; set; }
		public string MsgSubject { get; set; }
		public string MsgType { get; set; }
		/// <summary>
		/// Setting Action only stores the number in this stub; in the MAPI control, setting Action
		/// carries out the matching operation.
		/// </summary>
		public short Action { get; set; }

		#region recipients

		public int RecipCount
		{
			get { return _recipients.Count; }
			set { Resize(_recipients, value); }
		}

		public int RecipIndex
		{
			get { return _recipIndex; }
			set { _recipIndex = CheckIndex(value, _recipients.Count); }
		}

		public short RecipType
		{
			get { return Recip(false).Type; }
			set { Recip(true).Type = value; }
		}

		public string RecipDisplayName
		{
			get { return Recip(false).DisplayName; }
			set { Recip(true).DisplayName = value; }
		}

		public string RecipAddress
		{
			get { return Recip(false).Address; }
			set { Recip(true).Address = value; }
		}

		private Recipient Recip(bool add)
		{
			if(add && _recipIndex == _recipients.Count)
				_recipients.Add(new Recipient());
			return _recipients[_recipIndex];
		}

		#endregion

		#region attachments

		public int AttachmentCount
		{
			get { return _attachments.Count; }
			set { Resize(_attachments, value); }
		}

		public int AttachmentIndex
		{
			get { return _attachmentIndex; }
			set { _attachmentIndex = CheckIndex(value, _attachments.Count); }
		}

		public short AttachmentType
		{
			get { return Attach(false).Type; }
			set { Attach(true).Type = value; }
		}

		public int AttachmentPosition
		{
			get { return Attach(false).Position; }
			set { Attach(true).Position = value; }
		}

		public string AttachmentName
		{
			get { return Attach(false).Name; }
			set { Attach(true).Name = value; }
		}

		public string AttachmentPathName
		{
			get { return Attach(false).PathName; }
			set { Attach(true).PathName = value; }
		}

		private Attachment Attach(bool add)
		{
			if(add && _attachmentIndex == _attachments.Count)
				_attachments.Add(new Attachment());
			return _attachments[_attachmentIndex];
		}

		#endregion

		private static int CheckIndex(int index, int count)
		{
			if(index < 0 || index > count)
				throw new COMException("Invalid index " + index);
			return index;
		}

		private static void Resize<T>(List<T> list, int count) where T : new()
		{
			while(list.Count > count)
				list.RemoveAt(list.Count - 1);
			while(list.Count < count)
				list.Add(new T());
		}

		/// <summary>
		/// Starts a new, empty message in the compose buffer.
		/// </summary>
		public void Compose()
		{
			_recipients = new List<Recipient>();
			_attachments = new List<Attachment>();
			_recipIndex = 0;
			_attachmentIndex = 0;
			MsgSubject = "";
			MsgNoteText = "";
			MsgSent = false;
		}

		/// <summary>
		/// Writes the composed message as message.eml with copies of its attachments into a new
		/// folder of the outbox. There is no dialog, so vDialog changes nothing.
		/// </summary>
		public void Send(object vDialog)
		{
			if(!MAPISessionClass.IsOpen(SessionID))
				throw new COMException("Login has not succeeded");
			if(_recipients.Count == 0)
				throw new COMException("No recipients");

			string outbox = ConfigurationManager.AppSettings["MapiOutboxFolder"];
			if(string.IsNullOrEmpty(outbox))
				outbox = Path.Combine(Path.GetTempPath(), "MAPI Outbox");
			string folder = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + ++_sentCount);
			Directory.CreateDirectory(folder);

			StringBuilder message = new StringBuilder();
			string[] fields = { "From", "To", "Cc", "Bcc" };
			foreach(Recipient recipient in _recipients)
			{
				string address = recipient.Address.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase) ? recipient.Address.Substring(5) : recipient.Address;
				message.AppendFormat("{0}: \"{1}\" <{2}>\r\n", fields[Math.Min(Math.Max((int)recipient.Type, 0), 3)], recipient.DisplayName, address);
			}
			message.AppendFormat("Subject: {0}\r\nDate: {1:r}\r\n", MsgSubject, DateTime.UtcNow);
			foreach(Attachment attachment in _attachments)
			{
				string name = attachment.Name != "" ? attachment.Name : Path.GetFileName(attachment.PathName);
				File.Copy(attachment.PathName, Path.Combine(folder, name), true);
				message.AppendFormat("X-Attachment: {0}\r\n", name);
			}
			message.Append("\r\n").Append(MsgNoteText);
			File.WriteAllText(Path.Combine(folder, "message.eml"), message.ToString());
			MsgSent = true;
		}

		/// <summary>
		/// The stand-in host keeps no inbox, so there is nothing to fetch.
		/// </summary>
		public void Fetch()
		{
			MsgCount = 0;
		}

		/// <summary>
		/// vObj is ignored here, and the whole compose buffer is always reset; in the MAPI control,
		/// vObj chooses whether the message, the current recipient or the current attachment is
		/// deleted.
		/// </summary>
		public void Delete(object vObj)
		{
			Compose();
		}

		public void ResolveName()
		{
			// addresses are taken as given
		}

		/// <summary>
		/// An empty body in this stub, so no About dialog is shown.
		/// </summary>
		public void AboutBox()
		{
		}

		/// <summary>
		/// An empty body in this stub, unlike the MAPI control, which shows the recipient's details
		/// or the address book.
		/// </summary>
		public void Show(object vDetails)
		{
		}

		/// <summary>
		/// The MAPI control saves the compose buffer as a message; this stub always throws.
		/// </summary>
		public void Save()
		{
			throw new NotSupportedException("The stand-in mail host keeps no stored messages.");
		}

		public void ReplyAll()
		{
			throw new NotSupportedException("The stand-in mail host keeps no received messages.");
		}

		public void Reply()
		{
			throw new NotSupportedException("The stand-in mail host keeps no received messages.");
		}

		public void Forward()
		{
			throw new NotSupportedException("The stand-in mail host keeps no received messages.");
		}

		public void Copy()
		{
			throw new NotSupportedException("The stand-in mail host keeps no received messages.");
		}
	}
}
