/*
 * Parses the text of one Plaxo reply, in which each line is a bracketed list of quoted values: an
 * element name followed by key/value pairs. The constructor only splits the text into lines.
 * InterpretReturnMessage then consumes those lines from the front, reading the header first and
 * then dispatching each remaining line by its element name. Header and status pairs land in two
 * hashtables, Item lines may set the client ID, and Add, Replace and Delete lines become contacts
 * or BadContactData entries. The properties read these results, so they give null or defaults
 * until a parse has run.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;

namespace ElmeRen.Plaxo.API
{
	internal class PlaxoInterpreter
	{
	    /// <summary>
	    /// Maps each contact line that failed to parse to the exception it raised; cleared at the
	    /// start of every parse.
	    /// </summary>
	    private readonly Dictionary<string, Exception> _badContactData = new Dictionary<string, Exception>();

	    public Dictionary<string, Exception> BadContactData { get { return _badContactData; } }

		private readonly string _sPlaxoString;
		private readonly Hashtable _htHeaderInfo;
		private readonly Hashtable _htStatusInfo;
		/// <summary>
		/// Lines still to parse, consumed from the front. Once a parse has run the list is empty,
		/// so calling InterpretReturnMessage again throws ArgumentOutOfRangeException when the
		/// header is read.
		/// </summary>
		private readonly StringCollection _scReturnLines;
		private PlaxoReturnCode _pReturnStatusCode;

		private string _ClientID;
		private readonly PlaxoContactCollection _pContactCollection;

		internal string ClientID
		{
			get
			{
				// A GUID taken from an Item line wins over any ClientID value in the header.
				if(this._ClientID != null)
					return this._ClientID;
				if(this._htHeaderInfo.Contains("ClientID"))
					return this._htHeaderInfo["ClientID"].ToString();
				else
					return null;
			}
		}

		internal string ProtoVer
		{
			get
			{
				if(this._htHeaderInfo.Contains("ProtoVer"))
					return this._htHeaderInfo["ProtoVer"].ToString();
				else
					return null;
			}
		}

		internal PlaxoReturnCode ReturnCode
		{
			get
			{
				return this._pReturnStatusCode;
			}
		}

		internal string PlaxoStatusMessage
		{
			get
			{
				if(this._htStatusInfo.Contains("Message"))
					return this._htStatusInfo["Message"].ToString();
				else
					return null;
			}
		}

		internal string Uhid
		{
			get
			{
				if(this._htHeaderInfo.Contains("Uhid"))
					return this._htHeaderInfo["Uhid"].ToString();
				else
					return null;
			}
		}

		internal PlaxoContactCollection ContactCollection
		{
			get
			{
				return this._pContactCollection;
			}
		}

		/// <summary>
		/// StringReader.ReadLine splits on \r\n as well as a lone \n or \r, so the reply text
		/// yields one line per record without trailing return characters.
		/// </summary>
		internal PlaxoInterpreter(string PlaxoString)
		{
			this._htHeaderInfo = new Hashtable();
			this._htStatusInfo = new Hashtable();
			this._sPlaxoString = PlaxoString;
			this._scReturnLines = new StringCollection();

			StringReader sr = new StringReader(this._sPlaxoString);
			string sThisPlaxoLine;
			this._pContactCollection = new PlaxoContactCollection();
			while((sThisPlaxoLine = sr.ReadLine()) != null)
				this._scReturnLines.Add(sThisPlaxoLine);
		}

		//////////////////////////////////////////////////////////////////////////
		//	Master Interpretation Module
		/////////////////////////////////////////////////////////////////////////
		internal bool InterpretReturnMessage()
		{
		    _badContactData.Clear();
			// Header errors are not caught here. They leave this method as PlaxoSDKException or,
			// on an empty reply, ArgumentOutOfRangeException.
			this.InterpretHeader();

			//Cycle through each line
			while(this._scReturnLines.Count > 0)
			{
				//if this line is empty, remove it
				if(this._scReturnLines[0].Trim() == "")
				{
					this._scReturnLines.RemoveAt(0);
					continue;
				}
				// Takes the first quoted value as the element name. For ['Status', 'Code', '200']
				// the closing quote of Status is at index 8, so Substring(2, 7) yields Status' and
				// the quote is then removed. A line with no quote after index 2 makes Substring
				// throw, and that exception is not caught.
				string sElement = this._scReturnLines[0].Substring(2,(this._scReturnLines[0].IndexOf("'",3)-1)).Replace("'","");
				// Close tags, whose name begins with a slash, carry no data and are dropped.
				if(sElement.StartsWith("/"))
				{
					this._scReturnLines.RemoveAt(0);
					continue;
				}
				// Names are compared in lower case, so 'Add' and 'add' both reach the contact
				// branch.
				switch(sElement.ToLower())
				{
					case "status":
						this.InterpretStatus(this._scReturnLines[0]);
						this._scReturnLines.RemoveAt(0);
						break;
					case "item":
						this.InterpretItem(this._scReturnLines[0]);
						this._scReturnLines.RemoveAt(0);
						break;
					case "sync":
						this._scReturnLines.RemoveAt(0);
						break;
					case "add":
					case "replace":
					case "delete":
						// Only contact lines are guarded: a bad one is recorded and parsing moves
						// on, while status or item errors end the whole parse.
						try
						{
							this.InterpretContact( this._scReturnLines[0] );
						}
						catch(Exception ex)
						{
						    // Keyed by the raw line, so a second identical failing line makes
						    // Dictionary.Add throw ArgumentException out of this catch.
						    _badContactData.Add(this._scReturnLines[0], ex);
						}
						this._scReturnLines.RemoveAt(0);
						break;
					default:
						this._scReturnLines.RemoveAt(0);
						break;
				}
			}

			// True only when the last parsed status code equals r200; with no Status line the code
			// keeps the enum's default value.
			if(this._pReturnStatusCode != PlaxoReturnCode.r200)
				return false;
			else
				return true;
		}

		//////////////////////////////////////////////////////////////////////////
		//	Item Interpretation Module
		/////////////////////////////////////////////////////////////////////////
		private void InterpretItem(string sItemLine)
		{
			//Split itemline into parts
			string[] sItemLineParts = sItemLine.Split(new string[]{"], "},
				StringSplitOptions.RemoveEmptyEntries);

			//Get rid of enclosing lectors
			StringCollection sctItemParts = new StringCollection();
			// Leaves the Item attributes as alternating names and values, so the entry after
			// 'Type' is its value. If 'Type' is missing, IndexOf gives -1 and the first entry is
			// read instead.
			sctItemParts.AddRange(sItemLineParts[0].Replace("['Item', ","").Replace("]","").Split(new string[]{"', "},
				StringSplitOptions.RemoveEmptyEntries));
			for(int i=0;i<sctItemParts.Count;i++)
				sctItemParts[i] = sctItemParts[i].Trim().Replace("'","");

			string sType = sctItemParts[sctItemParts.IndexOf("Type")+1];

			switch(sType)
			{
				case "GUID":
					this._ClientID = InterpretData(PlaxoDataTypes.GUID,sItemLineParts[1]).ToString();
					break;
				case "":
				default:
					break;
			}
		}

		private static object InterpretData(PlaxoDataTypes plaxoDataType, string sDataTag )
		{
			switch(plaxoDataType)
			{
				case PlaxoDataTypes.GUID:
					return RetrieveNewGUID(sDataTag);
				default:
					return null;
			}
		}
		private static string RetrieveNewGUID(string sDataTag)
		{
			// The start index points at the opening quote, which the Replace below removes along
			// with any spaces. With no 'PLXI: present the index is -1, and Substring throws
			// ArgumentOutOfRangeException.
			int iStartGUID = sDataTag.IndexOf("'PLXI:");
			int iEndGUID = sDataTag.IndexOf("'",iStartGUID+1);
			string sNewGUID = sDataTag.Substring(iStartGUID,iEndGUID-iStartGUID).Replace("'","").Replace(" ","").Trim();
			return sNewGUID;
		}

		private void InterpretStatus(string statusLine)
		{
			// For ['Status', 'Code', '200', 'Message', 'OK'] this leaves 'Code', '200', 'Message',
			// 'OK', which splits into four entries that pair as Code=200 and Message=OK once
			// quotes are trimmed.
			statusLine = statusLine.Replace("['Status', ","").Replace("]","");
			StringCollection pStatusElements = new StringCollection();
			pStatusElements.AddRange(statusLine.Split(new string[]{"', "},
				StringSplitOptions.RemoveEmptyEntries));
			if(pStatusElements.Count % 2 != 0)
				throw new PlaxoSDKException("Status line contained an uneven number of elements");

			while(pStatusElements.Count > 0)
			{
				// Hashtable.Add throws on a repeated key, so a second Status line reusing Code
				// fails the parse.
				this._htStatusInfo.Add( pStatusElements[0].Replace("'","").Trim(),
					pStatusElements[1].Replace("'","").Trim() );
				pStatusElements.RemoveAt(0);
				pStatusElements.RemoveAt(0);
			}

			// Code 200 becomes the enum name r200; a code with no matching name, or a missing
			// Code, makes Enum.Parse throw ArgumentException.
			this._pReturnStatusCode = (PlaxoReturnCode)Enum.Parse(
				typeof(PlaxoReturnCode),
				"r" + this._htStatusInfo["Code"]);
		}

		////////////////////////////////////////////////////////////////////////////
		// 	INTERPRET HEADER
		////////////////////////////////////////////////////////////////////////////
		private void InterpretHeader()
		{
			// The header must be the very first line, checked without regard to case.
			if(!this._scReturnLines[0].ToLower().StartsWith("['header'"))
				throw new PlaxoSDKException("Response from Plaxo does not start with header");
			string header = this._scReturnLines[0];
			this._scReturnLines.RemoveAt(0);
			header = header.Replace("['Header', ","").Replace("']","");
			StringCollection pHeaderElements = new StringCollection();
			pHeaderElements.AddRange(header.Split(new string[]{"', "},
				StringSplitOptions.RemoveEmptyEntries));
			if(pHeaderElements.Count % 2 != 0)
				throw new PlaxoSDKException("For some reason, header contains an odd number of values.");

			while(pHeaderElements.Count > 0)
			{
				this._htHeaderInfo.Add( pHeaderElements[0].Replace("'","").Trim(),
					pHeaderElements[1].Replace("'","").Trim() );
				pHeaderElements.RemoveAt(0);
				pHeaderElements.RemoveAt(0);
			}

			if(this._scReturnLines[0].ToLower() != "['/header']")
				throw new PlaxoSDKException("Header close tag expected after header open tag.");
			else
			{
				this._scReturnLines.RemoveAt(0);
				return;
			}
		}

		////////////////////////////////////////////////////////////////////////////
		// 	INTERPRET CONTACT
		////////////////////////////////////////////////////////////////////////////
		private void InterpretContact(string plaxoContactString)
		{
			// Splits the head from the data at the '], [' boundary. For ['Add', 'ServerItemID',
			// '7'], [... the head becomes Add', 'ServerItemID', '7, which the split below turns
			// into Add, ServerItemID and 7.
			string[] sContactParts = Regex.Split( plaxoContactString.Trim(),
				"'\\], ?\\['", RegexOptions.Multiline);
			string sHeadPart = sContactParts[0].Trim();
			//yank out this sort of thing:  ['Add', 'ProtoVer', '1.0'
			sHeadPart = Regex.Replace( sHeadPart, "^\\['", "");
			sHeadPart = Regex.Replace( sHeadPart, "'\\]$","");
			string[] sHeadList = Regex.Split( sHeadPart,
				"', ?'");
			StringCollection scHead = new StringCollection();
			scHead.AddRange( sHeadList );
			string sActionString = scHead[0];
			// Matched against PlaxoContactSyncAction ignoring case; an unknown action throws
			// ArgumentException, which the caller records as bad data.
			PlaxoContactSyncAction plaxoAction = (PlaxoContactSyncAction)
				Enum.Parse( typeof(PlaxoContactSyncAction),
				sActionString, true );
			scHead.RemoveAt(0);
			if(scHead.Count % 2 != 0)
				throw new PlaxoSDKException("InterpretContact found an uneven number of attributes in the " + sActionString + " command.");

			// StringDictionary keys are case-insensitive, and a repeated key throws
			// ArgumentException.
			StringDictionary sdtHeadDict = new StringDictionary();
			while(scHead.Count > 0)
			{
				string sKey = scHead[0];
				string sValue = scHead[1];
				sdtHeadDict.Add(sKey,sValue);
				scHead.RemoveAt(0);
				scHead.RemoveAt(0);
			}

			PlaxoContact pThisPlaxoContact = new PlaxoContact( plaxoAction );
			// A head without ServerItemID gives null here, which the trimming setter rejects.
			pThisPlaxoContact.ServerItemID = sdtHeadDict["ServerItemID"];
			if(sdtHeadDict.ContainsKey("ItemID"))
				pThisPlaxoContact.ItemID = sdtHeadDict["ItemID"];

			if(plaxoAction == PlaxoContactSyncAction.Add ||
				plaxoAction == PlaxoContactSyncAction.Replace )
			{
				// Add and Replace must carry a data part; without one, sContactParts[1] throws
				// IndexOutOfRangeException.
				string sDataPart = sContactParts[1].Trim();
				//yank out this sort of thing:  '], '003F12343'...8257164', 'ServerItemID'],
				sDataPart = Regex.Replace( sDataPart,"',\\]$","");
				//'003F12343'...8257164', 'ServerItemID'
				string[] sDataList = Regex.Split( sDataPart,
					"', ?'");
				StringCollection scData = new StringCollection();
				scData.AddRange( sDataList );
				//get rid of the lentgh
				scData.RemoveAt(0);
				if(scData.Count % 2 != 0)
					throw new PlaxoSDKException("InterpretContact found an uneven number of attributes in the Data.");

				Type pContactType = typeof(PlaxoContact);
				while(scData.Count > 0)
				{
					string propertyName = scData[0];
					string valueString = scData[1];
					// Only values holding a \x escape go through the decoder.
					if(valueString.IndexOf("\\x") != -1)
						valueString = JsUnicodeUnescape(valueString);

					// Case-sensitive lookup; keys with no matching public property are skipped
					// without error.
					PropertyInfo thisProperty = pContactType.GetProperty(propertyName);
					if(thisProperty != null)
						thisProperty.SetValue(pThisPlaxoContact,valueString.Replace("\\'","'"),null);
					scData.RemoveAt(0);
					scData.RemoveAt(0);
				}
			}
			this._pContactCollection.Add(pThisPlaxoContact);
		}

        /// <summary>
        /// Decodes escapes such as '\xE9'. Each run of escapes is read as UTF-8 bytes, or as
        /// Latin-1 when it is not valid UTF-8; other characters, '+' and '%' too, stay as they are.
        /// </summary>
        private static string JsUnicodeUnescape(string src)
        {
            // "\xc3\xa9" (UTF-8) and "\xE9" (Latin-1) both give U+00E9.
            return Regex.Replace(src, "(\\\\x[0-9a-fA-F]{2})+", match =>
            {
                // Each escape such as \xE9 is four characters, so a run of 12 characters gives 3
                // bytes, with byte i's hex digits starting at i*4+2.
                byte[] bytes = new byte[match.Length / 4];
                for(int i = 0; i < bytes.Length; i++)
                    bytes[i] = Convert.ToByte(match.Value.Substring(i * 4 + 2, 2), 16);
                try
                {
                    // The second argument makes invalid byte sequences throw
                    // DecoderFallbackException, an ArgumentException, which sends the run to the
                    // fallback below.
                    return new UTF8Encoding(false, true).GetString(bytes);
                }
                catch(ArgumentException)
                {
                    return Encoding.GetEncoding(28591).GetString(bytes);
                }
            });
		}
	}
}
