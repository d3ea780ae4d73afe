/*
 * Holds one contact's fields as strings, together with the sync action and the two identifiers
 * that tie it to client and server records. The constructor uses reflection to put an empty string
 * into nearly every public property, so unset fields read as empty rather than null.
 * PlaxoInterpreter builds these objects from reply lines. It passes the action to the constructor,
 * then fills properties by looking up each incoming field name with reflection, so the public
 * property names here act as the wire names. The fields are internal, so code in the same assembly
 * can write them without going through the setters.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;

namespace ElmeRen.Plaxo.API
{
	public class PlaxoContact
	{
		/// <summary>
		/// Read and written through SyncAction; the constructor is its only other writer.
		/// </summary>
		private PlaxoContactSyncAction __enumAction;

		/// <summary>
		/// Backing field for ItemID; being internal, writes made directly here skip the Trim that
		/// the ItemID setter applies.
		/// </summary>
		internal string __luid;

		/// <summary>
		/// The address block has three street lines each for work and home, but only two for the
		/// Other address; each name must match the field name in the reply for the reflection
		/// lookup to fill it.
		/// </summary>
		internal string _WorkAddress;
		internal string _WorkAddress2;
		internal string _WorkAddress3;
		internal string _WorkCity;
		internal string _WorkState;
		internal string _WorkZipCode;
		internal string _WorkCountry;
		internal string _Company;
		/// <summary>
		/// Numbered fields such as BusinessEmail2 and BusinessEmail3 are separate slots, filled
		/// only when the reply carries a key with that exact name.
		/// </summary>
		internal string _BusinessEmail;
		internal string _BusinessEmail2;
		internal string _BusinessEmail3;
		internal string _WorkFax;
		internal string _DisplayName;
		internal string _NameTitle;
		internal string _FirstName;
		internal string _MiddleName;
		internal string _LastName;
		internal string _NameSuffix;
		internal string _BusinessIM;
		internal string _BusinessMicroBlog;
		internal string _BusinessMobilePhone;
		internal string _WorkPager;
		internal string _WorkPhone;
		internal string _WorkPhone2;
		internal string _BusinessPhoto;
		internal string _JobTitle;
		internal string _BusinessWebPage;
		internal string _HomeAddress;
		internal string _HomeAddress2;
		internal string _HomeAddress3;
		internal string _HomeCity;
		internal string _HomeState;
		internal string _HomeZipCode;
		internal string _HomeCountry;
		/// <summary>
		/// Birthday and Anniversary are kept as the text received; no date parsing or format check
		/// happens in this class.
		/// </summary>
		internal string _Birthday;
		internal string _PersonalEmail;
		internal string _PersonalEmail2;
		internal string _PersonalEmail3;
		internal string _HomeFax;
		internal string _PersonalIM;
		internal string _PersonalMicroBlog;
		internal string _PersonalMobilePhone;
		internal string _HomePhone;
		internal string _HomePhone2;
		internal string _PersonalPhoto;
		internal string _PersonalWebPage;
		internal string _OtherAddress;
		internal string _OtherAddress2;
		internal string _OtherCity;
		internal string _OtherState;
		internal string _OtherZipCode;
		internal string _OtherCountry;
		internal string _AssistantName;
		internal string _AssistantPhone;
		internal string _Category;
		internal string _Department;
		internal string _OtherFax;
		internal string _ManagerName;
		internal string _NickName;
		internal string _Notes;
		internal string _OtherPhone;
		internal string _SpouseName;
		internal string _AIMScreenName;
		internal string _SkypeID;
		internal string _SkypeIn;
		internal string _Anniversary;
		internal string _FamilyName;
		internal string _PreferredAddress;
		/// <summary>
		/// The constructor leaves this one out, so it stays null on a new contact until a setter or
		/// reply data assigns it.
		/// </summary>
		internal string _PlaxoState;

		/// <summary>
		/// Backing field for ServerItemID; the interpreter sets it through the trimming setter.
		/// </summary>
		internal string _ServerItemID;

		/// <summary>
		/// Every public property's name doubles as a reply field name. InterpretContact calls
		/// GetProperty with the key it reads, and that lookup is case-sensitive, so renaming a
		/// property here stops that field from being filled and leaves it at its constructor value.
		/// </summary>
		public string WorkAddress
		{
			get
			{
				return this._WorkAddress;
			}
			// Plain setters like this one store the value unchanged, null included; only
			// ServerItemID and ItemID trim.
			set
			{
				this._WorkAddress = value;
			}
		}
		public string WorkAddress2
		{
			get
			{
				return this._WorkAddress2;
			}
			set
			{
				this._WorkAddress2 = value;
			}
		}
		public string WorkAddress3
		{
			get
			{
				return this._WorkAddress3;
			}
			set
			{
				this._WorkAddress3 = value;
			}
		}
		public string WorkCity
		{
			get
			{
				return this._WorkCity;
			}
			set
			{
				this._WorkCity = value;
			}
		}
		public string WorkState
		{
			get
			{
				return this._WorkState;
			}
			set
			{
				this._WorkState = value;
			}
		}
		public string WorkZipCode
		{
			get
			{
				return this._WorkZipCode;
			}
			set
			{
				this._WorkZipCode = value;
			}
		}
		public string WorkCountry
		{
			get
			{
				return this._WorkCountry;
			}
			set
			{
				this._WorkCountry = value;
			}
		}
		public string Company
		{
			get
			{
				return this._Company;
			}
			set
			{
				this._Company = value;
			}
		}
		public string BusinessEmail
		{
			get
			{
				return this._BusinessEmail;
			}
			set
			{
				this._BusinessEmail = value;
			}
		}
		public string BusinessEmail2
		{
			get
			{
				return this._BusinessEmail2;
			}
			set
			{
				this._BusinessEmail2 = value;
			}
		}
		public string BusinessEmail3
		{
			get
			{
				return this._BusinessEmail3;
			}
			set
			{
				this._BusinessEmail3 = value;
			}
		}
		public string WorkFax
		{
			get
			{
				return this._WorkFax;
			}
			set
			{
				this._WorkFax = value;
			}
		}
		/// <summary>
		/// DisplayName is stored as received; nothing here composes it from FirstName and LastName.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				this._DisplayName = value;
			}
		}
		public string NameTitle
		{
			get
			{
				return this._NameTitle;
			}
			set
			{
				this._NameTitle = value;
			}
		}
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				this._FirstName = value;
			}
		}
		public string MiddleName
		{
			get
			{
				return this._MiddleName;
			}
			set
			{
				this._MiddleName = value;
			}
		}
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				this._LastName = value;
			}
		}
		public string NameSuffix
		{
			get
			{
				return this._NameSuffix;
			}
			set
			{
				this._NameSuffix = value;
			}
		}
		public string BusinessIM
		{
			get
			{
				return this._BusinessIM;
			}
			set
			{
				this._BusinessIM = value;
			}
		}
		public string BusinessMicroBlog
		{
			get
			{
				return this._BusinessMicroBlog;
			}
			set
			{
				this._BusinessMicroBlog = value;
			}
		}
		public string BusinessMobilePhone
		{
			get
			{
				return this._BusinessMobilePhone;
			}
			set
			{
				this._BusinessMobilePhone = value;
			}
		}
		public string WorkPager
		{
			get
			{
				return this._WorkPager;
			}
			set
			{
				this._WorkPager = value;
			}
		}
		public string WorkPhone
		{
			get
			{
				return this._WorkPhone;
			}
			set
			{
				this._WorkPhone = value;
			}
		}
		public string WorkPhone2
		{
			get
			{
				return this._WorkPhone2;
			}
			set
			{
				this._WorkPhone2 = value;
			}
		}
		public string BusinessPhoto
		{
			get
			{
				return this._BusinessPhoto;
			}
			set
			{
				this._BusinessPhoto = value;
			}
		}
		public string JobTitle
		{
			get
			{
				return this._JobTitle;
			}
			set
			{
				this._JobTitle = value;
			}
		}
		public string BusinessWebPage
		{
			get
			{
				return this._BusinessWebPage;
			}
			set
			{
				this._BusinessWebPage = value;
			}
		}
		public string HomeAddress
		{
			get
			{
				return this._HomeAddress;
			}
			set
			{
				this._HomeAddress = value;
			}
		}
		public string HomeAddress2
		{
			get
			{
				return this._HomeAddress2;
			}
			set
			{
				this._HomeAddress2 = value;
			}
		}
		public string HomeAddress3
		{
			get
			{
				return this._HomeAddress3;
			}
			set
			{
				this._HomeAddress3 = value;
			}
		}
		public string HomeCity
		{
			get
			{
				return this._HomeCity;
			}
			set
			{
				this._HomeCity = value;
			}
		}
		public string HomeState
		{
			get
			{
				return this._HomeState;
			}
			set
			{
				this._HomeState = value;
			}
		}
		public string HomeZipCode
		{
			get
			{
				return this._HomeZipCode;
			}
			set
			{
				this._HomeZipCode = value;
			}
		}
		public string HomeCountry
		{
			get
			{
				return this._HomeCountry;
			}
			set
			{
				this._HomeCountry = value;
			}
		}
		public string Birthday
		{
			get
			{
				return this._Birthday;
			}
			set
			{
				this._Birthday = value;
			}
		}
		public string PersonalEmail
		{
			get
			{
				return this._PersonalEmail;
			}
			set
			{
				this._PersonalEmail = value;
			}
		}
		public string PersonalEmail2
		{
			get
			{
				return this._PersonalEmail2;
			}
			set
			{
				this._PersonalEmail2 = value;
			}
		}
		public string PersonalEmail3
		{
			get
			{
				return this._PersonalEmail3;
			}
			set
			{
				this._PersonalEmail3 = value;
			}
		}
		public string HomeFax
		{
			get
			{
				return this._HomeFax;
			}
			set
			{
				this._HomeFax = value;
			}
		}
		public string PersonalIM
		{
			get
			{
				return this._PersonalIM;
			}
			set
			{
				this._PersonalIM = value;
			}
		}
		public string PersonalMicroBlog
		{
			get
			{
				return this._PersonalMicroBlog;
			}
			set
			{
				this._PersonalMicroBlog = value;
			}
		}
		public string PersonalMobilePhone
		{
			get
			{
				return this._PersonalMobilePhone;
			}
			set
			{
				this._PersonalMobilePhone = value;
			}
		}
		public string HomePhone
		{
			get
			{
				return this._HomePhone;
			}
			set
			{
				this._HomePhone = value;
			}
		}
		public string HomePhone2
		{
			get
			{
				return this._HomePhone2;
			}
			set
			{
				this._HomePhone2 = value;
			}
		}
		public string PersonalPhoto
		{
			get
			{
				return this._PersonalPhoto;
			}
			set
			{
				this._PersonalPhoto = value;
			}
		}
		public string PersonalWebPage
		{
			get
			{
				return this._PersonalWebPage;
			}
			set
			{
				this._PersonalWebPage = value;
			}
		}
		public string OtherAddress
		{
			get
			{
				return this._OtherAddress;
			}
			set
			{
				this._OtherAddress = value;
			}
		}
		public string OtherAddress2
		{
			get
			{
				return this._OtherAddress2;
			}
			set
			{
				this._OtherAddress2 = value;
			}
		}
		public string OtherCity
		{
			get
			{
				return this._OtherCity;
			}
			set
			{
				this._OtherCity = value;
			}
		}
		public string OtherState
		{
			get
			{
				return this._OtherState;
			}
			set
			{
				this._OtherState = value;
			}
		}
		public string OtherZipCode
		{
			get
			{
				return this._OtherZipCode;
			}
			set
			{
				this._OtherZipCode = value;
			}
		}
		public string OtherCountry
		{
			get
			{
				return this._OtherCountry;
			}
			set
			{
				this._OtherCountry = value;
			}
		}
		public string AssistantName
		{
			get
			{
				return this._AssistantName;
			}
			set
			{
				this._AssistantName = value;
			}
		}
		public string AssistantPhone
		{
			get
			{
				return this._AssistantPhone;
			}
			set
			{
				this._AssistantPhone = value;
			}
		}
		public string Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				this._Category = value;
			}
		}
		public string Department
		{
			get
			{
				return this._Department;
			}
			set
			{
				this._Department = value;
			}
		}
		public string OtherFax
		{
			get
			{
				return this._OtherFax;
			}
			set
			{
				this._OtherFax = value;
			}
		}
		public string ManagerName
		{
			get
			{
				return this._ManagerName;
			}
			set
			{
				this._ManagerName = value;
			}
		}
		public string NickName
		{
			get
			{
				return this._NickName;
			}
			set
			{
				this._NickName = value;
			}
		}
		/// <summary>
		/// Values reach the setters after the interpreter has turned backslash-quote into a plain
		/// quote and decoded \x escapes, so notes with quotes or accented letters arrive as plain
		/// text.
		/// </summary>
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				this._Notes = value;
			}
		}
		public string OtherPhone
		{
			get
			{
				return this._OtherPhone;
			}
			set
			{
				this._OtherPhone = value;
			}
		}
		public string SpouseName
		{
			get
			{
				return this._SpouseName;
			}
			set
			{
				this._SpouseName = value;
			}
		}
		public string AIMScreenName
		{
			get
			{
				return this._AIMScreenName;
			}
			set
			{
				this._AIMScreenName = value;
			}
		}
		public string SkypeID
		{
			get
			{
				return this._SkypeID;
			}
			set
			{
				this._SkypeID = value;
			}
		}
		public string SkypeIn
		{
			get
			{
				return this._SkypeIn;
			}
			set
			{
				this._SkypeIn = value;
			}
		}
		public string Anniversary
		{
			get
			{
				return this._Anniversary;
			}
			set
			{
				this._Anniversary = value;
			}
		}
		public string FamilyName
		{
			get
			{
				return this._FamilyName;
			}
			set
			{
				this._FamilyName = value;
			}
		}
		public string PreferredAddress
		{
			get
			{
				return this._PreferredAddress;
			}
			set
			{
				this._PreferredAddress = value;
			}
		}
		/// <summary>
		/// Public like the rest, so reply data carrying a PlaxoState key is still written here even
		/// though the constructor skips it.
		/// </summary>
		public string PlaxoState
		{
			get
			{
				return this._PlaxoState;
			}
			set
			{
				this._PlaxoState = value;
			}
		}

		/// <summary>
		/// Calling Trim on the value means a null assignment throws NullReferenceException. The
		/// interpreter passes the head's ServerItemID entry, which is null when the key is absent,
		/// so such a contact fails and is listed in BadContactData instead of being added.
		/// </summary>
		public string ServerItemID
		{
			get
			{
				return this._ServerItemID;
			}
			set
			{
				this._ServerItemID = value.Trim();
			}
		}
		
		/// <summary>
		/// Also trims, so null throws. The interpreter sets it only when the reply head has an
		/// ItemID key; otherwise it keeps the empty string from the constructor.
		/// </summary>
		public string ItemID
		{
			get
			{
				return this.__luid;
			}
			set
			{
				this.__luid = value.Trim();
			}
		}
		
		/// <summary>
		/// The only non-string public property. It must stay in the constructor's skip list, since
		/// assigning String.Empty to an enum property through SetValue throws ArgumentException.
		/// </summary>
		public PlaxoContactSyncAction SyncAction
		{
			get
			{
				return this.__enumAction;
			}
			set
			{
				this.__enumAction = value;
			}
		}

		/// <summary>
		/// The action is stored before the reflection pass, and every public property is visited,
		/// so any property added to this class is reset here too.
		/// </summary>
		public PlaxoContact( PlaxoContactSyncAction action )
		{
			this.__enumAction = action;

			StringCollection sc = new StringCollection();
			// Skip names are compared exactly. Of these, PlaxoState and SyncAction match
			// properties here, while LUID matches none, so ItemID and ServerItemID start as empty
			// strings.
			sc.AddRange(new string[]{"PlaxoState","LUID","SyncAction"});
			Type t = typeof(PlaxoContact);
			// GetProperties returns the public instance and static properties, so a new public
			// property of a type other than string would make SetValue throw unless its name is
			// added to the list.
			PropertyInfo[] piProperties = t.GetProperties();
			foreach(PropertyInfo pi in piProperties)
			{
				if(!sc.Contains(pi.Name))
				{
					pi.SetValue(this,String.Empty,null);
				}
			}
		}
	}
}
