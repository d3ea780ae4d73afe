using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using MiraTro.Components.Logging;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents.lineitem;
using com.elmeren.user;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Exchanges contacts with the Outlook contacts folder in the direction chosen in
	/// ConfigureContactSync. Local contacts changed since the last sync (all of them, or those of
	/// one contact type) go to Outlook; Outlook contacts changed since then (all of them, or those
	/// of one category) come in. Each pair is linked by a ContactSync row holding the Outlook
	/// EntryID, as the Plaxo sync does with the server id. Deletions are not carried over.
	/// </summary>
	internal class OutlookSyncManager
	{
		#region Members
		private const string sCLASS_NAME = "OutlookSyncManager";

		private readonly ccUserSession _userSession;
		private readonly IListManager _listManager;
		#endregion

		#region EventHandlers
		internal event EventHandler<SyncResultsEventArgs> SyncCompleted = delegate
			{};
		internal event EventHandler<OutlookErrorEventArgs> SyncError = delegate
			{};
		#endregion

		internal OutlookSyncManager(ccUserSession userSession, IListManager listManager)
		{
			_userSession = userSession;
			_listManager = listManager;
		}

		/// <summary>
		/// Runs one sync on the calling thread. The last sync time is saved only when the whole run
		/// finished; a failure is logged and reported through SyncError.
		/// </summary>
		internal void PerformSync()
		{
			enumSyncDirection direction = _userSession.SyncDirection;
			int outlookContactsAdded = 0, outlookContactsModified = 0, neatContactsAdded = 0, neatContactsModified = 0;

			try
			{
				NameSpace mapiNamespace = new ApplicationClass().GetNamespace("MAPI");
				DateTime lastDateTimeSynced = _userSession.LastDateTimeSynced;
				// Outlook items written in this run are newer than the last sync; they are not
				// brought back in the same run.
				List<string> writtenEntryIDs = new List<string>();

				if (direction != enumSyncDirection.OutlookToMiraTro)
				{
					ArrayList contactTypeIDs = new ArrayList();
					if (_userSession.WhatToTransferFromNR != 0)
					{
						contactTypeIDs.Add(_userSession.WhatToTransferFromNR);
					}

					foreach (ccContact contact in ccContactFactory.getUsingDateAndContactType(lastDateTimeSynced, false, contactTypeIDs))
					{
						ccContactLineItem contactLineItem = (ccContactLineItem)contact.getLineItem();
						if (contactLineItem.IsSample)
						{
							continue;
						}

						if (SendContactToOutlook(mapiNamespace, contactLineItem, writtenEntryIDs))
						{
							++outlookContactsAdded;
						}
						else
						{
							++outlookContactsModified;
						}
					}
				}

				if (direction != enumSyncDirection.MiraTroToOutlook)
				{
					foreach (ContactItem outlookContact in mapiNamespace.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items)
					{
						if (outlookContact.LastModificationTime <= lastDateTimeSynced || writtenEntryIDs.Contains(outlookContact.EntryID)
							|| !IsInOutlookCategoryToSync(outlookContact))
						{
							continue;
						}

						ccContactSync contactSync = GetContactSync(outlookContact.EntryID);
						if (contactSync == null)
						{
							ccContact newContact = (ccContact)gui.forms.ccContactManagerScreen.ContactContainer.createDocument();
							UpdateNRContactFromOutlookContact((ccContactLineItem)newContact.getLineItem(), outlookContact);
							newContact.save();

							contactSync = new ccContactSync(newContact.ID, outlookContact.EntryID, enumProductToSync.Outlook);
							contactSync.save();
							++neatContactsAdded;
						}
						else
						{
							ArrayList contactList = ccContactFactory.getContactsUsingIDs(new ArrayList { contactSync.NRID });
							// A link to a contact deleted here is left as it is.
							if (contactList.Count == 0)
							{
								continue;
							}

							ccContact contact = (ccContact)contactList[0];
							UpdateNRContactFromOutlookContact((ccContactLineItem)contact.getLineItem(), outlookContact);
							contact.save();

							contactSync.LastSyncDate = DateTime.Now;
							contactSync.save();
							++neatContactsModified;
						}
					}
				}

				_userSession.LastDateTimeSynced = DateTime.Now;
				_userSession.save();
			}
			catch (System.Exception error)
			{
				ccErrorLogger.logError(sCLASS_NAME, "PerformSync()", error, @"Outlook Sync Exception.", false, true);
				SyncError(this, new OutlookErrorEventArgs("The contacts could not be synced with MS Outlook: " + error.Message));
				return;
			}

			SyncCompleted(this, new SyncResultsEventArgs(direction, outlookContactsAdded, outlookContactsModified, neatContactsAdded, neatContactsModified));
		}

		#region Private Utilities
		/// <summary>
		/// Writes the contact into its linked Outlook item, or into a new one when it has no link
		/// or the linked item is gone from Outlook. Returns true when a new item was made.
		/// </summary>
		private bool SendContactToOutlook(NameSpace mapiNamespace, ccContactLineItem contactLineItem, List<string> writtenEntryIDs)
		{
			ccContactSync contactSync = null;
			ContactItem outlookContact = null;

			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(new List<ccID> { contactLineItem.ID }, enumProductToSyncWith.Outlook);
			if (contactSyncList.Count > 0)
			{
				contactSync = (ccContactSync)contactSyncList[0];
				try
				{
					outlookContact = (ContactItem)mapiNamespace.GetItemFromID(contactSync.ExternalID);
				}
				catch (COMException)
				{
				}
			}

			bool isNewOutlookContact = (outlookContact == null);
			if (isNewOutlookContact)
			{
				outlookContact = (ContactItem)mapiNamespace.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Add(OlItemType.olContactItem);
			}

			UpdateOutlookContactFromNRContact(outlookContact, contactLineItem);
			outlookContact.Save();
			writtenEntryIDs.Add(outlookContact.EntryID);

			if (contactSync == null)
			{
				contactSync = new ccContactSync(contactLineItem.ID, outlookContact.EntryID, enumProductToSync.Outlook);
			}
			contactSync.ExternalID = outlookContact.EntryID;
			contactSync.LastSyncDate = DateTime.Now;
			contactSync.save();

			return isNewOutlookContact;
		}

		private static ccContactSync GetContactSync(string entryID)
		{
			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(new List<string> { entryID });
			return contactSyncList.Count > 0 ? (ccContactSync)contactSyncList[0] : null;
		}

		/// <summary>
		/// WhatToTransferFromOL is "0" for all contacts, or the one category to sync; an item's
		/// categories are a comma-separated list.
		/// </summary>
		private bool IsInOutlookCategoryToSync(ContactItem outlookContact)
		{
			if (_userSession.WhatToTransferFromOL == "0")
			{
				return true;
			}

			foreach (string category in outlookContact.Categories.Split(','))
			{
				if (string.Equals(category.Trim(), _userSession.WhatToTransferFromOL, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		private string GetListValue(enumObjectTypes listType, int id)
		{
			return _listManager.getList(listType).GetItemById(id).ItemValue;
		}

		private int GetListID(enumObjectTypes listType, string value)
		{
			return _listManager.getList(listType).GetIDByValue(value, true).ToInt();
		}

		/// <summary>
		/// The same fields the Plaxo sync carries: the address, phones, e-mail and web page all go
		/// to Outlook's business fields; the second street line is the street's second line.
		/// </summary>
		private void UpdateOutlookContactFromNRContact(ContactItem outlookContact, ccContactLineItem contactLineItem)
		{
			outlookContact.Title = GetListValue(enumObjectTypes.PrefixId, contactLineItem.PrefixId);
			outlookContact.FirstName = contactLineItem.FirstName;
			outlookContact.MiddleName = contactLineItem.MiddleName;
			outlookContact.LastName = contactLineItem.LastName;
			outlookContact.Suffix = GetListValue(enumObjectTypes.SuffixId, contactLineItem.SuffixId);
			outlookContact.CompanyName = contactLineItem.Company;
			outlookContact.JobTitle = GetListValue(enumObjectTypes.TitleId, contactLineItem.TitleId);
			outlookContact.BusinessAddressStreet = (contactLineItem.Street2 == "") ? contactLineItem.Street1 : contactLineItem.Street1 + "\r\n" + contactLineItem.Street2;
			outlookContact.BusinessAddressCity = GetListValue(enumObjectTypes.CityId, contactLineItem.CityId);
			outlookContact.BusinessAddressState = GetListValue(enumObjectTypes.StateId, contactLineItem.StateId);
			outlookContact.BusinessAddressCountry = GetListValue(enumObjectTypes.CountryId, contactLineItem.CountryId);
			outlookContact.BusinessAddressPostalCode = contactLineItem.Zip;
			outlookContact.Email1Address = contactLineItem.FullEmail;
			outlookContact.BusinessTelephoneNumber = contactLineItem.FullPhone1;
			outlookContact.MobileTelephoneNumber = contactLineItem.FullPhone2;
			outlookContact.BusinessFaxNumber = contactLineItem.FullPhone3;
			outlookContact.Business2TelephoneNumber = contactLineItem.FullPhone4;
			outlookContact.PagerNumber = contactLineItem.FullPhone5;
			outlookContact.WebPage = contactLineItem.FullUrl;
			outlookContact.Body = contactLineItem.Other;
		}

		private void UpdateNRContactFromOutlookContact(ccContactLineItem contactLineItem, ContactItem outlookContact)
		{
			contactLineItem.PrefixId = GetListID(enumObjectTypes.PrefixId, outlookContact.Title);
			contactLineItem.FirstName = outlookContact.FirstName;
			contactLineItem.MiddleName = outlookContact.MiddleName;
			contactLineItem.LastName = outlookContact.LastName;
			contactLineItem.SuffixId = GetListID(enumObjectTypes.SuffixId, outlookContact.Suffix);
			contactLineItem.Company = outlookContact.CompanyName;
			contactLineItem.TitleId = GetListID(enumObjectTypes.TitleId, outlookContact.JobTitle);
			string[] streetLines = outlookContact.BusinessAddressStreet.Split(new string[] { "\r\n", "\n" }, 2, StringSplitOptions.None);
			contactLineItem.Street1 = streetLines[0];
			contactLineItem.Street2 = (streetLines.Length > 1) ? streetLines[1] : "";
			contactLineItem.CityId = GetListID(enumObjectTypes.CityId, outlookContact.BusinessAddressCity);
			contactLineItem.StateId = GetListID(enumObjectTypes.StateId, outlookContact.BusinessAddressState);
			contactLineItem.CountryId = GetListID(enumObjectTypes.CountryId, outlookContact.BusinessAddressCountry);
			contactLineItem.Zip = outlookContact.BusinessAddressPostalCode;
			contactLineItem.FullEmail = outlookContact.Email1Address;
			contactLineItem.FullPhone1 = outlookContact.BusinessTelephoneNumber;
			contactLineItem.FullPhone2 = outlookContact.MobileTelephoneNumber;
			contactLineItem.FullPhone3 = outlookContact.BusinessFaxNumber;
			contactLineItem.FullPhone4 = outlookContact.Business2TelephoneNumber;
			contactLineItem.FullPhone5 = outlookContact.PagerNumber;
			contactLineItem.FullUrl = outlookContact.WebPage;
			contactLineItem.Other = outlookContact.Body;
		}
		#endregion
	}
}
