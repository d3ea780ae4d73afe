using System;
using System.Text;
using System.Web;
using System.Collections.Specialized;
using System.Reflection;
using System.Xml.Serialization;
using log4net;

namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// This class is the main class for the Plaxo SDK.  You use it to start a sync engine, log a user in, sync contacts, etc.
	/// </summary>
	public class PlaxoManager
	{
		/// <summary>
		/// Sent as 'ProtoVer' in every header built by CreatePlaxoHeader.
		/// </summary>
		private const string sPLAXO_PROTOCOL_VERSION = "1";
		/// <summary>
		/// Only the Platform property returns this value; the 'Platform' header field is filled
		/// from _sPlatform.
		/// </summary>
		private const string sPLATFORM = "MiraTro Plaxo SDK/1.1";

		// Client ID to identify this client at the server
		private string _sPlaxoClientID;

		// user data, authentication data
		private string _sPlaxoUserLogin;
		/// <summary>
		/// Write-only from outside. It goes into headers built with user information, and
		/// MaskCredentials hides it in logged requests.
		/// </summary>
		private string _sPlaxoPassword;

		
		private string _sClientName;
		private string _sOperatingSystem;
		private readonly string _sPlatform;

		// Plaxo's Unique ID for us
		private string _sUhid;
		/// <summary>
		/// Set only by Login, on a reply the interpreter accepts. Nothing in this class resets it.
		/// </summary>
		private bool _bIsLoggedIn;

		// Communications and Interpreter classes
		private PlaxoAuthMethod _enumPlaxoAuthMethod;
		private readonly PlaxoProductionMode _enumPlaxoProductionMode;
		private readonly PlaxoCommunicator _pComm;
		/// <summary>
		/// Replaced by each request with the interpreter of the latest reply. Null until the first
		/// request.
		/// </summary>
		private PlaxoInterpreter _pI;

		/// <summary>
		/// Sets the current ClientID.  You need a client ID to sync to Plaxo, but your ClientID will never change.
		/// </summary>
		public string PlaxoClientID
		{
			get{return _sPlaxoClientID;}
			set{_sPlaxoClientID = value;}
		}

		/// <summary>
		/// Sets the user's login (email address)
		/// </summary>
		public string PlaxoUserLogin
		{
			get{return _sPlaxoUserLogin;}
			set{_sPlaxoUserLogin = value;}
		}

		/// <summary>
		/// Sets the user's password
		/// </summary>
		public string PlaxoPassword
		{
			set{_sPlaxoPassword = value;}
		}

		/// <summary>
		/// This identifies the contact software performing the sync.  You should set this to the name of your product.
		/// </summary>
		/// <remarks>
		/// This is required for all syncs and any plaxo communication.
		/// </remarks>
		/// <example>"Microsoft Outlook"</example>
		/// <seealso cref="OperatingSystem"/>
		public string SoftwareClient
		{
			get{return _sClientName;}
			set{_sClientName = value;}
		}

		/// <summary>
		/// Sets the Opertating System
		/// </summary>
		/// <remarks>
		/// This is required for all syncs and any plaxo communication.
		/// </remarks>
		/// <example>"Windows XP"</example>
		/// <seealso cref="SoftwareClient"/>
		public string OperatingSystem
		{
			get{return _sOperatingSystem;}
			set{_sOperatingSystem = value;}
		}

		/// <summary>
		/// This property identifies the contact software performing the sync.  This property is
		/// automatically filled out and always returns the same value.
		/// </summary>
		public string Platform
		{
			get{return sPLATFORM;}
		}

		/// <summary>
		/// Gets or sets the API used to authenticate with plaxo
		/// </summary>
		public PlaxoAuthMethod PlaxoAuthorizationMethod
		{
			get{return _enumPlaxoAuthMethod;}
			set{_enumPlaxoAuthMethod = value;}
		}

		/// <summary>
		/// Gets the current mode this instance is running in
		/// </summary>
		/// <returns>Development or Production</returns>
		public PlaxoProductionMode Mode
		{
			get {return _enumPlaxoProductionMode;}
		}

		/// <summary>
		/// Returns true if this user has been authenticated with Plaxo.
		/// </summary>
		public bool IsLoggedIn
		{
			get{return _bIsLoggedIn;}
		}

		/// <summary>
		/// Returns the full XML string of the last return message from Plaxo.  Useful for debugging purposes.
		/// </summary>
		public string LastPlaxoRawResponse
		{
			get
			{
				// _pI is set only after a request has been sent, so null here means nothing was
				// sent yet.
				if(_pI != null)
					return _pComm.LastPlaxoResponse;

				return null;
			}
		}

		/// <summary>
		/// Returns the full XML string of the last request sent to Plaxo.  Useful for debugging purposes.
		/// </summary>
		public string LastPlaxoRawRequest
		{
			get
			{
				// _pComm is readonly and created by every constructor, so this branch is always
				// taken.
				if(_pComm != null)
					return _pComm.LastPlaxoRequest;

				return null;
			}
		}

		/// <summary>
		/// Returns a Plaxo unique user identifier that should be recorded per-user if using the replication method
		/// </summary>
		public string Uhid
		{
			get{ return _sUhid;}
		}

		/// <summary>
		/// Creates a new PlaxoManager instance, which you need to interact with Plaxo.
		/// </summary>
		/// <param name="mode">Whether we're in development or production</param>
		public PlaxoManager(PlaxoProductionMode mode)
		{
			// All is the default. Callers change it through PlaxoAuthorizationMethod before
			// calling Login.
			_enumPlaxoAuthMethod = PlaxoAuthMethod.All;
			_enumPlaxoProductionMode  = mode;
			// This value, not sPLATFORM, is sent as 'Platform' in every header.
			_sPlatform = "Outlook/2005";

			// The communicator is bound to the mode once. Both fields are readonly, so the mode
			// cannot change afterwards.
			_pComm = new PlaxoCommunicator(_enumPlaxoProductionMode);
		}

		/// <summary>
		/// Creates a new PlaxoManager instance, which you need to interact with Plaxo.
		/// </summary>
		/// <param name="mode">Whether we're in development or production</param>
		/// <param name="softwareClient">The calling software user agent</param>
		/// <param name="operatingSystem">The operating system of the user</param>
		public PlaxoManager(PlaxoProductionMode mode, string softwareClient, string operatingSystem)
			: this(mode)
		{
			// Not checked here. CreatePlaxoHeader throws later if either value is null or blank.
			this.SoftwareClient = softwareClient;
			this.OperatingSystem = operatingSystem;
		}

		/// <summary>
		/// Gets a new ClientID for this instance.  This client ID is required to sync with Plaxo, and will never change.
		/// </summary>
		/// <returns>The new client ID</returns>
		/// <example>
		/// PlaxoManager pManager = new PlaxoManager(PlaxoProductionMode.Production);
		/// pManager.PlaxoClientID = pManager.GetNewPlaxoClientID();	</example>
		public string GetNewPlaxoClientID()
		{
			StringBuilder sbXmlOut = new StringBuilder();
			// There are no credentials and no client ID yet, because this request asks for the ID.
			// SoftwareClient and OperatingSystem must still be set.
			sbXmlOut.Append(CreatePlaxoHeader(false, false));
			sbXmlOut.Append("\n");
			sbXmlOut.Append(CreateNewIDRequestPacket());

			string sReply = _pComm.GetPlaxoResponse(sbXmlOut.ToString());

			_pI = new PlaxoInterpreter(sReply);
			// we don't care about the return value here, because we have already logged successfully, and now we're just going
			// through the motions to parse the output.
			_pI.InterpretReturnMessage();
			// The interpreter's ClientID is stored and returned whether or not the reply was
			// accepted.
			_sPlaxoClientID = _pI.ClientID;

			return _pI.ClientID;
		}

		/// <summary>
		/// This logs the user in to Plaxo.  You must log a user in before they can sync with
		/// Plaxo.  By default, the user is logged in using the best authentication method, AOL, followed by Plaxo, followed by Hotmail, then Google.
		/// <p>You may change use the <see cref="PlaxoAuthorizationMethod"/> method to change this selection.</p>
		/// </summary>
		/// <exception cref="PlaxoSDKException">An error occurred while communicating with Plaxo, or your request was invalid to plaxo.</exception>
		/// <exception cref="PlaxoAuthenticationException">The user name or password was invalid</exception>
		/// <example>
		/// 
		/// PlaxoManager pM = new PlaxoManager(PlaxoProductionMode.Production);
		/// pM.SoftwareClient = "Microsoft Outlook";
		/// pM.OperatingSystem = "Windows XP";
		/// try
		/// {
		///		pM.Login();
		/// }
		/// catch(PlaxoAuthenticationException e)
		/// {
		///		// the username or password is wrong
		/// }
		/// catch(PlaxoSDKException e)
		/// {
		///		// reponse from server was invalid or incorrect, usually due to a bug in the code. e.ToString() to
		///		// find out what happened.
		/// }
		/// </example>
		public bool Login()
		{
			// required info:
			// clientID, login, pw
			if (string.IsNullOrEmpty(this._sPlaxoUserLogin))
			{
				// These checks treat only null and "" as missing. A whitespace-only login or
				// password passes here and is rejected later by CreatePlaxoHeader with another
				// message.
				throw(new PlaxoSDKException("The property PlaxoUserLogin was not set"));
			}

			if(string.IsNullOrEmpty(this._sPlaxoPassword))
			{
				throw(new PlaxoSDKException("The property PlaxoPassword was not set"));
			}

			if(string.IsNullOrEmpty(this._sPlaxoClientID))
			{
				// The header sends the client ID without checking it, so it is checked here.
				throw(new PlaxoSDKException("The property PlaxoClientID was not set.  Either set the property, or generate a new client ID using GetNewPlaxoClientID()"));
			}

			StringBuilder sbXmlOut = new StringBuilder();
			// Login sends only a header: client ID, credentials and auth method, with no packet
			// after it.
			sbXmlOut.Append(CreatePlaxoHeader(true, true));

			// String to return to our caller
			string sReply = _pComm.GetPlaxoResponse(sbXmlOut.ToString());

			_pI = new PlaxoInterpreter(sReply);
			// False means the interpreter did not accept the reply. The return code then decides
			// the outcome.
			if (!_pI.InterpretReturnMessage())
			{
				switch (_pI.ReturnCode)
				{
					case PlaxoReturnCode.r200:
						// On this path the Uhid is stored, but IsLoggedIn is left unchanged.
						_sUhid = _pI.Uhid;
						return true;
					// 404 (user not found) is reported the same way as 401, as bad credentials.
					case PlaxoReturnCode.r404: case PlaxoReturnCode.r401:
						throw(new PlaxoAuthenticationException(this._pI.PlaxoStatusMessage));
					case PlaxoReturnCode.r412:
						throw(new PlaxoSDKException(_pI.ReturnCode + ": " + _pI.PlaxoStatusMessage));
					default:
						// Other codes return false without throwing, so callers must check the
						// result.
						return false;
				}
			}

			// Plaxo now recognizes this user.  They are considered "logged in" until we call Logout()
			_bIsLoggedIn = true;

			// Later headers built without user information send this Uhid in place of the
			// password.
			_sUhid = _pI.Uhid;

			return true;
		}

		/// <summary>
		/// This "pings" Plaxo to determine the sync state of the user details.  You should call this method before starting a sync.
		/// The return value is a <see cref="PlaxoSyncType"/>.
		/// </summary>
		/// <para>If the user is not logged in, this method will attempts to login the user before performing the action.</para>
		/// <exception cref="PlaxoSDKException">An error occurred in the request's construction or while communicating with Plaxo.  
		/// Check the exception for more detials of the second condition.  All inenr details are included in the exception.</exception>
		/// <exception cref="PlaxoAuthenticationException">Raised if this method attempts to login to authenticate with
		/// Plaxo, and that authentication fails for any reason.</exception>
		/// <example>
		/// PlaxoSyncType pType = pManager.PingServer();
		/// </example>
		public PlaxoSyncType PingServer()
		{
			logger.Info("Pinging Server");

			// if we're not logged in, the user is trying to call a method that required a user login, but didn't login
			if(!_bIsLoggedIn)
			{
				// attempt a logging in.  
				try
				{
					// Any exception from Login, including missing-property errors, becomes a
					// PlaxoAuthenticationException, and the original exception is not kept.
					Login();
				}
				catch
				{
					// if any exception was thrown, raise an Authentication Exception
					throw(new PlaxoAuthenticationException("PlaxoManager is not currently logged in."));
				}
			}

			StringBuilder sbXmlOut = new StringBuilder();
			// This header carries the client ID but no password. If Login stored a Uhid, the Uhid
			// is sent instead.
			sbXmlOut.Append(CreatePlaxoHeader(false));
			sbXmlOut.Append(CreatePingPacket());

			logger.Info("Ping Message");
			// The request is masked before logging, but the reply is logged as received.
			logger.Info(MaskCredentials(sbXmlOut.ToString()));
			// pass off the data to the Plaxo server
			string sReply = _pComm.GetPlaxoResponse(sbXmlOut.ToString());

			logger.Info("Plaxo Return");
			logger.Info(sReply);

			// parse this back into an XML document
			_pI = new PlaxoInterpreter(sReply);
					  
			// let the interpreter take care of all processing for the return message
			if(_pI.InterpretReturnMessage())
			{
				// in the event that we got back a successful return message, the server has no changes, and 
				// there's nothign to do
				return PlaxoSyncType.None;
			}

			// since the InterpretRetrunMessage came back FALSE, we should get back some changes.
			switch(_pI.ReturnCode)
			{
				// 205 means the server holds changes made since the last sync.
				case PlaxoReturnCode.r205:
					// if we got back 205, we'll be able to make a fast sync
					return PlaxoSyncType.Fast;
				case PlaxoReturnCode.r400:
					throw(new PlaxoSDKException("Error processing the request: 400: " + _pI.PlaxoStatusMessage));
				// 420 means the client's anchor is older than the server's change history, so only
				// a full resend will do.
				case PlaxoReturnCode.r420:
					// we got back 420, we'll have to do a slow sync
					return PlaxoSyncType.Slow;
				case PlaxoReturnCode.r500: case PlaxoReturnCode.r503:
					throw(new PlaxoSDKException("A general error occurred.  Please try again: " + _pI.ReturnCode + ": " + _pI.PlaxoStatusMessage));
				// Codes not listed here, such as 401 or 418, come back as None rather than being
				// raised.
				default:
					// the other ones imply a successful sain of "None" ping
					return PlaxoSyncType.None;
			}
		}

		/// <summary>
		/// Performs a "slow sync", or in essence, a full synronization with no baseline to start from.
		/// </summary>
		/// 
		/// <param name="sync">A newly constructed PlaxoSync object that contains details on the items that you
		/// wish to synchronize with Plaxo.</param>
		/// 
		/// <exception cref="PlaxoSyncException">Thrown if the sync object is of an incorrect type, or 
		/// the object is not set with the right properties for a sync.</exception>
		public void PerformSlowSync(PlaxoSync sync)
		{
			logger.Info ("Performing Slow Sync");
			// DateTime.MinValue, the field's default, marks "never synced". A slow sync carries no
			// previous anchor and sends LastAnchor as ''.
			if(sync.LastSyncTimestamp != DateTime.MinValue)
				throw(new PlaxoSyncException("Slow sync cannot have a last-sync date."));

			PerformSync(sync, PlaxoSyncType.Slow);
		}

		/// <summary>
		/// This performs a "fast sync", or shows Plaxo only the modified items since the last sync,
		/// and asks Plaxo to do the same.
		/// </summary>
		/// 
		/// <param name="sync">A newly constructed instance of PlaxoSync object that contains details on
		/// the items you wish to synchronize with Plaxo.</param>
		/// 
		/// <exception cref="PlaxoSyncException">Thrown if the sync object is improperly set, or the 
		/// contents of the object are invalid for a sync.</exception>
		public void PerformFastSync(PlaxoSync sync)
		{
			logger.Info("Performing Fast Sync");
			// A fast sync needs the anchor saved from the previous sync, because it is sent as
			// LastAnchor.
			if(sync.LastSyncTimestamp == DateTime.MinValue)
				throw(new PlaxoSyncException("Fast sync must have a last-sync date stamp from the last sync."));

			PerformSync(sync, PlaxoSyncType.Fast);
		}

		/// <summary>
		/// Maps the new additions sent back from Plaxo so that future syncs will include the new IDs in the list.
		/// </summary>
		/// 
		/// <param name="sync">The instance of the PlaxoSync object that you last performed a sync that 
		/// resulted in some of the contacts being in the "ContactsToAdd" property.</param>
		public void MapNewAdditions(PlaxoSync sync)
		{
			// Each sync object may be mapped once, and not after a failed sync. Start, MapWait and
			// MapError all pass, so a failed map can be retried.
			if(sync._state == PlaxoSyncObjectState.MapComplete)
				throw(new PlaxoSyncException("Map was already completed on this object"));

			if(sync._state == PlaxoSyncObjectState.SyncError)
				throw(new PlaxoSyncException("A sync error was detected from your last sync attempt.  You must have a successful sync before doing a map."));

			StringBuilder sbXmlOut = new StringBuilder();
			sbXmlOut.Append(CreatePlaxoHeader(true, true));
			// Target and Source match the values PerformSync sends.
			sbXmlOut.Append("['Map', 'Target', 'contacts', 'Source', 'personal']\n");

			// With no additions, a map with no MapItem rows is still sent.
			foreach(PlaxoContact p in sync.ReturnContactsToAdd)
			{
				// all items must have a Local Unique ID for the future to refer to it
				if(string.IsNullOrEmpty(p.ItemID))
					throw(new PlaxoSyncException("All contacts in PlaxoSync.ReturnContactsToAdd must have ItemIDs (LUID) assigned in order to do a successful map."));

				// Each row pairs the server's ID with the local ID the caller assigned after
				// adding the contact.
				sbXmlOut.Append("['MapItem', 'Type', 'contact', 'ServerItemID', '" + p.ServerItemID + "', 'ItemID', '" + p.ItemID + "']\n");
			}

			sbXmlOut.Append("['/Map']");

			{
				string sReply = _pComm.GetPlaxoResponse(sbXmlOut.ToString());
				_pI = new PlaxoInterpreter(sReply);
				_pI.InterpretReturnMessage();

				// Any code other than 200 counts as failure. The state is recorded before throwing
				// so the object remembers it.
				if(_pI.ReturnCode != PlaxoReturnCode.r200)
				{
					// We don't care what the results are here as long as we're successful.
					sync._state = PlaxoSyncObjectState.MapError;
					throw(new PlaxoSyncException("Map failed: " + _pI.ReturnCode + ": " + _pI.PlaxoStatusMessage));
				}
				else
				{
					sync._state = PlaxoSyncObjectState.MapComplete;
				}
			}
		}

		/// <summary>
		/// Create the user account/header authentication information for Plaxo.  
		/// </summary>
		/// <param name="bSendUserIdInformation">Don't set this to true unless implementing
		/// LOGIN method.  If you are implementing Sync, you must set this to false.</param>
		/// <returns>XML Header as a string</returns>
		private string CreatePlaxoHeader(bool bSendUserIdInformation)
		{
			// This overload always includes the client ID.
			return CreatePlaxoHeader(bSendUserIdInformation, true);
		}

		/// <summary>
		/// Create the user account/header authentication information for Plaxo.  
		/// </summary>
		/// <param name="bSendUserIdInformation">Don't set this to true unless implementing
		/// LOGIN method.  If you are implementing Sync, you must set this to false.</param>
		/// <param name="sendClientId">Whether to send the client id as part of the header</param>
		/// <returns>XML Header as a string</returns>
		private string CreatePlaxoHeader(bool bSendUserIdInformation, bool sendClientId)
		{
			// Client name and OS are required for every request, including the request for a new
			// client ID.
			if (this._sClientName == null || this._sClientName.Trim() == "" )
			{
				throw(new PlaxoSDKException("A client name is required to create the appropriate Plaxo header."));
			}

			if (this._sOperatingSystem == null || this._sOperatingSystem.Trim() == "" )
			{
				throw(new PlaxoSDKException("An operating system specification is required to create the appropriate Plaxo header."));
			}

			// some things require login information, like LOGIN or GetGuid
			if(bSendUserIdInformation)
			{
				// Here, blank means null, empty or whitespace-only.
				if (this._sPlaxoUserLogin == null || this._sPlaxoUserLogin.Trim() == "")
				{
					throw(new PlaxoSDKException("The user ID (email address) cannot be empty for operations requiring authentication with Plaxo."));
				}

				if(this._sPlaxoPassword == null || this._sPlaxoPassword.Trim() == "")
				{
					throw(new PlaxoSDKException("The password field cannot be blank for operations requiring authentication with Plaxo."));
				}
			}

			StringBuilder sbHeader = new StringBuilder();
			sbHeader.Append("['Header'");
			sbHeader.Append(", 'ProtoVer', '" + PlaxoManager.sPLAXO_PROTOCOL_VERSION + "'");
			if (sendClientId)
			{
				// Not checked here. An unset client ID is written as ''.
				sbHeader.Append(", 'ClientID', '" + this._sPlaxoClientID + "'");
			}
			sbHeader.Append(", 'Client', '" + this._sClientName + "'");
			sbHeader.Append(", 'OS', '" + this._sOperatingSystem + "'");
			sbHeader.Append(", 'Platform', '" + this._sPlatform + "'");

			// Credentials and Uhid are never sent together. Without user information, the Uhid
			// from Login goes in place of the password.
			if(bSendUserIdInformation)
			{
				sbHeader.Append(", 'Identifier', '" + this._sPlaxoUserLogin + "'");
				sbHeader.Append(", 'Password', '" + this._sPlaxoPassword + "'");
				// The enum name is sent, for example 'All', not its number.
				sbHeader.Append(", 'AuthMethod', '" + this._enumPlaxoAuthMethod + "'");
			}
			else if(_sUhid != null && _sUhid.Trim() != "")
			{
				// we are passing the guid instead of the password
				sbHeader.Append(", 'Uhid', '" + this._sUhid + "'");
			}

			sbHeader.Append("]");
			sbHeader.Append("\n");
			// Example without user information: ['Header', 'ProtoVer', '1', 'ClientID', 'c1',
			// 'Client', 'App', 'OS', 'Win', 'Platform', 'Outlook/2005'] followed by a closing
			// ['/Header'] line.
			sbHeader.Append("['/Header']\n");

			return sbHeader.ToString();
		}

		/// <summary>
		/// Hides the password and user identifier of a request before it is written to the log.
		/// </summary>
		/// <param name="request">The request as sent to Plaxo</param>
		/// <returns>The request without credentials</returns>
		private string MaskCredentials(string request)
		{
			// This matches the exact field text written by CreatePlaxoHeader, so changing that
			// format there stops the masking. The login identifier is not masked.
			if(!string.IsNullOrEmpty(this._sPlaxoPassword))
				request = request.Replace(", 'Password', '" + this._sPlaxoPassword + "'", ", 'Password', '***'");

			// The Uhid is masked the same way, by its exact header text.
			if(!string.IsNullOrEmpty(this._sUhid))
				request = request.Replace(", 'Uhid', '" + this._sUhid + "'", ", 'Uhid', '***'");

			return request;
		}

		/// <summary>
		/// Create the packet to request a new client ID.
		/// </summary>
		/// <returns>Packet as a string</returns>
		private static string CreateNewIDRequestPacket()
		{
			StringBuilder sbNewID = new StringBuilder();
			sbNewID.Append("['CreateGUID']");
			sbNewID.Append("\n");
			sbNewID.Append("['/CreateGUID']");

			return sbNewID.ToString();
		}

		/// <summary>
		/// Create the packet to ping the user state in Plaxo.
		/// </summary>
		/// <returns>Packet as a string</returns>
		private static string CreatePingPacket()
		{
			// according to protocol documentaiton, this is in fact whitespace sensative
			return "['Ping', 'Target', 'contacts', 'Source', 'personal']\n" +
				"['/Ping']";
			
		}


		/// <summary>
		/// Processes the sync action
		/// </summary>
		/// <param name="pType">The type of sync to perform</param>
		private void PerformSync(PlaxoSync sync, PlaxoSyncType pType)
		{
			// An empty collection is allowed; the sync then only receives the server's changes.
			if(sync.ContactsToSend == null)
				throw(new PlaxoSDKException("The ContactsToSend PlaxoContactCollection may be empty but may not be null."));

			// if this is a slow sync, the contacts should always be added to the other side, not replaced
			if(pType == PlaxoSyncType.Slow)
			{
				foreach(PlaxoContact p in sync.ContactsToSend)
				{
					// Replace is rewritten to Add on the caller's own contact objects, so the
					// change stays after the call. A Delete throws, but Replace entries before it
					// have already been rewritten.
					if(p.SyncAction == PlaxoContactSyncAction.Replace)
						p.SyncAction = PlaxoContactSyncAction.Add;
					else if(p.SyncAction == PlaxoContactSyncAction.Delete)
						throw(new PlaxoSDKException("A slow sync requires that all contacts be of PlaxoContactSyncAction type \"Add\""));
				}
			}

			StringBuilder sbXmlOut = new StringBuilder();
			// Sync requests send the credentials again rather than the Uhid.
			sbXmlOut.Append(CreatePlaxoHeader(true, true));
			sbXmlOut.Append("['Sync', 'Target', 'contacts', 'Source', 'personal'");

			if(pType == PlaxoSyncType.Fast)
			{
				// For example, a last sync at 2007-03-05 09:04:07.045 is sent as
				// '20070305090407045'.
				sbXmlOut.Append(", 'LastAnchor', '" + GetAnchorDateFormat(sync.LastSyncTimestamp) + "'");
			}
			else
			{
				// An empty LastAnchor marks a slow sync.
				sbXmlOut.Append(", 'LastAnchor', ''");
			}

			// This is the time the PlaxoSync was constructed. It is the value to pass as
			// LastSyncTimestamp on the next fast sync.
			sbXmlOut.Append(", 'NextAnchor', '" + GetAnchorDateFormat(sync.NewSyncTimestamp) + "'");
			sbXmlOut.Append("]\n");

			foreach(PlaxoContact p in sync.ContactsToSend)
			{
				sbXmlOut.Append(CreatePlaxoContactRow(p));
			}

			sbXmlOut.Append("['/Sync']\n");

			logger.Info(MaskCredentials(sbXmlOut.ToString()));
			{
				string sReply = _pComm.GetPlaxoResponse(sbXmlOut.ToString());

				logger.Info("Plaxo Reply");
				logger.Info(sReply);
				_pI = new PlaxoInterpreter(sReply);
				_pI.InterpretReturnMessage();

				// Bad data is counted before the return code is checked, so BadDataCount is set
				// even when the sync then throws.
				sync.BadDataCount = _pI.BadContactData.Count;
				if(_pI.BadContactData.Count > 0)
				{
					logger.Error("Bad Contacts");
					foreach (string key in _pI.BadContactData.Keys)
					{
						logger.Error(key, (Exception)_pI.BadContactData[key]);
					}
				}
				if(_pI.ReturnCode != PlaxoReturnCode.r200)
				{
					sync._state = PlaxoSyncObjectState.SyncError;
					throw(new PlaxoSyncException("Sync error: " + _pI.ReturnCode + ": " + _pI.PlaxoStatusMessage));
				}

				// should be set now
				PlaxoContactCollection p = _pI.ContactCollection;

				// Results from an earlier sync on this object are cleared here. That happens only
				// on success, so a failed sync leaves the previous lists in place.
				sync.ReturnContactsToAdd.Clear();
				sync.ReturnContactsToUpdate.Clear();
				sync.ReturnContactsToDelete.Clear();

				foreach(PlaxoContact pc in p)
				{
					logger.Info(string.Format("{0}:{1}:{2}:{3}", pc.SyncAction, pc.DisplayName, pc.ServerItemID, pc.ItemID));
					switch (pc.SyncAction)
					{
						case PlaxoContactSyncAction.Add:
							sync.ReturnContactsToAdd.Add(pc);
							break;
						case PlaxoContactSyncAction.Replace:
							sync.ReturnContactsToUpdate.Add(pc);
							break;
						case PlaxoContactSyncAction.Delete:
							sync.ReturnContactsToDelete.Add(pc);
							break;
					}
				}
				// MapWait is set only when additions came back; otherwise the state keeps its
				// previous value.
				if(sync.ReturnContactsToAdd.Count > 0)
				{
					sync._state = PlaxoSyncObjectState.MapWait;
				}
			}
		}

		/// <summary>
		/// Create an anchor date format for the Plaxo protocol
		/// </summary>
		/// <param name="dateTime">date object</param>
		/// <returns>Plaxo formatted date as a string</returns>
		private static string GetAnchorDateFormat(DateTime dateTime)
		{
			// The layout is fixed-width: yyyyMMddHHmmss plus three millisecond digits, 17
			// characters for a four-digit year. The value is used as given, with no time-zone
			// conversion.
			string sDate = dateTime.Year
				+ (dateTime.Month.ToString().Length == 1 ? "0" + dateTime.Month : dateTime.Month.ToString())
				+ (dateTime.Day.ToString().Length == 1 ? "0" + dateTime.Day : dateTime.Day.ToString())
				+ (dateTime.Hour.ToString().Length == 1 ? "0" + dateTime.Hour : dateTime.Hour.ToString())
				+ (dateTime.Minute.ToString().Length == 1 ? "0" + dateTime.Minute : dateTime.Minute.ToString())
				+ (dateTime.Second.ToString().Length == 1 ? "0" + dateTime.Second : dateTime.Second.ToString());

			string sMs = dateTime.Millisecond.ToString();
			// we always pad it out to 3 so that a millisecond time of 0, which would have been sent
			// as 000 used to be interpreted as 0 and would toss off the time when compared
			// on the server.  This just boosts the existing numbers to 3 digits for comparison reasons.
			if(sMs.Length == 1)
				sMs = "00" + sMs;
			else if(sMs.Length == 2)
				sMs = "0" + sMs;

			sDate += sMs;

			return sDate;
		}

		/// <summary>
		/// Calculate which keys to send in a row of information pertaining to a contact
		/// </summary>
		/// <param name="plaxoContact">Plaxo contact object</param>
		/// <returns>Row of contact data as a string</returns>
		private static string CreatePlaxoContactRow(PlaxoContact plaxoContact)
		{
			// Every row needs a local ID, deletes included.
			if(string.IsNullOrEmpty(plaxoContact.ItemID))
				throw(new PlaxoSyncException("Any item being sent for a sync must contain a Local Unique Identifier (LUID.)  Set the LUID property and try again."));

			StringBuilder sbRow = new StringBuilder();

			switch(plaxoContact.SyncAction)
			{
				case PlaxoContactSyncAction.Add:
					// Add and Replace rows end with ", " because a Data row follows on the same
					// line; a Delete row has no Data row.
					sbRow.Append("['Add', 'Type', 'Contact', 'ItemID', '" + plaxoContact.ItemID + "'], ");
					break;
				case PlaxoContactSyncAction.Replace:
					sbRow.Append("['Replace', 'Type', 'Contact', 'ItemID', '" + plaxoContact.ItemID + "'], ");
					break;
				case PlaxoContactSyncAction.Delete:
					sbRow.Append("['Delete', 'Type', 'Contact', 'ItemID', '" + plaxoContact.ItemID + "']");
					break;
			}

			// no need to add an attribute row if we're deleting.
			if(plaxoContact.SyncAction != PlaxoContactSyncAction.Delete)
			{
				sbRow.Append("['Data'");
		      
				// Reflection sends every public property of PlaxoContact, including ones added
				// later, unless it is named in excludedKeys. GetProperties does not guarantee an
				// order.
				Type t = typeof(PlaxoContact);
				
				// iterate through all public properties:
				PropertyInfo[] properties = t.GetProperties();

				StringCollection excludedKeys = new StringCollection();
				excludedKeys.AddRange(new [] {"ServerItemID", "PlaxoState", "LUID", "SyncAction", "ItemID"});
			   
				foreach (PropertyInfo property in properties)
				{
					// some members should not be sent
					if(!excludedKeys.Contains(property.Name))
					{
						string sKey = property.Name;
						// Every included property must be non-null here, or ToString throws.
						string sValue = property.GetValue(plaxoContact, null).ToString();

						// this is a special case.  The Plaxo Server can't handle a value with a tag at the end,
						// it returns a faultstring of "Tag not found: 0d" when you do a sync.
						// We prepend another char to trick plaxo into thinking it has a two char
						// 0d0a instead of one
						sValue = sValue.Replace("\r\n", @"\x0d\x0a");
						// "\r\n" is replaced first so a pair becomes one escape, not two.
						sValue = sValue.Replace("\r", @"\x0d\x0a");
						sValue = sValue.Replace("\n", @"\x0d\x0a");

						// this is also a special case.  If there are any apostrophes in the value, it'll
						// mix up the reader.  We trick it in the same way with the newline thing by passing
						// it a special char that the reader can spot and decode later at reading time.
						if(sValue.Contains("'"))
						{
							sValue = sValue.Replace("'", @"\x27");
						}

						// The escapes are applied before URL encoding, so they get encoded too.
						// For example, "O'Neil St" becomes "O\x27Neil St", then "O%5cx27Neil+St".
						sValue = HttpUtility.UrlEncode(sValue);
						sbRow.Append(", '" + sKey + "', '" + sValue + "'");
					}
				}

				// The trailing comma before ']' is part of the row as written.
				sbRow.Append(",]");
			}

			sbRow.Append("\n");
			return sbRow.ToString();
		}
		
		private readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(PlaxoManager));
	}
}
