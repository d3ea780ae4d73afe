/*
 * Holds one contact record and moves it between three forms: the 30-slot row array that load and
 * save exchange with the base class, the keyed entries written by GetObjectData and read back by
 * the serialization constructor, and the row array kept in the contact data cache. The address,
 * five phones, email, URL and image manager are separate parts whose dirty events are wired to
 * this.DirtyBitSet, so a change inside a part also marks the contact as changed. Name and address
 * setters push recomputed full name, display name and full address into the attached grid row.
 * Each new contact takes an image database name from a counter in the user session that cycles
 * back to 1 after 10. The favorite flag is kept in step with the favorite manager.
 */
using System;
using System.Collections;
using com.elmeren.database;
using com.elmeren.database.utilities;
using com.elmeren.datamodel;
using com.elmeren.documents.image;
using com.elmeren.gui.events;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.user.contacts;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.favorites;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace com.elmeren.documents.lineitem
{
	[
	Serializable()
	]
	internal class ccContactLineItem : acLineItem, inEmailFavorite, IComparable, IDocumentWithImage
	{
		/// <summary>
		/// Sub-parts stay null until they are loaded, deserialized or first read through their
		/// property getter, which creates an empty part; the Has* properties test these fields
		/// directly so that checking never creates a part.
		/// </summary>
		private com.elmeren.user.contacts.ccContactAddress oContactAddress;
		private com.elmeren.user.contacts.ccContactEmail oContactEmail;
		private com.elmeren.user.contacts.ccContactPhone oContactPhone1;
		private com.elmeren.user.contacts.ccContactPhone oContactPhone2;
		private com.elmeren.user.contacts.ccContactPhone oContactPhone3;
		private com.elmeren.user.contacts.ccContactPhone oContactPhone4;
		private com.elmeren.user.contacts.ccContactPhone oContactPhone5;
		private com.elmeren.user.contacts.ccContactUrl oContactUrl;
		/// <summary>
		/// Both timestamps start at construction time; load and the serialization constructor
		/// overwrite them, and save sets the modified time to the current time again.
		/// </summary>
		private DateTime dtDateCreated = DateTime.Now;
		private DateTime dtDateModified = DateTime.Now;
		private string sCompany = "";
		private com.elmeren.documents.image.ccDocumentImageManager oDocumentImageManager;
		/// <summary>
		/// Name of the image database, built as "ImageDB" plus a session counter; an empty value
		/// means no name has been assigned yet.
		/// </summary>
		private string sDatabaseName = "";
		private string sDisplayName = "";
		private string sFirstName = "";
		private string sLastName = "";
		private string sMiddleName = "";
		private string sOther = "";
		private bool bFavorite = false;
		/// <summary>
		/// Cached attachment flag. HasImage refreshes it from the image manager only when a manager
		/// already exists; otherwise the value set by load or the constructors is returned.
		/// </summary>
		bool bHasImage = false;
	
		/// <summary>
		/// The int fields below are ids of items in the list manager's lists; 0 means no item is
		/// selected, which FullName and GetObjectData treat as "write nothing".
		/// </summary>
		private bool bIsPublic;
		private int iClientNameId;
		private int iContactTypeId;
		private int iMeetingPointId;
		private int iPrefixId;
		private int iProjectNameId;
		private int iSuffixId;
		private int iTitleId;	

		/// <summary>
		/// Builds a new, unsaved contact: it assigns an image database, wires every part's dirty
		/// event to this contact, marks the parts dirty and can prefill list ids from the user's
		/// last choices.
		/// </summary>
		public ccContactLineItem()
			: base(null, enumObjectTypes.ContactLineItem)
		{
			#region Document Image Manager Stuff

			// When no name is set yet, the current session counter is used and then advanced.
			// Example: a counter of 4 gives "ImageDB4" and moves the counter to 5; a counter of 10
			// gives "ImageDB10" and wraps it to 1.
			if (this.sDatabaseName.Length == 0)
			{
				byte iImageDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
				this.sDatabaseName = "ImageDB" + iImageDBNumber;

				if (iImageDBNumber == 10)
					iImageDBNumber = 1;
				else
					iImageDBNumber += 1;

				// The advanced counter is written back to the session, so the next new contact
				// gets the next database name.
				ccObjectManager.getUserSession().ImageDBNumber = iImageDBNumber;
			}
			// The manager is keyed by this contact's DocumentID and the database name chosen
			// above, so the name must be settled before this line.
			this.oDocumentImageManager = new ccDocumentImageManager(base.DocumentID, this.sDatabaseName, enumObjectTypes.Contact);

			this.bHasImage = this.oDocumentImageManager.HasImages;
			#endregion

			base.UserID = com.elmeren.state.ccObjectManager.getCurrentUserID();
			this.oDocumentImageManager.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			// Reading each property here creates the part if it is missing, so a new contact has
			// all eight parts in memory right after construction.
			this.ContactAddress.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactPhone1.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactPhone2.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactPhone3.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactPhone4.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactPhone5.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactEmail.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			this.ContactUrl.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);

			// Forcing each part's dirty event marks the new contact as changed through the
			// handlers attached above; save returns at once for a clean contact, so without this a
			// new contact would never be written.
			this.ContactAddress.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactPhone1.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactPhone2.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactPhone3.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactPhone4.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactPhone5.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactEmail.DirtyEvents.forceDirtyBitSetEvent(this);
			this.ContactUrl.DirtyEvents.forceDirtyBitSetEvent(this);

			// With the user rule on, each of the four list ids is taken from the last item picked
			// in its list. A null or deleted item is skipped and leaves the id at 0, for example
			// when the last project picked has since been deleted.
			if (ccObjectManager.getUserRules().AutoPopLastValue)
			{
				ccID oLastProjectNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetLastItemSelectedID();
				if (oLastProjectNameId != null && !ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).IsItemDeleted(oLastProjectNameId))
					this.iProjectNameId = oLastProjectNameId.ToInt();

				ccID oLastClientNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetLastItemSelectedID();
				if (oLastClientNameId != null && !ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).IsItemDeleted(oLastClientNameId))
					this.iClientNameId = oLastClientNameId.ToInt();

                ccID oLastMeetingPointId = ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetLastItemSelectedID();
				if (oLastMeetingPointId != null && !ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).IsItemDeleted(oLastMeetingPointId))
					this.iMeetingPointId = oLastMeetingPointId.ToInt();

				ccID oLastContactTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetLastItemSelectedID();
				if (oLastContactTypeId != null && !ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).IsItemDeleted(oLastContactTypeId))
					this.iContactTypeId = oLastContactTypeId.ToInt();
			}
		}

		/// <summary>
		/// Loads an existing contact by id; a null id leaves an empty contact with only the list-id
		/// prefills applied.
		/// </summary>
		public ccContactLineItem(ccID oId, enumObjectTypes eObjectType)
			: base(oId, eObjectType)
		{
			// The prefills run before load, and load assigns all four ids from the stored row, so
			// for a contact that loads they only stay in effect when oId is null.
			if (ccObjectManager.getUserRules().AutoPopLastValue)
			{
				ccID oLastProjectNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetLastItemSelectedID();
				if (oLastProjectNameId != null)
					this.iProjectNameId = oLastProjectNameId.ToInt();

				ccID oLastClientNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetLastItemSelectedID();
				if (oLastClientNameId != null)
					this.iClientNameId = oLastClientNameId.ToInt();

				ccID oLastMeetingPointId = ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetLastItemSelectedID();
				if (oLastMeetingPointId != null)
					this.iMeetingPointId = oLastMeetingPointId.ToInt();

				ccID oLastContactTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetLastItemSelectedID();
				if (oLastContactTypeId != null)
					this.iContactTypeId = oLastContactTypeId.ToInt();
			}
			
			// With no id there is nothing to read, so the fields keep their defaults and
			// DocumentID keeps the value set by the base constructor.
			if (oId == null)
				return;

			base.DocumentID = oId;
			// load fills the fields straight from the stored row, bypassing the setters, so
			// loading raises no dirty events and does not refresh a grid row.
			load(enumObjectTypes.Contact);
		}

		/// <summary>
		/// Rebuilds a contact from the entries written by GetObjectData; each key read here must
		/// match the key written there.
		/// </summary>
		protected ccContactLineItem(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.sFirstName							= info.GetString("sFirstName");
            this.sMiddleName						= info.GetString("sMiddleName");
			this.sLastName							= info.GetString("sLastName");
			this.sDisplayName						= info.GetString("sDisplayName");
			this.sCompany							= info.GetString("sCompany");
			this.oContactAddress					= info.GetValue("oContactAddress", typeof(ccContactAddress)) as ccContactAddress;
			this.oContactPhone1						= info.GetValue("oContactPhone1", typeof(ccContactPhone)) as ccContactPhone;
			this.oContactPhone2						= info.GetValue("oContactPhone2", typeof(ccContactPhone)) as ccContactPhone;
			this.oContactPhone3						= info.GetValue("oContactPhone3", typeof(ccContactPhone)) as ccContactPhone;
			this.oContactPhone4						= info.GetValue("oContactPhone4", typeof(ccContactPhone)) as ccContactPhone;
			this.oContactPhone5						= info.GetValue("oContactPhone5", typeof(ccContactPhone)) as ccContactPhone;
			this.oContactEmail						= info.GetValue("oContactEmail", typeof(ccContactEmail)) as ccContactEmail;
			this.oContactUrl						= info.GetValue("oContactUrl", typeof(ccContactUrl)) as ccContactUrl;

			// Handlers on the restored parts must be attached again so that later edits to a part
			// mark this contact dirty; parts stored as null are skipped and will be created on
			// first access.
			foreach (acNRBase oPart in new acNRBase[] { oContactAddress, oContactPhone1, oContactPhone2, oContactPhone3, oContactPhone4, oContactPhone5, oContactEmail, oContactUrl })
			{
				if (oPart != null)
					oPart.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			// Each list id starts at 0, the no-selection value, so a field keeps 0 unless the
			// helper below writes a value through its ref argument.
			this.iPrefixId				= 0;
			this.iSuffixId				= 0;
			this.iTitleId				= 0;
			this.iProjectNameId			= 0;
			this.iClientNameId			= 0;
			this.iMeetingPointId		= 0;
			this.iContactTypeId			= 0;

			// Each call is given the object key and the string key that GetObjectData writes for
			// that list, for example "oPrefix" and "sPrefix" for the prefix id.
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.Prefix, info, "oPrefix", "sPrefix", ref this.iPrefixId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.Suffix, info, "oSuffix", "sSuffix", ref this.iSuffixId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.Title, info, "oTitle", "sTitle", ref this.iTitleId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ProjectName, info, "oProject", "sProjectName", ref this.iProjectNameId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ClientName, info, "oClient", "sClientName", ref this.iClientNameId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.MeetingPoint, info, "oMeetingPoint", "sMeetingPoint", ref this.iMeetingPointId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ContactType, info, "oContactType", "sContactType", ref this.iContactTypeId);

			this.sOther = info.GetString("sOther");
            this.bIsPublic							= info.GetBoolean("bIsPublic");
			this.dtDateCreated						= info.GetDateTime("dtDateCreated");
			this.dtDateModified						= info.GetDateTime("dtDateModified");

			// The image manager may come back null; it is then rebuilt on the first read of
			// DocumentImageManager.
			this.oDocumentImageManager		= info.GetValue("oDocumentImageManager", typeof(ccDocumentImageManager)) as ccDocumentImageManager;

			if (this.oDocumentImageManager != null)
				this.oDocumentImageManager.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);

			// The flag is set through the property, not the field: when the stored value is true
			// the setter differs from the default false, raises the dirty event and registers the
			// contact with the favorite manager.
			this.Favorite							= info.GetBoolean("bFavorite");
			this.sDatabaseName						= info.GetString("sDatabaseName");

			// The attachment flag is derived from the restored manager rather than read from the
			// stream, so a missing manager means no attachment.
			if (this.oDocumentImageManager != null && this.oDocumentImageManager.HasImages)
				this.bHasImage = true;
			else
				this.bHasImage = false;			
		}


		/// <summary>
		/// Joins prefix text, first, middle and last names and suffix text. Example: prefix item P,
		/// names "Ann", "", "Lee" and suffix item S give "P Ann " + "Lee " = "P Ann Lee ", then "P
		/// Ann Lee, " and finally "P Ann Lee, S". Blank names are skipped, and with only a suffix
		/// set the result is just its text. The setter ignores assigned values.
		/// </summary>
		public string FullName
		{
			get
			{
				string sFullname = "";

				if (PrefixId != 0)
					sFullname += ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId).GetItemById(PrefixId) + " ";
				if (FirstName.Trim().Length > 0)
					sFullname += FirstName + " ";
				if (MiddleName.Trim().Length > 0)
					sFullname += MiddleName + " ";
				if (LastName.Trim().Length > 0)
					sFullname += LastName + " ";

				// The comma is added only when a suffix follows text that already exists, which
				// keeps a lone suffix from starting with ", ".
				if (sFullname.Length > 0 && SuffixId != 0)
					sFullname = sFullname.Trim() + ", ";

				if (SuffixId != 0)
					sFullname += ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId).GetItemById(SuffixId);

				return sFullname.Trim();
			}
			set
			{
				;
			}
		}

		public int PrefixId
		{
			get
			{
				return iPrefixId;
			}
			set
			{
				// The setters follow one pattern: they act only when the value changes, refresh
				// the grid row's computed columns when the contact is shown in a grid, and raise
				// the contact's dirty event only if it is clean, so repeated edits send a single
				// event.
				if (!iPrefixId.Equals(value))
				{
					iPrefixId = value;

					if (TableDataRow != null)
						(TableDataRow as ccContactDataRow).populateFullName(FullName);

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string FirstName
		{
			get
			{
				return sFirstName;
			}
			set
			{
				// A null field counts as changed, which keeps Equals from being called on null;
				// first, middle and last names feed both FullName and the fallback DisplayName, so
				// both grid columns are refreshed.
				if (sFirstName == null || !sFirstName.Equals(value))
				{
					sFirstName = value;

					if (TableDataRow != null)
					{
						(TableDataRow as ccContactDataRow).populateFullName(FullName);
						(TableDataRow as ccContactDataRow).populateDisplayName(DisplayName);
					}

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string MiddleName
		{
			get
			{
				return sMiddleName;
			}
			set
			{
				if (sMiddleName == null || !sMiddleName.Equals(value))
				{
					sMiddleName = value;

					if (TableDataRow != null)
					{
						(TableDataRow as ccContactDataRow).populateFullName(FullName);
						(TableDataRow as ccContactDataRow).populateDisplayName(DisplayName);
					}

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string LastName
		{
			get
			{
				return sLastName;
			}
			set
			{
				if (sLastName == null || !sLastName.Equals(value))
				{
					sLastName = value;

					if (TableDataRow != null)
					{
						(TableDataRow as ccContactDataRow).populateFullName(FullName);
						(TableDataRow as ccContactDataRow).populateDisplayName(DisplayName);
					}

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int SuffixId
		{
			get
			{
				return iSuffixId;
			}
			set
			{
				if (!iSuffixId.Equals(value))
				{
					iSuffixId = value;

					if (TableDataRow != null)
						(TableDataRow as ccContactDataRow).populateFullName(FullName);

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int TitleId
		{
			get
			{
				return iTitleId;
			}
			set
			{
				if (!iTitleId.Equals(value))
				{
					iTitleId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Company
		{
			get
			{
				return sCompany;
			}
			set
			{
				// Company only feeds the DisplayName fallback, used when first and last names are
				// both empty, so only that column is refreshed.
				if (sCompany == null || !sCompany.Equals(value))
				{
					sCompany = value;

					if (TableDataRow != null)
						(TableDataRow as ccContactDataRow).populateDisplayName(DisplayName);

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool HasAddress
		{
			get
			{
				if (oContactAddress == null)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// The getter creates an empty address on first use and wires and fires its dirty event, so
		/// reading this property on a loaded contact that had no address marks the contact dirty.
		/// The setter stores the value without attaching a handler; callers such as Clone attach
		/// their own.
		/// </summary>
		public ccContactAddress ContactAddress
		{
			get
			{
				if (oContactAddress == null)
				{
					oContactAddress = new ccContactAddress();
					oContactAddress.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactAddress.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactAddress;
			}
			set
			{
				oContactAddress = value;
			}
		}

		public string FullAddress
		{
			get
			{
				// The field is tested first so that reading the text of a contact without an
				// address returns "" instead of creating an empty, dirty address part.
				if (oContactAddress != null)
					return ContactAddress.FullAddress;
				else
					return "";
			}
			set
			{
			}
		}

		public string Street1
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.Street1;
				}
				else
				{
					return "";
				}
			}
			set
			{
				// Writing goes through the ContactAddress getter, so setting any address field
				// creates the address if needed; the address part raises its own dirty event, and
				// this setter only refreshes the grid's full-address column.
				ContactAddress.Street1 = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		public string Street2
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.Street2;
				}
				else
				{
					return "";
				}
			}
			set
			{
				ContactAddress.Street2 = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		/// <summary>
		/// The city, state and country ids read 0 when there is no address, matching the
		/// no-selection value of the other list ids.
		/// </summary>
		public int CityId
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.CityId;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				ContactAddress.CityId = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		public int StateId
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.StateId;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				ContactAddress.StateId = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		public int CountryId
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.CountryId;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				ContactAddress.CountryId = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		public string Zip
		{
			get
			{
				if (oContactAddress != null)
				{
					return ContactAddress.Zip;
				}
				else
				{
					return "";
				}
			}
			set
			{
				ContactAddress.Zip = value;

				if (base.TableDataRow != null)
					(TableDataRow as ccContactDataRow).populateFullAddress(ContactAddress.FullAddress);
			}
		}

		public bool HasPhone1
		{
			get
			{
				if (oContactPhone1 == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactPhone ContactPhone1
		{
			get
			{
				if (oContactPhone1 == null)
				{
					// The five phone getters differ only in the field they use and the fixed
					// constructor argument passed to the new phone; each new phone is wired and
					// marked dirty the same way as the address.
					oContactPhone1 = new ccContactPhone(-439);
					oContactPhone1.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactPhone1.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactPhone1;
			}
			set
			{
				oContactPhone1 = value;
			}
		}

		public string FullPhone1
		{
			get
			{
				if (oContactPhone1 != null)
					return ContactPhone1.SimpleNumber;
				else
					return "";
			}
			set
			{
				// Setting the number goes through the getter and so creates the phone part if it
				// does not exist yet.
				ContactPhone1.SimpleNumber = value;
			}
		}

		public bool HasPhone2
		{
			get
			{
				if (oContactPhone2 == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactPhone ContactPhone2
		{
			get
			{
				if (oContactPhone2 == null)
				{
					oContactPhone2 = new ccContactPhone(-438);
					oContactPhone2.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactPhone2.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactPhone2;
			}
			set
			{
				oContactPhone2 = value;
			}
		}

		public string FullPhone2
		{
			get
			{
				if (oContactPhone2 != null)
					return ContactPhone2.SimpleNumber;
				else
					return "";
			}
			set
			{
				ContactPhone2.SimpleNumber = value;
			}
		}

		public bool HasPhone3
		{
			get
			{
				if (oContactPhone3 == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactPhone ContactPhone3
		{
			get
			{
				if (oContactPhone3 == null)
				{
					oContactPhone3 = new ccContactPhone(-437);
					oContactPhone3.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactPhone3.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactPhone3;
			}
			set
			{
				oContactPhone3 = value;
			}
		}

		public string FullPhone3
		{
			get
			{
				if (oContactPhone3 != null)
					return ContactPhone3.SimpleNumber;
				else
					return "";
			}
			set
			{
				ContactPhone3.SimpleNumber = value;
			}
		}

		public bool HasPhone4
		{
			get
			{
				if (oContactPhone4 == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactPhone ContactPhone4
		{
			get
			{
				if (oContactPhone4 == null)
				{
					oContactPhone4 = new ccContactPhone(-436);
					oContactPhone4.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactPhone4.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactPhone4;
			}
			set
			{
				oContactPhone4 = value;
			}
		}

		public string FullPhone4
		{
			get
			{
				if (oContactPhone4 != null)
					return ContactPhone4.SimpleNumber;
				else
					return "";
			}
			set
			{
				ContactPhone4.SimpleNumber = value;
			}
		}

		public bool HasPhone5
		{
			get
			{
				if (oContactPhone5 == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactPhone ContactPhone5
		{
			get
			{
				if (oContactPhone5 == null)
				{
					oContactPhone5 = new ccContactPhone(-435);
					oContactPhone5.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactPhone5.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactPhone5;
			}
			set
			{
				oContactPhone5 = value;
			}
		}

		public string FullPhone5
		{
			get
			{
				if (oContactPhone5 != null)
					return ContactPhone5.SimpleNumber;
				else
					return "";
			}
			set
			{
				ContactPhone5.SimpleNumber = value;
			}
		}

		/// <summary>
		/// Like the other Has* checks, this tests the field so that asking does not create an email
		/// part.
		/// </summary>
		public bool HasEmail
		{
			get
			{
				if (oContactEmail == null)
					return false;
				else
					return true;
			}
		}

		public string FullEmail
		{
			get
			{
				if (oContactEmail != null)
					return ContactEmail.Email;
				else
					return "";
			}
			set
			{
				// The setter goes through ContactEmail, so assigning even an empty string creates
				// an email part; save later stores null for a part it finds empty.
				ContactEmail.Email = value;
			}
		}

		public bool HasUrl
		{
			get
			{
				if (oContactUrl == null)
					return false;
				else
					return true;
			}
		}

		public com.elmeren.user.contacts.ccContactUrl ContactUrl
		{
			get
			{
				if (oContactUrl == null)
				{
					oContactUrl = new ccContactUrl();
					oContactUrl.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactUrl.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactUrl;
			}
			set
			{
				oContactUrl = value;
			}
		}

		public string FullUrl
		{
			get
			{
				if (oContactUrl != null)
					return ContactUrl.Url;
				else
					return "";
			}
			set
			{
				// Assigning goes through ContactUrl, which creates the URL part on demand.
				ContactUrl.Url = value;
			}
		}

		public int ProjectNameId
		{
			get
			{
				return iProjectNameId;
			}
			set
			{
				// The four list ids below have no computed grid columns, so their setters only
				// raise the dirty event on change.
				if (!iProjectNameId.Equals(value))
				{
					iProjectNameId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int ClientNameId
		{
			get
			{
				return iClientNameId;
			}
			set
			{
				if (!iClientNameId.Equals(value))
				{
					iClientNameId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int MeetingPointId
		{
			get
			{
				return iMeetingPointId;
			}
			set
			{
				if (!iMeetingPointId.Equals(value))
				{
					iMeetingPointId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}
		
		public int ContactTypeId
		{
			get
			{
				return iContactTypeId;
			}
			set
			{
				if (!iContactTypeId.Equals(value))
				{
					iContactTypeId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Other
		{
			get
			{
				return sOther;
			}
			set
			{
				if (sOther == null || !sOther.Equals(value))
				{
					sOther = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool IsPublic
		{
			get
			{
				return bIsPublic;
			}
			set
			{
				if (bIsPublic != value)
				{
					bIsPublic = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// Read-only here; only load and the serialization constructor change the creation time.
		/// </summary>
		public override DateTime DateCreated
		{
			get
			{
				return dtDateCreated;
			}
		}

		public override DateTime DateModified
		{
			get
			{
				return dtDateModified;
			}
			set
			{
				// DateModified is set by save regardless, so a value assigned here lasts only
				// until the next save of a dirty contact.
				if (!dtDateModified.Equals(value))
				{
					dtDateModified = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// The explicit interface setter stores the time directly and, unlike the public property,
		/// raises no dirty event.
		/// </summary>
		DateTime IDocumentWithImage.DateModified
		{
			get
			{
				return dtDateModified;
			}
			set
			{
				dtDateModified = value;
			}
		}

		/// <summary>
		/// Builds the manager on first read, using the stored database name or, if none exists, the
		/// next name from the session counter in the same way as the constructor. Unlike the
		/// sub-part getters, it wires the dirty handler without forcing a dirty event.
		/// </summary>
		public ccDocumentImageManager DocumentImageManager
		{
			get
			{
				if (oDocumentImageManager == null)
				{
					if (sDatabaseName == null || sDatabaseName.Length == 0)
					{
						byte iImageDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
						sDatabaseName = "ImageDB" + iImageDBNumber;

						if (iImageDBNumber == 10)
							iImageDBNumber = 1;
						else
							iImageDBNumber += 1;

						ccObjectManager.getUserSession().ImageDBNumber = iImageDBNumber;
					}

					oDocumentImageManager = new ccDocumentImageManager(base.DocumentID, sDatabaseName, enumObjectTypes.Contact);

					oDocumentImageManager.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
				}

				return oDocumentImageManager;
			}
			set
			{
				// A null value clears the manager so the next read rebuilds it; a non-null one
				// gets this contact's dirty handler attached.
				oDocumentImageManager = value;

				if (value != null)
					oDocumentImageManager.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}
		}

		public bool HasImage
		{
			get
			{
				// The manager is only queried when it already exists, so reading HasImage never
				// builds a manager; without one, the value set by load or a constructor is
				// returned.
				if (oDocumentImageManager != null)
					bHasImage = DocumentImageManager.HasImages;

				return this.bHasImage;
			}
			set
			{
				this.bHasImage = value;
			}
		}
		
		public bool Favorite
		{
			get
			{
				return bFavorite;
			}
			// A change raises the dirty event and adds the contact to, or removes it from, the
			// favorite manager, so the two stay in step.
			set
			{
				if (bFavorite != value)
				{
					bFavorite = value;
					DirtyEvents.SendDirtyEventIfClean(this);

					if (bFavorite)
						ccObjectManager.GetFavoriteManager().addFavorite(this);
					else
						ccObjectManager.GetFavoriteManager().removeFavorite(this);
				}
			}
		}

		public string DatabaseName
		{
			get
			{
				return sDatabaseName;
			}
			set
			{
				if (sDatabaseName == null || !sDatabaseName.Equals(value))
				{
					sDatabaseName = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// After the object graph has been rebuilt, a contact that has a user id and is not a
		/// sample is reassigned to the current user.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(this);

			if (UserID != null && !IsSample)
				UserID = ccObjectManager.getCurrentUserID();
		}

		/// <summary>
		/// An explicitly stored display name wins; an empty one falls back to a name computed from
		/// the name parts and company on each read.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (sDisplayName.Length > 0)
					return sDisplayName;
				else
					return GetDisplayName(this.FirstName, this.MiddleName, this.LastName, this.Company);
			}
			set
			{
				if (sDisplayName == null || !sDisplayName.Equals(value))
				{
					sDisplayName = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// Uses the middle name in place of the first name when the first name is an initial (at
		/// most two characters, containing a period) and the middle name is not itself an initial
		/// of the form "X.". Examples: "J.", "Robert", "Smith" gives "Robert Smith"; "J.", "R.",
		/// "Smith" gives "J. Smith"; "Ann", "", "" gives "Ann"; all three empty with company "Acme"
		/// gives "Acme". The arguments must not be null, since IndexOf and Length are called on
		/// them.
		/// </summary>
		public static string GetDisplayName(string firstName, string middleName, string lastName, string company)
		{
			string sSpecificName;
			if ((firstName.IndexOf(".") >= 0 && firstName.Length <= 2) && (middleName.Length > 0 && !(middleName.Length == 2 && middleName.IndexOf(".") == 1)))
				sSpecificName = middleName;
			else
				sSpecificName = firstName;

			if (sSpecificName.Length > 0)
				sSpecificName = sSpecificName + " ";

			sSpecificName = sSpecificName + lastName;

			// Company is used only when both the chosen name and the last name are empty.
			if (sSpecificName.Length == 0)
				sSpecificName = sSpecificName + company;

			return sSpecificName;
		}

		/// <summary>
		/// Created on first access and marked dirty, the same way as the other sub-parts.
		/// </summary>
		public com.elmeren.user.contacts.ccContactEmail ContactEmail
		{
			get
			{
				if (oContactEmail == null)
				{
					oContactEmail = new ccContactEmail();
					oContactEmail.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
					oContactEmail.DirtyEvents.forceDirtyBitSetEvent(this);
				}

				return oContactEmail;
			}
			set
			{
				oContactEmail = value;
			}
		}
		
		/// <summary>
		/// After the base records the flag, a favorite contact leaves the favorite manager when
		/// deleted and rejoins it when restored; bFavorite itself is not changed, so undeleting
		/// brings the favorite back.
		/// </summary>
		public override bool Deleted
		{
			set
			{
				base.Deleted = value;

				if (Favorite)
				{
					if (Deleted)
						ccObjectManager.GetFavoriteManager().removeFavorite(this);
					else
						ccObjectManager.GetFavoriteManager().addFavorite(this);
				}
			}
		}

		public enumFavoriteTypes FavoriteType
		{
			get
			{
				return enumFavoriteTypes.AllFavorites;
			}
		}

		public bool isFavorite
		{
			get
			{
				return Favorite;
			}
		}

		/// <summary>
		/// Orders contacts by last name, compared case-insensitively after ToLower; a null argument
		/// sorts before this contact, and equal last names compare as 0 whatever the other fields
		/// hold.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			// Any type other than a contact line item is rejected with an ArgumentException that
			// names the actual type.
			if ((obj is ccContactLineItem) == false)
				throw new ArgumentException("Invalid Argument. Parameter must be of type com.elmeren.containers.ccContactLineItem.  Actual type is: " + obj.GetType());

			ccContactLineItem oContactLineItem = (ccContactLineItem)obj;

			return this.LastName.ToLower().CompareTo(oContactLineItem.LastName.ToLower());

		}

		/// <summary>
		/// Writes each list id as a pair of entries: an "s" key holding the item's text and an "o"
		/// key holding the list item itself, or null when the id is 0. The serialization
		/// constructor passes these same key pairs to NativeFileFormatManager.DeserializeListItem.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("sPrefix", ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId.ToString()).GetItemById(iPrefixId).ToString());

			if (iPrefixId != 0)
				info.AddValue("oPrefix", ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId.ToString()).GetItemById(iPrefixId));
			else
				info.AddValue("oPrefix", null);
			
			info.AddValue("sFirstName", this.sFirstName);
			info.AddValue("sMiddleName", this.sMiddleName);
			info.AddValue("sLastName", this.sLastName);
			info.AddValue("sSuffix", ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId.ToString()).GetItemById(iSuffixId).ToString());

			if (iSuffixId != 0)
				info.AddValue("oSuffix", ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId.ToString()).GetItemById(iSuffixId));
			else
				info.AddValue("oSuffix", null);
			
			info.AddValue("sDisplayName", this.sDisplayName);
			
			info.AddValue("sTitle", ccObjectManager.getListManager().getList(enumObjectTypes.TitleId.ToString()).GetItemById(iTitleId).ToString());

			if (iTitleId != 0)
				info.AddValue("oTitle", ccObjectManager.getListManager().getList(enumObjectTypes.TitleId.ToString()).GetItemById(iTitleId));
			else
				info.AddValue("oTitle", null);
			
			info.AddValue("sCompany", this.sCompany);
			// The part properties are used rather than the fields, so missing parts are created
			// here and are always written as objects, never as null.
			info.AddValue("oContactAddress", this.ContactAddress);
			info.AddValue("oContactPhone1", this.ContactPhone1);
			info.AddValue("oContactPhone2", this.ContactPhone2);
			info.AddValue("oContactPhone3", this.ContactPhone3);
			info.AddValue("oContactPhone4", this.ContactPhone4);
			info.AddValue("oContactPhone5", this.ContactPhone5);
			info.AddValue("oContactEmail", this.ContactEmail);
			info.AddValue("oContactUrl", this.ContactUrl);

			info.AddValue("sProjectName", ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId.ToString()).GetItemById(iProjectNameId).ToString());

			if (iProjectNameId != 0)
				info.AddValue("oProject", ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId.ToString()).GetItemById(iProjectNameId));
			else
				info.AddValue("oProject", null);
			
			info.AddValue("sClientName", ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId.ToString()).GetItemById(iClientNameId).ToString());

			if (iClientNameId != 0)
				info.AddValue("oClient", ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId.ToString()).GetItemById(iClientNameId));
			else
				info.AddValue("oClient", null);

			info.AddValue("sMeetingPoint", ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId.ToString()).GetItemById(iMeetingPointId).ToString());

			if (iMeetingPointId != 0)
				info.AddValue("oMeetingPoint", ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId.ToString()).GetItemById(iMeetingPointId));
			else
				info.AddValue("oMeetingPoint", null);
				
			info.AddValue("sContactType", ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId.ToString()).GetItemById(iContactTypeId).ToString());

			if (iContactTypeId != 0)
				info.AddValue("oContactType", ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId.ToString()).GetItemById(iContactTypeId));
			else
				info.AddValue("oContactType", null);
			
			info.AddValue("sOther", this.sOther);
			info.AddValue("bIsPublic", this.bIsPublic);
			info.AddValue("dtDateCreated", this.dtDateCreated);
			info.AddValue("dtDateModified", this.dtDateModified);
			// The image manager is written and then cleared unless the contact has unsaved changes.
			// The next access to DocumentImageManager rebuilds it from the stored database name.
			info.AddValue("oDocumentImageManager", this.DocumentImageManager);
			info.AddValue("bFavorite", this.bFavorite);
			info.AddValue("sDatabaseName", this.sDatabaseName);

			if (!base.DirtyEvents.getDirtyBitStatus())
				this.DocumentImageManager = null;
		}

		/// <summary>
		/// Returns one of two one-letter codes, chosen only by whether the contact has an
		/// attachment.
		/// </summary>
		public string getAttachedText()
		{
			if (HasImage)
				return "B";

			return "E";
		}

		/// <summary>
		/// Without an attachment a blank 10 by 10 bitmap is returned, so the cell still gets an
		/// image object; with one, the paper-clip resource is returned.
		/// </summary>
		public object getAttachedStatus()
		{
			if (!this.HasImage)
				return new Bitmap(10, 10);

			return Properties.Resources.OrangePaperClip;
		}

		/// <summary>
		/// Requires the contact to be bound to a grid row; TableDataRow is used without a null
		/// check.
		/// </summary>
		public void populateVisualDisplay()
		{
			com.elmeren.datamodel.IDataRow oDataRow = base.TableDataRow;

			oDataRow.populateDataRow(this);
		}

		public void clearInDataCache()
		{
			com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).removeData(DocumentID);
		}

		/// <summary>
		/// Adds the contact only when its DocumentID is not cached yet, so an existing entry is
		/// never replaced; changes after that need clearInDataCache first.
		/// </summary>
		public void putInDataCache()
		{			
			if (!com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).isObjectExists(DocumentID))
			{
				object[] arData = getDataInDataCache();

				// The cache entry is a two-element list: the 30-slot row array first, then an
				// empty list.
				ArrayList oContainer = new ArrayList();
				oContainer.Add(arData);
				oContainer.Add(new ArrayList());

				com.elmeren.state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(DocumentID, oContainer);
			}
		}

		/// <summary>
		/// Uses the same slot order that load reads and save writes; slot 27 is left null here,
		/// while save fills it with the row comments.
		/// </summary>
		public object[] getDataInDataCache()
		{
			object[] arData = new object[30];

			arData[0]	= this.DocumentID;
			arData[1]	= this.PrefixId;
			arData[2]	= this.FirstName;
			arData[3]	= this.MiddleName;
			arData[4]	= this.LastName;
			arData[5]	= this.SuffixId;
			arData[6]	= this.DisplayName;
			arData[7]	= this.TitleId;
			arData[8]	= this.Company;
			// Reading the part properties creates any missing parts, so each of slots 9 to 16
			// holds the ID of a part object.
			arData[9]	= this.ContactAddress.ID;
			arData[10]	= this.ContactPhone1.ID;
			arData[11]	= this.ContactPhone2.ID;
			arData[12]	= this.ContactPhone3.ID;
			arData[13]	= this.ContactPhone4.ID;
			arData[14]	= this.ContactPhone5.ID;
			arData[15]	= this.ContactEmail.ID;
			arData[16]	= this.ContactUrl.ID;
			arData[17]	= this.ProjectNameId;
			arData[18]	= this.ClientNameId;
			arData[19]	= this.MeetingPointId;
			arData[20]	= this.ContactTypeId;
			arData[21]	= this.dtDateCreated;
			arData[22]	= this.dtDateModified;
			arData[23]	= this.Deleted;
			arData[24]	= this.Other;
			arData[25]	= this.UserID;
			arData[26]	= this.IsPublic;
			arData[28]	= this.Favorite;
			arData[29]  = this.sDatabaseName;
	
			return arData;
		}
		
		/// <summary>
		/// The flag is ignored; the contact's own DocumentID is always the key for its comments.
		/// </summary>
		public override ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead)
		{
			return base.DocumentID;
		}

		/// <summary>
		/// The copy is built through the parameterless constructor, so it gets its own DocumentID,
		/// its own image database name and the construction-time side effects; the fields are then
		/// copied through the setters, which mark the copy dirty.
		/// </summary>
		public override object Clone()
		{			
			ccContactLineItem oMyClone = new ccContactLineItem();

			oMyClone.PrefixId = this.iPrefixId;

			oMyClone.FirstName = (string)this.sFirstName.Clone();
			oMyClone.MiddleName = (string)this.sMiddleName.Clone();
			oMyClone.LastName = (string)this.sLastName.Clone();
			oMyClone.SuffixId = this.iSuffixId;
			oMyClone.DisplayName = (string)this.sDisplayName.Clone();
			oMyClone.TitleId = this.iTitleId;
			oMyClone.Company = (string)this.sCompany.Clone();

			// Each existing part is cloned and wired to the copy's own DirtyBitSet handler so that
			// edits to the copied part mark the copy, not the source; parts the source never
			// created are created in the copy by its constructor.
			if (this.oContactAddress != null)
			{
				oMyClone.ContactAddress = (ccContactAddress)this.oContactAddress.Clone();
				oMyClone.ContactAddress.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactAddress.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone1 != null)
			{
				oMyClone.ContactPhone1 = (ccContactPhone)this.oContactPhone1.Clone();
				oMyClone.ContactPhone1.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone1.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone2 != null)
			{
				oMyClone.ContactPhone2 = (ccContactPhone)this.oContactPhone2.Clone();
				oMyClone.ContactPhone2.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone2.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone3 != null)
			{
				oMyClone.ContactPhone3 = (ccContactPhone)this.oContactPhone3.Clone();
				oMyClone.ContactPhone3.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone3.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone4 != null)
			{
				oMyClone.ContactPhone4 = (ccContactPhone)this.oContactPhone4.Clone();
				oMyClone.ContactPhone4.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone4.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone5 != null)
			{
				oMyClone.ContactPhone5 = (ccContactPhone)this.oContactPhone5.Clone();
				oMyClone.ContactPhone5.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone5.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactEmail != null)
			{
				oMyClone.ContactEmail = (ccContactEmail)this.oContactEmail.Clone();
				oMyClone.ContactEmail.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactEmail.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactUrl != null)
			{
				oMyClone.ContactUrl = (ccContactUrl)this.oContactUrl.Clone();
				oMyClone.ContactUrl.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactUrl.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			oMyClone.ProjectNameId = this.iProjectNameId;
			oMyClone.ClientNameId = this.iClientNameId;
			oMyClone.MeetingPointId = this.iMeetingPointId;
			oMyClone.ContactTypeId = this.iContactTypeId;
			oMyClone.DateModified = DateTime.Now;
			oMyClone.Deleted = this.Deleted;
			oMyClone.Other = (string)this.sOther.Clone();
			// A fresh ccID is built from the source user id's string form instead of sharing the
			// same object.
			oMyClone.UserID = new ccID(base.UserID.ToString());
			oMyClone.IsPublic = this.IsPublic;
			// Copying a true favorite flag goes through the setter, so the copy is also registered
			// with the favorite manager.
			oMyClone.Favorite = this.Favorite;

			// Each image is cloned, re-pointed at the copy's DocumentID, wired to the copy's image
			// manager and marked dirty before being added, so saving the copy saves its own
			// images.
			if (this.HasImage)
			{
				ArrayList oMyCloneImageList = oMyClone.DocumentImageManager.getImageList();
				ArrayList oImageList = this.DocumentImageManager.getImageList();
				int iCount = oImageList.Count;

				for (int i = 0; i < iCount; i++)
				{
					ccImageData oCurImageClone = (ccImageData)((ccImageData)oImageList[i]).Clone();
					oCurImageClone.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DocumentImageManager.DirtyBitSet);
					oCurImageClone.DocID = oMyClone.DocumentID;
					oCurImageClone.DirtyEvents.SendDirtyEventIfClean(this);
					oMyCloneImageList.Add(oCurImageClone);
				}
			}

			return oMyClone;
		}

		/// <summary>
		/// Builds a copy whose names, company and other text are random strings and whose list ids
		/// are random picks; the address, phones, email, URL, images and public flag are copied
		/// from the source as in Clone.
		/// </summary>
		public object RandomClone()
		{
			ccContactLineItem oMyClone = new ccContactLineItem();
			int iRandomNumber = ccGeneralUtil.randomNumber(-499, -493);

			oMyClone.PrefixId = 0;

			// Each random id is kept only if the list lookup does not throw; on an exception the
			// id stays at 0 and only the stack trace is written to the trace output.
			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId).GetItemById(iRandomNumber);
				oMyClone.PrefixId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			oMyClone.FirstName = ccGeneralUtil.randomText(8, 16);
			oMyClone.MiddleName = ccGeneralUtil.randomText(8, 16);
			oMyClone.LastName = ccGeneralUtil.randomText(8, 16);

			iRandomNumber = ccGeneralUtil.randomNumber(-489, -484);
			oMyClone.SuffixId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId).GetItemById(iRandomNumber);
				oMyClone.SuffixId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			oMyClone.DisplayName = ccGeneralUtil.randomText(8, 16);
			iRandomNumber = ccGeneralUtil.randomNumber(1, 11);
			oMyClone.TitleId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetItemById(iRandomNumber);
				oMyClone.TitleId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			oMyClone.Company = ccGeneralUtil.randomText(8, 16);

			if (this.oContactAddress != null)
			{
				oMyClone.ContactAddress = (ccContactAddress)this.oContactAddress.Clone();
				oMyClone.ContactAddress.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactAddress.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone1 != null)
			{
				oMyClone.ContactPhone1 = (ccContactPhone)this.oContactPhone1.Clone();
				oMyClone.ContactPhone1.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone1.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone2 != null)
			{
				oMyClone.ContactPhone2 = (ccContactPhone)this.oContactPhone2.Clone();
				oMyClone.ContactPhone2.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone2.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone3 != null)
			{
				oMyClone.ContactPhone3 = (ccContactPhone)this.oContactPhone3.Clone();
				oMyClone.ContactPhone3.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone3.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone4 != null)
			{
				oMyClone.ContactPhone4 = (ccContactPhone)this.oContactPhone4.Clone();
				oMyClone.ContactPhone4.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone4.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactPhone5 != null)
			{
				oMyClone.ContactPhone5 = (ccContactPhone)this.oContactPhone5.Clone();
				oMyClone.ContactPhone5.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactPhone5.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactEmail != null)
			{
				oMyClone.ContactEmail = (ccContactEmail)this.oContactEmail.Clone();
				oMyClone.ContactEmail.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactEmail.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			if (this.oContactUrl != null)
			{
				oMyClone.ContactUrl = (ccContactUrl)this.oContactUrl.Clone();
				oMyClone.ContactUrl.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DirtyBitSet);
				oMyClone.ContactUrl.DirtyEvents.forceDirtyBitSetEvent(this);
			}

			iRandomNumber = ccGeneralUtil.randomNumber(1, 11);
			oMyClone.ProjectNameId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetItemById(iRandomNumber);
				oMyClone.ProjectNameId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			iRandomNumber = ccGeneralUtil.randomNumber(1, 11);
			oMyClone.ClientNameId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetItemById(iRandomNumber);
				oMyClone.ClientNameId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			iRandomNumber = ccGeneralUtil.randomNumber(-469, -464);
			oMyClone.MeetingPointId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetItemById(iRandomNumber);
				oMyClone.MeetingPointId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			iRandomNumber = ccGeneralUtil.randomNumber(-459, -457);
			oMyClone.ContactTypeId = 0;

			try
			{
				ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetItemById(iRandomNumber);
				oMyClone.ContactTypeId = iRandomNumber;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.StackTrace);
			}

			oMyClone.DateModified = DateTime.Now;
			oMyClone.Deleted = this.Deleted;
			oMyClone.Other = ccGeneralUtil.randomText(0, 51);
			oMyClone.UserID = new ccID(base.UserID.ToString());
			oMyClone.IsPublic = this.IsPublic;
			// The random copy is never a favorite, so it is not registered with the favorite
			// manager.
			oMyClone.Favorite = false;

			if (this.HasImage)
			{
				ArrayList oMyCloneImageList = oMyClone.DocumentImageManager.getImageList();
				ArrayList oImageList = this.DocumentImageManager.getImageList();
				int iCount = oImageList.Count;

				for (int i = 0; i < iCount; i++)
				{
					ccImageData oCurImageClone = (ccImageData)((ccImageData)oImageList[i]).Clone();
					oCurImageClone.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(oMyClone.DocumentImageManager.DirtyBitSet);
					oCurImageClone.DocID = oMyClone.DocumentID;
					oCurImageClone.DirtyEvents.SendDirtyEventIfClean(this);
					oMyCloneImageList.Add(oCurImageClone);
				}
			}

			return oMyClone;
		}

		/// <summary>
		/// Clear returns this contact unchanged.
		/// </summary>
		public override acLineItem Clear()
		{
			return this;
		}

		/// <summary>
		/// Merge ignores the source item and returns this contact unchanged.
		/// </summary>
		public override acLineItem Merge(acLineItem oSourceLineItem)
		{
			return this;
		}
		
		public override void commentCallBack(ccHasFocus oFocusMePlease)
		{
			// Only comment call-backs refresh the grid row; other event types are ignored.
			if (oFocusMePlease.EventType != enumEventType.CommentCallBack)
				return;

			populateVisualDisplay();
		}
		
		/// <summary>
		/// Reads the stored row from slot 0 of the container the base returns and assigns fields
		/// directly, so no setter side effects run. The (int), (bool) and (DateTime) casts require
		/// real values in those slots; a DBNull there throws an InvalidCastException.
		/// </summary>
		protected override ArrayList load(enumObjectTypes objectType)
		{
			ArrayList oContainer = base.load(objectType);

			object[] arCompanyData = (object[])oContainer[0];

			this.iPrefixId			= (int)arCompanyData[1];
			this.sFirstName			= ccSanitize.getString(arCompanyData[2]);
			this.sMiddleName			= ccSanitize.getString(arCompanyData[3]);
			this.sLastName			= ccSanitize.getString(arCompanyData[4]);
			this.iSuffixId			= (int)arCompanyData[5];
			this.sDisplayName			= ccSanitize.getString(arCompanyData[6]);
			this.iTitleId				= (int)arCompanyData[7];
			this.sCompany			= ccSanitize.getString(arCompanyData[8]);

			// A part is created only when its id column is not DBNull; otherwise the field stays
			// null and the part is made empty on first access.
			if (arCompanyData[9] != System.DBNull.Value)
			{
				this.oContactAddress = new ccContactAddress(new ccID(arCompanyData[9].ToString()));
				this.oContactAddress.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[10] != System.DBNull.Value)
			{
				this.oContactPhone1 = new ccContactPhone(new ccID(arCompanyData[10].ToString()));
				this.oContactPhone1.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[11] != System.DBNull.Value)
			{
				this.oContactPhone2 = new ccContactPhone(new ccID(arCompanyData[11].ToString()));
				this.oContactPhone2.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[12] != System.DBNull.Value)
			{
				this.oContactPhone3 = new ccContactPhone(new ccID(arCompanyData[12].ToString()));
				this.oContactPhone3.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[13] != System.DBNull.Value)
			{
				this.oContactPhone4 = new ccContactPhone(new ccID(arCompanyData[13].ToString()));
				this.oContactPhone4.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[14] != System.DBNull.Value)
			{
				this.oContactPhone5 = new ccContactPhone(new ccID(arCompanyData[14].ToString()));
				this.oContactPhone5.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[15] != System.DBNull.Value)
			{
				this.oContactEmail = new ccContactEmail(new ccID(arCompanyData[15].ToString()));
				this.oContactEmail.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}

			if (arCompanyData[16] != System.DBNull.Value)
			{
				this.oContactUrl = new ccContactUrl(new ccID(arCompanyData[16].ToString()));
				this.oContactUrl.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			}			

			this.iProjectNameId		= (int)arCompanyData[17];
			this.iClientNameId		= (int)arCompanyData[18];
			this.iMeetingPointId	= (int)arCompanyData[19];
			this.iContactTypeId		= (int)arCompanyData[20];
			this.dtDateCreated		= (DateTime)arCompanyData[21];
			this.dtDateModified		= (DateTime)arCompanyData[22];
			base.Deleted			= (bool)arCompanyData[23];
			this.sOther				= ccSanitize.getString(arCompanyData[24]);
			base.UserID			= new ccID(arCompanyData[25].ToString());
			this.bIsPublic			= (bool)arCompanyData[26];
			// Slot 27 holds the saved comment text for the row, which is handed to
			// ReloadGridCommentMarkers once the other fields are set.
			string sGridComment		= ccSanitize.getString(arCompanyData[27]);
			this.bFavorite			= (bool)arCompanyData[28];

			ReloadGridCommentMarkers(sGridComment);

			#region Document Image Manager Stuff
			// A row without a database name gets the next name from the session counter and no
			// attachment; a row with a stored name is assumed to have an attachment, and HasImage
			// corrects that once the image manager is built.
			if (arCompanyData[29] == System.DBNull.Value)
			{
				byte iImageDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
				this.sDatabaseName = "ImageDB" + iImageDBNumber;

				if (iImageDBNumber == 10)
					iImageDBNumber = 1;
				else
					iImageDBNumber += 1;

				ccObjectManager.getUserSession().ImageDBNumber = iImageDBNumber;
				this.bHasImage = false;
			}
			else
			{
				this.sDatabaseName = (string)arCompanyData[29];
				this.bHasImage = true;
			}
			#endregion


			return oContainer;
		}		

		/// <summary>
		/// Writes a changed contact and its parts; a clean contact returns at once, so callers can
		/// call save freely.
		/// </summary>
		public override void save()
		{
			if (!base.DirtyEvents.getDirtyBitStatus())
				return;

			dtDateModified = DateTime.Now;

			object[] arLineData = new object[30];

			arLineData[0]	= this.DocumentID;
			arLineData[1]	= this.PrefixId;
			arLineData[2]	= this.FirstName;
			arLineData[3]	= this.MiddleName;
			arLineData[4]	= this.LastName;
			arLineData[5]	= this.SuffixId;
			arLineData[6]	= this.DisplayName;
			arLineData[7]	= this.TitleId;
			arLineData[8]	= this.Company;

			// Each part is read through its property, so a missing part is created here; an empty
			// part has its dirty bit cleared and its slot stored as null, and a filled part is
			// saved first so its ID is ready for the row.
			if (ContactAddress.IsEmpty)
			{
				this.ContactAddress.DirtyEvents.ClearDirtyBit();
				arLineData[9] = null;
			}
			else
			{
				this.ContactAddress.save();
				arLineData[9] = this.ContactAddress.ID;
			}

			if (ContactPhone1.IsEmpty)
			{
				this.ContactPhone1.DirtyEvents.ClearDirtyBit();
				arLineData[10] = null;
			}
			else
			{
				this.ContactPhone1.save();
				arLineData[10] = this.ContactPhone1.ID;
			}

			if (ContactPhone2.IsEmpty)
			{
				this.ContactPhone2.DirtyEvents.ClearDirtyBit();
				arLineData[11] = null;
			}
			else
			{
				this.ContactPhone2.save();
				arLineData[11] = this.ContactPhone2.ID;
			}

			if (ContactPhone3.IsEmpty)
			{
				this.ContactPhone3.DirtyEvents.ClearDirtyBit();
				arLineData[12] = null;
			}
			else
			{
				this.ContactPhone3.save();
				arLineData[12] = this.ContactPhone3.ID;
			}
			
			if (ContactPhone4.IsEmpty)
			{
				this.ContactPhone4.DirtyEvents.ClearDirtyBit();
				arLineData[13] = null;
			}
			else
			{
				this.ContactPhone4.save();
				arLineData[13] = this.ContactPhone4.ID;
			}


			if (ContactPhone5.IsEmpty)
			{
				this.ContactPhone5.DirtyEvents.ClearDirtyBit();
				arLineData[14] = null;
			}
			else
			{
				this.ContactPhone5.save();
				arLineData[14] = this.ContactPhone5.ID;
			}

			if (ContactEmail.IsEmpty)
			{
				this.ContactEmail.DirtyEvents.ClearDirtyBit();
				arLineData[15] = null;
			}
			else
			{
				this.ContactEmail.save();
				arLineData[15] = this.ContactEmail.ID;
			}

			if (ContactUrl.IsEmpty)
			{
				this.ContactUrl.DirtyEvents.ClearDirtyBit();
				arLineData[16] = null;
			}
			else
			{
				this.ContactUrl.save();
				arLineData[16] = this.ContactUrl.ID;
			}

			arLineData[17]	= this.ProjectNameId;
			arLineData[18]	= this.ClientNameId;
			arLineData[19]	= this.MeetingPointId;
			arLineData[20]	= this.ContactTypeId;
			arLineData[21]	= this.dtDateCreated;
			arLineData[22]	= this.dtDateModified;
			arLineData[23]	= this.Deleted;
			arLineData[24]	= this.Other;
			arLineData[25]	= this.UserID;
			arLineData[26]	= this.IsPublic;
			arLineData[28]	= this.Favorite;
			// Comments are gathered before the concatenated row comments are read into slot 27,
			// the slot load later passes to ReloadGridCommentMarkers.
			getAllComments();
			arLineData[27]			= ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(getGuidForCommentRetrieval(false));

			ArrayList oArrayList = new ArrayList();
			oArrayList.Add(arLineData);

			// The row is wrapped in a list because the base Save takes a container of row arrays.
			base.Save(oArrayList);

			#region Document Image Manager Stuff
			// Images are saved only when the manager has been built; an untouched manager means no
			// image changes to write.
			if (this.oDocumentImageManager != null)
			{
				DocumentImageManager.save();
			}
			#endregion

			dtDateModified = System.DateTime.Now;
            // Raising the cleared event after every write is what lets the next save call return
            // early until something changes again.
            base.DirtyEvents.produceDirtyBitClearedEvent(new com.elmeren.utilities.events.DirtyEventArgs());
		}
	}
}
