// Replacement for the support-center web service: answers the SOAP 1.1 and 1.2 calls of SupportCenter's
// generated client (Authenticate, BeginUpload, UploadFile, AppendFile, EndUpload, QueryConfigs)
// and keeps the files of each report in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace SupportCenterServer
{
	/// <summary>
	/// Authenticate opens a session (a cookie); BeginUpload starts a report folder in it, UploadFile
	/// starts a file with its first chunk and AppendFile adds each later chunk at the offset the
	/// server has reached; EndUpload closes the report. A refused call is a SOAP fault.
	/// </summary>
	public class SupportService
	{
		public const string Namespace = "http://webservice.calnerio.com/supportcenter";
		public const string TestEmail = "support-test@example.com";
		public const string TestUploadCode = "TEST-UPLOAD-1234";

		private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
		private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";
		private const string SessionCookie = "SupportCenterSession";

		private readonly string _folder;
		private readonly string _configFile;
		private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
		private readonly object _lock = new object();
		private HttpListener _listener;

		private class Session
		{
			public string Email;
			public string ReportFolder;
			public Dictionary<string, long> FileSizes;
		}

		private class Fault : Exception
		{
			public readonly bool SenderFault;

			public Fault(bool senderFault, string message) : base(message)
			{
				SenderFault = senderFault;
			}
		}

		public SupportService(string folder, string configFile)
		{
			_folder = folder;
			_configFile = configFile;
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

			string envelope = Soap11;
			string reply;
			try
			{
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				envelope = request.DocumentElement.NamespaceURI == Soap12 ? Soap12 : Soap11;
				XmlElement call = FirstElement(FirstElement(request.DocumentElement, "Body"), null);
				if(call == null || call.NamespaceURI != Namespace)
					throw new Fault(true, "The request holds no call of " + Namespace);

				Cookie cookie = context.Request.Cookies[SessionCookie];
				lock(_lock)
					reply = Response(envelope, call.LocalName, Handle(call, cookie != null ? cookie.Value : null, context.Response));
				context.Response.StatusCode = 200;
			}
			catch(Exception ex)
			{
				Fault fault = ex as Fault;
				if(fault == null)
					Console.Error.WriteLine(ex);
				reply = FaultResponse(envelope, fault == null || fault.SenderFault, fault != null ? fault.Message : "Server error: " + ex.Message);
				context.Response.StatusCode = 500;
			}

			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			context.Response.ContentType = (envelope == Soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		#region calls

		/// <summary>
		/// Runs one call and gives back the inner XML of its result element, or null for a call
		/// without a result.
		/// </summary>
		private string Handle(XmlElement call, string sessionId, HttpListenerResponse response)
		{
			if(call.LocalName == "QueryConfigs")
				return QueryConfigs();
			if(call.LocalName == "Authenticate")
			{
				Authenticate(Argument(call, "email"), Argument(call, "password"), response);
				return null;
			}

			Session session;
			if(sessionId == null || !_sessions.TryGetValue(sessionId, out session))
				throw new Fault(true, "Not signed in: call Authenticate first.");

			switch(call.LocalName)
			{
				case "BeginUpload":
					session.ReportFolder = Path.Combine(Path.Combine(_folder, SafeName(session.Email)), DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
					Directory.CreateDirectory(session.ReportFolder);
					session.FileSizes = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
					break;
				case "UploadFile":
					UploadFile(session, Argument(call, "fileName"), long.Parse(Argument(call, "size")), Convert.FromBase64String(Argument(call, "content")));
					break;
				case "AppendFile":
					AppendFile(session, Argument(call, "fileName"), long.Parse(Argument(call, "offSet")), Convert.FromBase64String(Argument(call, "content")));
					break;
				case "EndUpload":
					if(session.ReportFolder != null)
						Console.WriteLine("Report from " + session.Email + ": " + session.FileSizes.Count + " file(s) in " + session.ReportFolder);
					session.ReportFolder = null;
					session.FileSizes = null;
					break;
				default:
					throw new Fault(true, "Unknown operation " + call.LocalName);
			}
			return null;
		}

		private void Authenticate(string email, string password, HttpListenerResponse response)
		{
			if(!string.Equals(email, TestEmail, StringComparison.OrdinalIgnoreCase) || password != TestUploadCode)
				throw new Fault(true, "The e-mail address or upload code is not valid.");

			string sessionId = Guid.NewGuid().ToString("N");
			_sessions[sessionId] = new Session { Email = email };
			response.AppendCookie(new Cookie(SessionCookie, sessionId, "/"));
		}

		private void UploadFile(Session session, string fileName, long size, byte[] content)
		{
			string name = ReportFileName(session, fileName);
			if(content.Length > size)
				throw new Fault(true, "The first chunk of " + name + " is larger than the file.");
			File.WriteAllBytes(Path.Combine(session.ReportFolder, name), content);
			session.FileSizes[name] = size;
		}

		private void AppendFile(Session session, string fileName, long offset, byte[] content)
		{
			string name = ReportFileName(session, fileName);
			long size;
			if(!session.FileSizes.TryGetValue(name, out size))
				throw new Fault(true, "The file " + name + " was not started with UploadFile.");
			string path = Path.Combine(session.ReportFolder, name);
			long received = new FileInfo(path).Length;
			if(offset != received)
				throw new Fault(true, "Offset " + offset + " of " + name + " does not match the " + received + " bytes received.");
			if(received + content.Length > size)
				throw new Fault(true, "The chunk runs past the end of " + name + ".");
			using(FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write))
				stream.Write(content, 0, content.Length);
		}

		private string QueryConfigs()
		{
			StringBuilder result = new StringBuilder();
			if(File.Exists(_configFile))
			{
				foreach(string line in File.ReadAllLines(_configFile))
				{
					int equals = line.IndexOf('=');
					if(line.StartsWith("#") || equals <= 0)
						continue;
					result.Append("<ConfigInfo><Name>" + Escape(line.Substring(0, equals).Trim()) + "</Name><Value>"
					              + Escape(line.Substring(equals + 1).Trim()) + "</Value></ConfigInfo>");
				}
			}
			return result.ToString();
		}

		#endregion

		#region SOAP

		private static string ReportFileName(Session session, string fileName)
		{
			if(session.ReportFolder == null)
				throw new Fault(true, "No report: call BeginUpload first.");
			// the client sends the file's full path, with either kind of separator
			return SafeName(fileName.Substring(fileName.LastIndexOfAny(new[] { '\\', '/' }) + 1));
		}

		private static string SafeName(string name)
		{
			if(string.IsNullOrEmpty(name) || name == "." || name == ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new Fault(true, "Not a usable file name: " + name);
			return name;
		}

		private static XmlElement FirstElement(XmlElement parent, string localName)
		{
			if(parent == null)
				return null;
			foreach(XmlNode node in parent.ChildNodes)
			{
				if(node is XmlElement && (localName == null || node.LocalName == localName))
					return (XmlElement)node;
			}
			return null;
		}

		private static string Argument(XmlElement call, string name)
		{
			XmlElement argument = FirstElement(call, name);
			if(argument == null)
				throw new Fault(true, call.LocalName + " needs the argument " + name + ".");
			return argument.InnerText;
		}

		private static string Escape(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		private static string Response(string envelope, string operation, string result)
		{
			string body = "<" + operation + "Response xmlns=\"" + Namespace + "\">"
			              + (result != null ? "<" + operation + "Result>" + result + "</" + operation + "Result>" : "")
			              + "</" + operation + "Response>";
			return Envelope(envelope, body);
		}

		private static string FaultResponse(string envelope, bool senderFault, string message)
		{
			string body = envelope == Soap12
				? "<soap:Fault><soap:Code><soap:Value>soap:" + (senderFault ? "Sender" : "Receiver") + "</soap:Value></soap:Code>"
				  + "<soap:Reason><soap:Text xml:lang=\"en\">" + Escape(message) + "</soap:Text></soap:Reason><soap:Detail /></soap:Fault>"
				: "<soap:Fault><faultcode>soap:" + (senderFault ? "Client" : "Server") + "</faultcode>"
				  + "<faultstring>" + Escape(message) + "</faultstring><detail /></soap:Fault>";
			return Envelope(envelope, body);
		}

		private static string Envelope(string envelope, string body)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + envelope + "\" "
			       + "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">"
			       + "<soap:Body>" + body + "</soap:Body></soap:Envelope>";
		}

		#endregion
	}
}
