/*
 * Converts contact documents to vCard entries and back using the EWSoftware PDI library.
 * writeVCards maps each contact's line item, list-backed values, phones, address, photo, notes and
 * child action items onto a VCard. It then writes either one .vcf per contact into the folder of
 * the chosen path or a single collection file. readVCards parses a file, creates a new contact in
 * the given container for each card, turns texts back into list IDs, rebuilds action items from a
 * custom property and refreshes the contact manager grid when that screen exists. processPhoneType
 * reduces phone-type names to one name, and both directions use it.
 */
using System;
using System.Collections;
using System.IO;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI.Properties;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.forms;
using com.elmeren.state;
using System.Text;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Converts between contact documents and vCard objects; the X-MIRATRO custom properties
	/// carry fields vCard has no standard slot for, and readVCards matches on the same names.
	/// </summary>
	internal static class ccVCardManager
	{
		//custom properties
		private const string sPROJECT_PROPERTY = "X-MIRATRO-PROJ";
		private const string sMEETINGPOINT_PROPERTY = "X-MIRATRO-MPOINT";
		private const string sCATEGORY_PROPERTY = "X-MIRATRO-CATE";
		private const string sACTIONITEM_PROPERTY = "X-MIRATRO-AITEM";

		/// <summary>
		/// Writes a vCard file based off of the list of contacts.
		/// </summary>
		public static bool writeVCards(ArrayList olstContacts, string svCardFilePath, bool bSingleFile)
		{
			try
			{
				// The progress dialog is started before any work and stopped in the finally block,
				// so it closes whether the export completes or throws.
				ccInProgressDialog.RunInProgressDialog("Initializing");
				
				//get the phone types to map between
				string[] arrEWSoftwarePhoneTypes = Enum.GetNames(typeof(PhoneTypes));
				// Enum.GetNames and Enum.GetValues return their entries in the same order, so
				// index i pairs a phone-type name with its value in the lookups below.
				int[] arrEWSoftwarePhoneValues = (int[])Enum.GetValues(typeof(PhoneTypes));

				//create an instance of the resulting VCardCollection
				VCardCollection voccCards = new VCardCollection();

				// Shared by every nameless contact in this call, so numbered file names keep
				// advancing instead of starting again at 1 for each contact.
				int iFileName = 1;

				//create the sample data by iterating over the list of contacts that were provided
				int iCurrentContact = 0;
				// Every element of the list must be a ccContact, and each one produces exactly one
				// VCard.
				foreach (ccContact ocContact in olstContacts)
				{
					iCurrentContact++;
					ccInProgressDialog.SetProgressText("Generating vCard entry " + iCurrentContact + " of " + olstContacts.Count);

					ccContactLineItem olContactLineItem = (ccContactLineItem)ocContact.getLineItem();

					//create the new VCard object
					VCard ovCard = new VCard();

					//map the data
					//name
					ovCard.Name.FamilyName = olContactLineItem.LastName;
					ovCard.Name.GivenName = olContactLineItem.FirstName;
					ovCard.Name.AdditionalNames = olContactLineItem.MiddleName;

					// Prefix, suffix, title and the other list-backed fields are held as IDs and
					// exported as the text of the matching list item.
					ovCard.Name.NameSuffix = ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId).GetItemById(olContactLineItem.SuffixId).ItemValue;
					ovCard.Name.NamePrefix = ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId).GetItemById(olContactLineItem.PrefixId).ItemValue;
					ovCard.Title.Value = ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetItemById(olContactLineItem.TitleId).ItemValue;
					//nickname
					ovCard.Nickname.Nicknames.Add(olContactLineItem.DisplayName);
					//company
					ovCard.Organization.Name = olContactLineItem.Company;
					//map emails
					if (olContactLineItem.HasEmail == true)
					{
						// Only the single FullEmail value is exported, tagged as the preferred
						// address.
						ovCard.EMailAddresses.Add(EWSoftware.PDI.Properties.EMailTypes.Preferred, olContactLineItem.FullEmail);
					}
					//map phones
					if (olContactLineItem.HasPhone1 == true)
					{
						// The phone's type ID becomes its list text, is normalized by
						// processPhoneType and is matched by exact, case-sensitive name against
						// the library's PhoneTypes names. A match adds the number with that type,
						// and no match adds it untyped. Phones 2 to 5 repeat these steps.
						string sPhoneTypeName = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetItemById(olContactLineItem.ContactPhone1.PhoneTypeId).ItemValue;
						sPhoneTypeName = processPhoneType(sPhoneTypeName);
						bool bMapped = false;
						for (int i = 0; i < arrEWSoftwarePhoneTypes.Length; i++)
						{
							if (sPhoneTypeName == arrEWSoftwarePhoneTypes[i])
							{
								bMapped = true;
								ovCard.Telephones.Add((EWSoftware.PDI.Properties.PhoneTypes)arrEWSoftwarePhoneValues[i], olContactLineItem.FullPhone1);
							}
						}
						if (!bMapped)
						{
							ovCard.Telephones.Add(olContactLineItem.FullPhone1);
						}
					}
					//map phones
					if (olContactLineItem.HasPhone2 == true)
					{
						string sPhoneTypeName = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetItemById(olContactLineItem.ContactPhone2.PhoneTypeId).ItemValue;
						sPhoneTypeName = processPhoneType(sPhoneTypeName);
						bool bMapped = false;
						for (int i = 0; i < arrEWSoftwarePhoneTypes.Length; i++)
						{
							if (sPhoneTypeName == arrEWSoftwarePhoneTypes[i])
							{
								bMapped = true;
								ovCard.Telephones.Add((EWSoftware.PDI.Properties.PhoneTypes)arrEWSoftwarePhoneValues[i], olContactLineItem.FullPhone2);
							}
						}
						if (!bMapped)
						{
							ovCard.Telephones.Add(olContactLineItem.FullPhone2);
						}
					}
					//map phones
					if (olContactLineItem.HasPhone3 == true)
					{
						string sPhoneTypeName = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetItemById(olContactLineItem.ContactPhone3.PhoneTypeId).ItemValue;
						sPhoneTypeName = processPhoneType(sPhoneTypeName);
						bool bMapped = false;
						for (int i = 0; i < arrEWSoftwarePhoneTypes.Length; i++)
						{
							if (sPhoneTypeName == arrEWSoftwarePhoneTypes[i])
							{
								bMapped = true;
								ovCard.Telephones.Add((EWSoftware.PDI.Properties.PhoneTypes)arrEWSoftwarePhoneValues[i], olContactLineItem.FullPhone3);
							}
						}
						if (!bMapped)
						{
							ovCard.Telephones.Add(olContactLineItem.FullPhone3);
						}
					}
					//map phones
					if (olContactLineItem.HasPhone4 == true)
					{
						string sPhoneTypeName = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetItemById(olContactLineItem.ContactPhone4.PhoneTypeId).ItemValue;
						sPhoneTypeName = processPhoneType(sPhoneTypeName);
						bool bMapped = false;
						for (int i = 0; i < arrEWSoftwarePhoneTypes.Length; i++)
						{
							if (sPhoneTypeName == arrEWSoftwarePhoneTypes[i])
							{
								bMapped = true;
								ovCard.Telephones.Add((EWSoftware.PDI.Properties.PhoneTypes)arrEWSoftwarePhoneValues[i], olContactLineItem.FullPhone4);
							}
						}
						if (!bMapped)
						{
							ovCard.Telephones.Add(olContactLineItem.FullPhone4);
						}
					}
					//map phones
					if (olContactLineItem.HasPhone5 == true)
					{
						string sPhoneTypeName = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetItemById(olContactLineItem.ContactPhone5.PhoneTypeId).ItemValue;
						sPhoneTypeName = processPhoneType(sPhoneTypeName);
						bool bMapped = false;
						for (int i = 0; i < arrEWSoftwarePhoneTypes.Length; i++)
						{
							if (sPhoneTypeName == arrEWSoftwarePhoneTypes[i])
							{
								bMapped = true;
								ovCard.Telephones.Add((EWSoftware.PDI.Properties.PhoneTypes)arrEWSoftwarePhoneValues[i], olContactLineItem.FullPhone5);
							}
						}
						if (!bMapped)
						{
							ovCard.Telephones.Add(olContactLineItem.FullPhone5);
						}
					}
					//map address
					if (olContactLineItem.HasAddress == true)
					{
						// Street2 goes to the extended-address slot and Street1 to the street
						// slot; readVCards reverses this pairing.
						AddressProperty opAddress = new AddressProperty();

						opAddress.ExtendedAddress = olContactLineItem.Street2;
						opAddress.StreetAddress = olContactLineItem.Street1;
						opAddress.Region = ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(olContactLineItem.StateId).ItemValue;
						opAddress.PostalCode = olContactLineItem.Zip;
						opAddress.Locality = ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(olContactLineItem.CityId).ItemValue;
						opAddress.Country = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(olContactLineItem.CountryId).ItemValue;
						ovCard.Addresses.Add(opAddress);
					}
					//map url
					if (olContactLineItem.HasUrl == true)
					{
						ovCard.Url.Value = olContactLineItem.FullUrl;
					}
					//revision
					ovCard.LastRevision.DateTimeValue = Convert.ToDateTime(olContactLineItem.DateModified);
					//photo
					if (olContactLineItem.HasImage == true)
					{
                        // Only the first image in the contact's image list is exported.
                        ccImageData oImage = (ccImageData)olContactLineItem.DocumentImageManager.getImageList()[0];
						// The image bytes are written base 64 encoded, as ENCODING=b says.
						ovCard.Photo.EncodedValue = Convert.ToBase64String(oImage.ImageBuffer);
						ovCard.Photo.ImageType = "BITMAP";
					}
					//map notes
					if (olContactLineItem.Other.Length > 0)
					{
						NoteProperty opNote = new NoteProperty();
						opNote.Value = olContactLineItem.Other;
						ovCard.Notes.Add(opNote);
					}
					//map client name to category
					if (olContactLineItem.ClientNameId != 0)
					{
						// The client name travels in the standard CATEGORIES property; here and
						// for the custom properties below, an ID of zero is treated as no
						// selection.
						ovCard.Categories.CategoriesString = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetItemById(olContactLineItem.ClientNameId).ItemValue;
					}
					//map contact type to custom property
					if (olContactLineItem.ContactTypeId != 0)
					{
						// Each of these three custom properties holds list text, which readVCards
						// turns back into an ID with GetIDByValue.
						CustomProperty cpCategory = new CustomProperty(sCATEGORY_PROPERTY);
						cpCategory.Value = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetItemById(olContactLineItem.ContactTypeId).ItemValue;

						ovCard.CustomProperties.Add(cpCategory);
					}
					//map meeting point custom property
					if (olContactLineItem.MeetingPointId != 0)
					{
						CustomProperty cpMeetingPoint = new CustomProperty(sMEETINGPOINT_PROPERTY);
						cpMeetingPoint.Value = ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetItemById(olContactLineItem.MeetingPointId).ItemValue;

						ovCard.CustomProperties.Add(cpMeetingPoint);
					}
					//map project custom property
					if (olContactLineItem.ProjectNameId != 0)
					{
						CustomProperty cpProject = new CustomProperty(sPROJECT_PROPERTY);
						cpProject.Value = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetItemById(olContactLineItem.ProjectNameId).ItemValue;

						ovCard.CustomProperties.Add(cpProject);
					}

					//add the action items to the list
					ArrayList lstActionItems = ocContact.getAllDocuments();
					if (lstActionItems.Count > 0)
					{
						foreach (ccActionItem oActionItem in lstActionItems)
						{
							ccActionItemLineItem olActionItemLineItem = (ccActionItemLineItem)oActionItem.getLineItem();

							CustomProperty cpActionItem = new CustomProperty(sACTIONITEM_PROPERTY);
							// The value is laid out as type;short date; note, and AddActionItem
							// splits it into at most three parts, so semicolons inside the note
							// survive. The date uses the current culture's short pattern and is
							// parsed back with Convert.ToDateTime, so an import under another
							// culture can read it differently.
							cpActionItem.Value = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetItemById(olActionItemLineItem.ActionTypeId).ItemValue + ";" + 										olActionItemLineItem.ActionDate.ToString("d") + "; " + olActionItemLineItem.Other;

							ovCard.CustomProperties.Add(cpActionItem);
						}
					}

					if (!bSingleFile)
					{
						ccInProgressDialog.SetProgressText("Writing vCard file " + iCurrentContact + " of " + olstContacts.Count);
						//write the output file
						string sFileNameBase;
						// Splits the chosen path at its last backslash: for dir\contacts.vcf the
						// base becomes contacts (the last four characters are dropped, which
						// assumes a four-character extension) and the folder becomes dir\. Without
						// a backslash the whole path is taken as the name and the folder is empty.
						sFileNameBase = svCardFilePath.Substring(svCardFilePath.LastIndexOf(@"\") + 1, (svCardFilePath.Length - (svCardFilePath.LastIndexOf(@"\") + 1)));
						sFileNameBase = sFileNameBase.Remove(sFileNameBase.Length - 4, 4);

						string sFilePath = svCardFilePath.Remove(svCardFilePath.LastIndexOf(@"\") + 1, (svCardFilePath.Length - (svCardFilePath.LastIndexOf(@"\") + 1)));

						string sFileName;
						sFileName = olContactLineItem.FirstName.Trim() + olContactLineItem.LastName.Trim() + ".vcf";
						// A length of 4 means both trimmed names are empty and only .vcf is left,
						// so such contacts fall back to the base name plus a running number.
						if (sFileName.Length == 4)
						{
							sFileName = sFileNameBase + iFileName + ".vcf";
							while (File.Exists(sFilePath + sFileName))
							{
								sFileName = sFileNameBase + iFileName++ + ".vcf";
							}
						}
						else
						{
							// For named contacts, an existing FirstLast.vcf leads to
							// FirstLast1.vcf, then FirstLast2.vcf, until a free name is found;
							// this counter starts again for each contact.
							int iNumber = 0;
							while (File.Exists(sFilePath + sFileName))
							{
								iNumber++;
								sFileName = olContactLineItem.FirstName.Trim() + olContactLineItem.LastName.Trim() + iNumber + ".vcf";
							}
						}
						// In per-contact mode each card is written to its own file at once, and
						// the collection stays unused.
						StreamWriter osOutputStream = new StreamWriter(sFilePath + sFileName);

						ovCard.WriteToStream(osOutputStream);

						osOutputStream.Close();
					}
					else
					{
						voccCards.Add(ovCard);
					}
				}

				// In single-file mode all cards are gathered first and written in one pass to the
				// exact path chosen, replacing any existing file.
				if (bSingleFile)
				{
					ccInProgressDialog.SetProgressText("Writing vCard file");
					StreamWriter osOutputStream = new StreamWriter(svCardFilePath);

					voccCards.WriteToStream(osOutputStream);

					osOutputStream.Close();
				}

				ccInProgressDialog.SetProgressText("Finalizing");
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
			}

			// Returns true whenever the loop finishes; any failure propagates as an exception
			// rather than as a false result.
			return true;
		}

		/// <summary>
		/// Reads a vCard (.vcf) file and imports the list of contacts.
		/// </summary>
		public static ArrayList readVCards(ccContactContainer oContactContainer, string svCardFilePath)
		{
			// Tracks the last contact inserted into the manager screen's filter so the grid can be
			// refreshed to it after the loop. It stays null if no card was read or the screen is
			// absent.
			ccContact ocLastContact = null;
			ArrayList lstContacts = new ArrayList();
			try
			{
				// The whole file is parsed before any contact is created, so a parse failure here
				// leaves the container unchanged.
				VCardCollection voccCards = VCardParser.ParseFromFile(svCardFilePath);

				foreach (VCard oCard in voccCards)
				{
					//create a new contact document
					ccContact ocDocument = (ccContact)oContactContainer.createDocument();
					// Each card yields a new contact from the container; no lookup of existing
					// contacts is made here.
					ccContactLineItem olDocument = (ccContactLineItem)ocDocument.getLineItem();
					//map data to the document
					if (oCard.Name.FamilyName != null)
					{
						// Null fields are skipped so the new document keeps its defaults.
						olDocument.LastName = oCard.Name.FamilyName;
					}
					if (oCard.Name.GivenName != null)
					{
						olDocument.FirstName = oCard.Name.GivenName;
					}
					if (oCard.Name.AdditionalNames != null)
					{
						olDocument.MiddleName = oCard.Name.AdditionalNames;
					}
					if (oCard.Name.NameSuffix != null)
					{
						// Text for list-backed fields is turned into a list ID with GetIDByValue
						// and stored as an int.
						olDocument.SuffixId = ccObjectManager.getListManager().getList(enumObjectTypes.SuffixId).GetIDByValue(oCard.Name.NameSuffix, true).ToInt();
					}
					if (oCard.Name.NamePrefix != null)
					{
						olDocument.PrefixId = ccObjectManager.getListManager().getList(enumObjectTypes.PrefixId).GetIDByValue(oCard.Name.NamePrefix, true).ToInt();
					}
					if (oCard.Title.Value != null)
					{
						olDocument.TitleId = ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetIDByValue(oCard.Title.Value, true).ToInt();
					}
					if (oCard.Nickname.Nicknames.Count > 0)
					{
						// Only the first nickname and the first e-mail are imported; writeVCards
						// stores the display name as the sole nickname.
						olDocument.DisplayName = oCard.Nickname.Nicknames[0];
					}
					if (oCard.Organization.Name != null)
					{
						olDocument.Company = oCard.Organization.Name;
					}
					if (oCard.EMailAddresses.Count > 0)
					{
						olDocument.FullEmail = oCard.EMailAddresses[0].Value;
					}
					
					// Phones fill five fixed slots. Work goes to phone 1, Cell to 2 and Fax to 3,
					// and a later number of the same type overwrites the earlier one. The first
					// Home goes to 4, the first other number to 5, and further others go to 4
					// while it is free. For example, types Home, Home, Pager put the first Home in
					// phone 4 and the second Home in phone 5, and the Pager number is dropped.
					bool bFoundHome = false;
					bool bFoundOther = false;
					for (int i = 0; i < oCard.Telephones.Count; i++)
					{
						// Formats the type value by name; combined values can come out as
						// comma-separated names, which processPhoneType reduces to one name.
						string sPhoneType = (Enum.Format(typeof(EWSoftware.PDI.Properties.PhoneTypes), oCard.Telephones[i].PhoneTypes, "g"));
						sPhoneType = processPhoneType(sPhoneType);
						if (string.Compare(sPhoneType, "Work", false) == 0)
						{
							olDocument.FullPhone1 = oCard.Telephones[i].Value;
							olDocument.ContactPhone1.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
						}
						else if (string.Compare(sPhoneType, "Cell", false) == 0)
						{
							olDocument.FullPhone2 = oCard.Telephones[i].Value;
							olDocument.ContactPhone2.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
						}
						else if (string.Compare(sPhoneType, "Fax", false) == 0)
						{
							olDocument.FullPhone3 = oCard.Telephones[i].Value;
							olDocument.ContactPhone3.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
						}
						else if (string.Compare(sPhoneType, "Home", false) == 0 && !bFoundHome)
						{
							olDocument.FullPhone4 = oCard.Telephones[i].Value;
							olDocument.ContactPhone4.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
							bFoundHome = true;
						}
						else if(!bFoundOther)
						{
							olDocument.FullPhone5 = oCard.Telephones[i].Value;
							olDocument.ContactPhone5.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
							bFoundOther = true;
						}
						else if (!bFoundHome)
						{
							olDocument.FullPhone4 = oCard.Telephones[i].Value;
							olDocument.ContactPhone4.PhoneTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.PhoneTypeId).GetIDByValue(sPhoneType, true).ToInt();
							bFoundHome = true;
						}
					}

					// Only the first address is imported; empty street strings are skipped, while
					// a missing postal code sets Zip to an empty string.
					if (oCard.Addresses.Count > 0)
					{
						string sStreet1 = oCard.Addresses[0].StreetAddress;
						string sStreet2 = oCard.Addresses[0].ExtendedAddress;
						
						if (!string.IsNullOrEmpty(sStreet1))
						{
							olDocument.ContactAddress.Street1 = sStreet1;
						}
						if (!string.IsNullOrEmpty(sStreet2))
						{
							olDocument.ContactAddress.Street2 = sStreet2;
						}
						if (oCard.Addresses[0].PostalCode != null)
						{
							olDocument.ContactAddress.Zip = oCard.Addresses[0].PostalCode;
							
						}
					    else
						{
							olDocument.ContactAddress.Zip = "";
						}
						if (oCard.Addresses[0].Locality != null)
						{
							olDocument.ContactAddress.CityId = ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetIDByValue(oCard.Addresses[0].Locality, true).ToInt();
						}
						if (oCard.Addresses[0].Region != null)
						{
							olDocument.ContactAddress.StateId = ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetIDByValue(oCard.Addresses[0].Region, true).ToInt();
						}
						if (oCard.Addresses[0].Country != null)
						{
							// The country text goes through ccGeneralUtil.translateCountryName
							// before the list lookup.
							olDocument.ContactAddress.CountryId = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetIDByValue(ccGeneralUtil.translateCountryName(oCard.Addresses[0].Country), true).ToInt();
						}

						
					}
					if (oCard.Url.Value != null)
					{
						olDocument.FullUrl = oCard.Url.Value;
					}
					// Assigned on every card, taking whatever revision value the card holds.
					olDocument.DateModified = oCard.LastRevision.DateTimeValue;

					if (oCard.Notes.Count > 0)
					{
						olDocument.Other = oCard.Notes[0].Value;
					}
					if (oCard.Categories.CategoriesString != null)
					{
						olDocument.ClientNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetIDByValue(oCard.Categories.CategoriesString, true).ToInt();
					}

					// Custom properties are matched by the same names writeVCards writes, and
					// unrecognized names are ignored. Each action-item property adds one action
					// item to the contact.
					foreach (CustomProperty cpProperty in oCard.CustomProperties)
					{
						switch (cpProperty.CustomName)
						{
							case sCATEGORY_PROPERTY:
								olDocument.ContactTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetIDByValue(cpProperty.Value, true).ToInt();
								break;
							case sMEETINGPOINT_PROPERTY: 
								olDocument.MeetingPointId = ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetIDByValue(cpProperty.Value, true).ToInt(); 
								break;
							case sPROJECT_PROPERTY: 
								olDocument.ProjectNameId = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetIDByValue(cpProperty.Value, true).ToInt(); 
								break;
							case sACTIONITEM_PROPERTY:
								AddActionItem(ocDocument, cpProperty.Value);
								break;
						}
					}

					lstContacts.Add(ocDocument);

					// The contact manager screen may not exist; when it does, each imported
					// contact is added to its grid filter so it shows up.
					ccContactManagerScreen lFilter = ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen) as ccContactManagerScreen;

					if(lFilter!=null)
					{
						lFilter.GridManager.ContainerDataView.insertIntoFilter(ocDocument.ID.ToString(),false);
						ocLastContact = ocDocument;
					}
				}

				ccContactManagerScreen lDPreProcessFilter = ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen) as ccContactManagerScreen;

				if(lDPreProcessFilter != null)
				{
					// Refreshes once after all cards, passing the last inserted contact, which may
					// be null.
					lDPreProcessFilter.refreshGrid(ocLastContact);
				}
			}
			catch (PDIParserException)
			{
				// A parse failure shows a message, and the method returns the list built so far
				// instead of throwing.
				acUserMessages.showUserMessage(enumMessageNames.IOError_CannotReadFile, "the file is a valid vCard file");
			}

			return lstContacts;
		}

		/// <summary>
		/// Creates an action item owned by the contact from a type;date;note value written by
		/// writeVCards and attaches it with addDocument. The value is split into at most three
		/// parts, so it needs at least two semicolons or the indexing throws. The note part keeps
		/// the leading space that writeVCards puts after the second semicolon.
		/// </summary>
		private static void AddActionItem(acContainer contact, string customPropertyValue)
		{
			com.elmeren.documents.ccActionItem oAction = new ccActionItem(contact.ID);
			ccActionItemLineItem olDocument = (ccActionItemLineItem)oAction.getLineItem();
			string[] arrActionItem = customPropertyValue.Split(new char[] {';'}, 3);

			olDocument.ActionDate = Convert.ToDateTime(arrActionItem[1]);
			olDocument.Other = arrActionItem[2];
			olDocument.ActionTypeId = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetIDByValue(arrActionItem[0], true).ToInt();

			contact.addDocument(oAction);
		}

		/// <summary>
		/// Collapses a phone-type name to a single name. A comma-separated list takes the first of
		/// Cell, Fax, Home, Work or Pager found in that order, so Home, Fax becomes Fax. A single
		/// name containing Mobile becomes Cell. Anything else is returned unchanged, including a
		/// list that holds none of these names. Matching is by case-sensitive substring.
		/// </summary>
		private static string processPhoneType(string sPhoneType)
		{
			string sResult = sPhoneType;

			if (sPhoneType.IndexOf(',') != -1)
			{
				if (sPhoneType.IndexOf("Cell") >= 0)
				{
					sResult = "Cell";
				}
				else if (sPhoneType.IndexOf("Fax") >= 0)
				{
					sResult = "Fax";
				}
				else if (sPhoneType.IndexOf("Home") >= 0)
				{
					sResult = "Home";
				}
				else if (sPhoneType.IndexOf("Work") >= 0)
				{
					sResult = "Work";
				}
				else if (sPhoneType.IndexOf("Pager") >= 0)
				{
					sResult = "Pager";
				}
			}
			else if (sPhoneType.IndexOf("Mobile") >= 0)
			{
				sResult = "Cell";
			}

			return sResult;
		}
	}
}
