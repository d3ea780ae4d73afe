/*
 * Synchronizes the local contact store with a Plaxo account. PerformSync makes sure a client ID
 * exists and logs in, then runs either a full (slow) or an incremental (fast) sync. Both sync
 * paths turn local contact line items into PlaxoContact objects and hand them to PlaxoManager.
 * They then apply the adds, updates and deletes Plaxo returns, using the contact sync table that
 * links local IDs to Plaxo server item IDs. _plaxoSync holds the result of the last sync and is
 * read by PerformSync and BuildSyncMessage afterwards; progress, errors and completion go out
 * through events, and two async methods report a login test or a new client ID back on the
 * caller's context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElmeRen.Plaxo.API;
using MiraTro.Components.Logging;
using PeltaBex.Core;
using com.elmeren.database.factories;
using com.elmeren.user;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.containers;

namespace com.elmeren.utilities.export
{
	internal class PlaxoSyncManager
	{
		#region Members
		/// <summary>
		/// Class name passed to ccErrorLogger.logError alongside the method name.
		/// </summary>
		private const string sCLASS_NAME = "PlaxoSyncManager";

		/// <summary>
		/// Progress texts sent through OnSyncProgress; MERGING_NR_CONTACTS carries a token, so it
		/// is passed through ccTokenManager.DeTokenize before use.
		/// </summary>
		private const string INITIALIZING   = "Initializing Sync";
		private const string UPDATING_SYNC  = "Updating Sync Data";
		private const string MERGING_NR_CONTACTS  = "Merging {ProdName} Contacts";
		private const string MERGING_PL_CONTACTS  = "Merging Plaxo Contacts";
		private const string EXAMINING      = "Examining Contacts";
		private const string SYNC_COMPLETE  = "Sync Complete!";

		private readonly PlaxoManager _plaxoManager;
		/// <summary>
		/// Stays null until PerformSlowSync or PerformFastSync assigns it; PerformSync only reads
		/// it when the sync finished without an exception.
		/// </summary>
		private PlaxoSync _plaxoSync;
		/// <summary>
		/// Set by PreparePlaxoSync and used only by the async login test; PerformSync logs in with
		/// the credentials held in the user session instead.
		/// </summary>
		private string plaxoLogin;
		private string plaxoPassword;
		private readonly IListManager _listManager;
		private readonly ccUserSession _userSession;
		private readonly ccSystemSession _systemSession;

		/// <summary>
		/// Replaced after each sync with the IDs of local contacts removed because Plaxo reported
		/// them deleted.
		/// </summary>
		private List<ccID> _deletedContactIDList = new List<ccID>();

		// Login testing/Getting new ID
		private SendOrPostCallback onLoginTestCompletedDelegate;
		private SendOrPostCallback onNewIDDelegate;

		#endregion

		#region EventHandlers
		/// <summary>
		/// Initialized with an empty delegate, so these four events can be raised without a
		/// subscriber and without a null check.
		/// </summary>
		internal event EventHandler<PlaxoSyncResultsEventArgs> SyncCompleted = delegate
			{};
		internal event EventHandler<ProgressEventArgs> SyncProgress = delegate
			{};
		internal event EventHandler<ProgressEventArgs> SyncError = delegate
			{};
		internal event EventHandler PlaxoError = delegate
			{};

		/// <summary>
		/// These two have no default handler, which is why DoTestPlaxoLoginAsyncComplete and
		/// DoGetNewPlaxoClientIDAsyncComplete check for null before raising them.
		/// </summary>
		internal event PlaxoAsyncLoginDone TestPlaxoLoginAsyncComplete;
		internal event PlaxoAsyncGetNewClientIDDone GetNewPlaxoClientIDAsyncComplete;
		#endregion

		internal PlaxoSyncManager(ccUserSession userSession, ccSystemSession systemSession, IListManager listManager)
		{
			_listManager = listManager;
			_systemSession = systemSession;
			_userSession = userSession;
			// The client string is built from the application name and version, e.g. "Name/1.0".
			_plaxoManager = new PlaxoManager(PlaxoProductionMode.Production, Application.ProductName + "/" + Application.ProductVersion, Environment.OSVersion.ToString());
		}

		/// <summary>
		/// Exceptions are caught here and reported through PlaxoError and the error log rather than
		/// rethrown. A failed login raises SyncError instead and returns early; the finally block
		/// still runs, but with no error and didWork false, so it raises nothing.
		/// </summary>
		internal void PerformSync()
		{
			string sMETHOD_NAME = "PerformSync()";

			bool didWork = false;
			Exception error = null;

			try
			{
				OnSyncProgress(INITIALIZING);

				// A client ID is requested only once and stored in the session before login,
				// because the manager needs it alongside the user's login and password.
				if (string.IsNullOrEmpty(_userSession.PlaxoClientID))
				{
					_userSession.PlaxoClientID = _plaxoManager.GetNewPlaxoClientID();
				}

				_plaxoManager.PlaxoUserLogin = _userSession.PlaxoClientUserID;
				_plaxoManager.PlaxoPassword = _userSession.PlaxoClientPassword;
				_plaxoManager.PlaxoClientID = _userSession.PlaxoClientID;

				// On login failure the in-progress dialog is closed before the error message is
				// raised.
				if(!CheckLogin())
				{
					ccInProgressDialog.StopInProgressDialog();
					NotifyUserPlaxoLoginFailed();
					SetSyncFailed();
					return;
				}

				// Because of the short-circuit ||, the server is pinged only when a previous sync
				// time exists.
				if (HasNeverSynced() || PlaxoWantsSlowSync())
				{
					PerformSlowSync();
				}
				else
				{
					PerformFastSync();
				}

				didWork = true;
			}
			catch (Exception plaxoError)
			{
				SetSyncFailed();
				error = plaxoError;
			}
			finally
			{
				if (error != null)
				{
					// Cleared so that a failure never reaches the completion report below.
					didWork = false;

					OnPlaxoError();
					ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, error,
									@"Plaxo Sync Exception.", false, true);
				}

				if (didWork)
				{
					OnSyncProgress(SYNC_COMPLETE);

					int numAdd = 0; int numReplace = 0; int numDelete = 0;

					// Counts what was sent, by the action each contact carried; e.g. 3 Add, 2
					// Replace and 1 Delete give numAdd 3, numReplace 2 and numDelete 1.
					foreach (PlaxoContact plaxoContact in _plaxoSync.ContactsToSend)
					{
						switch (plaxoContact.SyncAction)
						{
							case PlaxoContactSyncAction.Add:
                                ++numAdd;
								break;
							case PlaxoContactSyncAction.Replace:
								++numReplace;
								break;
							case PlaxoContactSyncAction.Delete:
								++numDelete;
								break;
						}
					}

					string completeMessage = BuildSyncMessage(numAdd, numReplace, numDelete);

					// Deletions are not counted; e.g. 4 contacts added and 1 updated from Plaxo
					// plus 3 added and 2 replaced locally gives 4 + 1 + 3 + 2 = 10.
					int countUpdated = (_plaxoSync.ReturnContactsToAdd.Count + _plaxoSync.ReturnContactsToUpdate.Count
								 + numAdd + numReplace);

					OnSyncComplete(countUpdated, completeMessage);
				}
			}
		}

		private bool PlaxoWantsSlowSync()
		{
			return _plaxoManager.PingServer() == PlaxoSyncType.Slow;
		}

		/// <summary>
		/// DateTime.MinValue serves as the "never synced" marker; a successful sync sets the
		/// session value to DateTime.Now.
		/// </summary>
		private bool HasNeverSynced()
		{
			return _userSession.LastDateTimeSynced == DateTime.MinValue;
		}

		private void NotifyUserPlaxoLoginFailed()
		{
			OnSyncError(
				ccTokenManager.DeTokenize("{ProdName} was unable to login to Plaxo.\n") + 
				"Please check your login information and try your sync again.\n\nTo check your Plaxo login and password: \n" +
				"-Select \"Configure Sync\" from the \"Sync\" toolbar button."
			);
		}

		/// <summary>
		/// Must be called before TestPlaxoLoginAsync; otherwise the login test runs with null
		/// credentials.
		/// </summary>
		internal void PreparePlaxoSync(string login, string password)
		{
			plaxoLogin = login;
			plaxoPassword = password;
			PreparePlaxoSyncInternal();
		}
        
		internal bool UserHasPlaxoID
		{
			get
			{
				return !String.IsNullOrEmpty(_userSession.PlaxoClientID);
			}
		}

		/// <summary>
		/// Reassigned to a new list by each sync path, so a caller holding the old list will not
		/// see later results.
		/// </summary>
		public List<ccID> DeletedContactIDList
		{
			get { return _deletedContactIDList; }
			set { _deletedContactIDList = value; }
		}

		/// <summary>
		/// Overwrites the manager's client and operating system strings with fixed values.
		/// </summary>
		private void PreparePlaxoSyncInternal()
		{
			_plaxoManager.SoftwareClient = "MiraTro/2.x";
			_plaxoManager.OperatingSystem = "Windows/Unknown";
		}

		/// <summary>
		/// The first section counts what Plaxo returned to be applied locally; the second uses the
		/// counts PerformSync gathered from the contacts sent.
		/// </summary>
		private string BuildSyncMessage(int numAdd, int numReplace, int numDelete)
		{
			StringBuilder completeMessage = new StringBuilder(1000);

			completeMessage.Append(ccTokenManager.DeTokenize("From Plaxo to {ProdName}:\n"));
			completeMessage.Append("-----------------------------------------------\n");
			completeMessage.Append(ccTokenManager.DeTokenize("Number added to {ProdName}: ")  + _plaxoSync.ReturnContactsToAdd.Count + "\n");
			completeMessage.Append(ccTokenManager.DeTokenize("Number updated in {ProdName}: ") + _plaxoSync.ReturnContactsToUpdate.Count  + "\n");
			completeMessage.Append(ccTokenManager.DeTokenize("Number deleted in {ProdName}: ") + _plaxoSync.ReturnContactsToDelete.Count  + "\n");
			completeMessage.Append("\n");

			completeMessage.Append(ccTokenManager.DeTokenize("From {ProdName} to Plaxo:\n"));
			completeMessage.Append("-----------------------------------------------\n");
			completeMessage.Append("Number added to Plaxo: "   + numAdd + "\n");
			completeMessage.Append("Number updated in Plaxo: " + numReplace + "\n");
			completeMessage.Append("Number deleted in Plaxo: " + numDelete + "\n");

			return completeMessage.ToString();
		}

		/// <summary>
		/// An existing session is reused. Any exception from Login counts as failure, so a network
		/// error is reported to the user as a failed login.
		/// </summary>
		private bool CheckLogin()
		{
			if(_plaxoManager.IsLoggedIn)
			{
				return true;
			}
			try
			{
				return _plaxoManager.Login();
			}
			catch(Exception)
			{
				return false;
			}
		}

		#region Private Utilities
		/// <summary>
		/// Full sync: sends every non-deleted, non-sample contact with a minimum timestamp, applies
		/// Plaxo's adds, updates and deletes in that order, then saves the new sync times. Any
		/// failure marks the sync failed and rethrows to PerformSync.
		/// </summary>
		private void PerformSlowSync()
		{
			try
			{
				OnSyncProgress(EXAMINING);
				ArrayList allContacts = GetAllContacts();

				OnSyncProgress(ccTokenManager.DeTokenize(MERGING_NR_CONTACTS));
				PlaxoContactCollection contactsToSync = new PlaxoContactCollection();

				foreach (ccContact contact in allContacts)
				{
					acLineItem contactLineItem = contact.getLineItem();
					// CreatePlaxoContactFromContactLineItem throws if the line item is not a
					// ccContactLineItem, which aborts the whole slow sync.
					if (ShouldSyncLineItem(contactLineItem))
					{
						PlaxoContact plaxoContact = CreatePlaxoContactFromContactLineItem(contactLineItem);
						contactsToSync.Add(plaxoContact);
					}
				}

				_plaxoSync = new PlaxoSync(contactsToSync);
				// A minimum timestamp asks for the full contact set rather than changes since a
				// point in time.
				_plaxoSync.LastSyncTimestamp = DateTime.MinValue;

				_plaxoManager.PerformSlowSync(_plaxoSync);
				// Bad records are only logged here; the fast path shows them to the user instead.
				if (_plaxoSync.BadDataCount > 0)
				{
					ccErrorLogger.logError(sCLASS_NAME, "PerformSlowSync", new Exception(),
							_plaxoSync.BadDataCount + " contacts failed to sync, due to some kind of formatting error.");
				}

				OnSyncProgress(MERGING_PL_CONTACTS);
				// Adds are applied first, because CreateNewNRContactAndUpdatePlaxoContact writes
				// the new local ID into each PlaxoContact, which MapNewAdditions then sends back.
				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToAdd)
				{
					CreateNewNRContactAndUpdatePlaxoContact(plaxoContact);
				}

				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToUpdate)
				{
					UpdateNRContact(plaxoContact);
				}

				List<ccID> idList = new List<ccID>();
				ccID itemID;

				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToDelete)
				{
					// A null return means no sync row matched the Plaxo item, so nothing was
					// deleted.
					itemID = DeleteNRContact(plaxoContact);
					if (itemID != null)
					{
						idList.Add(itemID);
					}
				}

				this.DeletedContactIDList = idList;

				OnSyncProgress(UPDATING_SYNC);
				
				// Any exception from mapping is swallowed here, so the sync is still recorded as
				// successful.
				if (_plaxoSync.ReturnContactsToAdd.Count > 0)
				{
					try
					{
						_plaxoManager.MapNewAdditions(_plaxoSync);
					}
					catch
					{
					}
				}
				
				// LastDateTimeSynced, a local clock value, chooses which contacts the next fast
				// sync sends; the server timestamp is passed back to Plaxo on that sync.
				_userSession.LastDateTimeSynced = DateTime.Now;
				_userSession.PlaxoLastSyncTimeStamp = _plaxoSync.NewSyncTimestamp;
				_userSession.save();

				SetSyncSuccessful();
			}
			catch (Exception)
			{
				SetSyncFailed();
				throw;
			}
		}

		private static ArrayList GetAllContacts()
		{
			// A modification date of DateTime.MinValue selects every contact.
			return ccContactFactory.getUsingModificationDate(DateTime.MinValue, false);
		}

		/// <summary>
		/// Deleted and sample items are never sent during a slow sync.
		/// </summary>
		private static bool ShouldSyncLineItem(acNRBase lineItem)
		{
		    return !lineItem.Deleted && !lineItem.IsSample;
		}

		/// <summary>
		/// Incremental sync: sends contacts changed since the last sync, with deleted ones sent as
		/// Delete actions. If sending or the sync-table cleanup throws, it logs the error and runs
		/// a full slow sync instead.
		/// </summary>
		private void PerformFastSync()
		{
			string sMETHOD_NAME = "PerformFastSync()";

			try
			{
				OnSyncProgress(EXAMINING);
				// All the Contacts which have been modified since the last sync time.
				ArrayList allModifiedContacts = GetAllContactsModifiedSinceLasySync();

				// The PlaxoContact collection to be sent when doing the Fast/Incremental Sync.
				PlaxoContactCollection allContactsToSync = new PlaxoContactCollection();

				OnSyncProgress(ccTokenManager.DeTokenize(MERGING_NR_CONTACTS));

				foreach (ccContact contact in allModifiedContacts)
				{
					ccContactLineItem contactLineItem = (ccContactLineItem)contact.getLineItem();
					// Contacts without a line item and sample contacts are skipped; deleted ones
					// are sent as deletions carrying only their local ID.
					if (contactLineItem != null)
					{
						if (!contactLineItem.IsSample)
						{
							if (!contactLineItem.Deleted)
							{
								PlaxoContact plaxoContact = CreatePlaxoContactFromContactLineItem(contactLineItem);
								allContactsToSync.Add(plaxoContact);
							}
							else
							{
								allContactsToSync.Add(CreatePlaxoContactForDeletion(contactLineItem));
							}
						}
					}
				}

				OnSyncProgress(MERGING_PL_CONTACTS);
				// Sync-table rows whose contacts no longer exist are also sent as deletions.
				ArrayList inTheSyncTableButDeleted = ccContactFactory.getDeletedContactsSyncTable(enumProductToSyncWith.Plaxo);
				foreach (ccContactSync contactSync in inTheSyncTableButDeleted)
				{
					allContactsToSync.Add(CreatePlaxoContactForDeletion(contactSync));
				}

				_plaxoSync = new PlaxoSync(allContactsToSync);
				// Plaxo's timestamp from the previous sync marks where the incremental changes
				// begin.
				_plaxoSync.LastSyncTimestamp = _userSession.PlaxoLastSyncTimeStamp;

				OnSyncProgress(UPDATING_SYNC);

				List<ccID> contactIDList;
				ArrayList contactSyncList;

				// Everything in this block falls back to a slow sync on failure; an exception from
				// that slow sync then reaches the outer catch and is rethrown.
				try
				{
					_plaxoManager.PerformFastSync(_plaxoSync);

					// Only after Plaxo has accepted the deletions are the sync rows of locally
					// deleted contacts removed, so they are not sent again next time.
					contactIDList = new List<ccID>();
					foreach (ccContact contact in allModifiedContacts)
					{
						ccContactLineItem contactLineItem = (ccContactLineItem)contact.getLineItem();
						if (contactLineItem.Deleted)
						{
							contactIDList.Add(contactLineItem.ID);
						}
					}

					if (contactIDList.Count > 0)
					{
						contactSyncList = ccContactFactory.getContactSyncTable(contactIDList, enumProductToSyncWith.Plaxo);
						foreach (ccContactSync contactSync in contactSyncList)
						{
							contactSync.delete(true);
						}
					}

					// Queried again, so orphaned rows sent above are removed once the send has
					// succeeded.
					inTheSyncTableButDeleted = ccContactFactory.getDeletedContactsSyncTable(enumProductToSyncWith.Plaxo);
					foreach (ccContactSync contactSync in inTheSyncTableButDeleted)
					{
						contactSync.delete(true);
					}

					if (_plaxoSync.BadDataCount > 0)
					{
						string s = "";
						// Pluralizes the message: a count of 1 gives "1 contact failed", and 3
						// gives "3 contacts failed".
						if (_plaxoSync.BadDataCount > 1)
						{
							s = "s";
						}
						MessageBox.Show(ccObjectManager.getMDI(), _plaxoSync.BadDataCount + " contact" + s + " failed to sync, due to an error in the Plaxo data.", "Plaxo Sync Errors", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch (Exception e)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, e,
						@"EXCEPTION CAUSED PLAXO FAST SYNC TO DEFAULT TO PLAXO SLOW SYNC.", false, true);

					PerformSlowSync();
					return;
				}

				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToAdd)
				{
					CreateNewNRContactAndUpdatePlaxoContact(plaxoContact);
				}

				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToUpdate)
				{
					UpdateNRContact(plaxoContact);
				}

				List<ccID> idList = new List<ccID>();
				ccID itemID;

				foreach (PlaxoContact plaxoContact in _plaxoSync.ReturnContactsToDelete)
				{
					itemID = DeleteNRContact(plaxoContact);

					if (itemID != null)
					{
						idList.Add(itemID);
					}
				}

				this.DeletedContactIDList = idList;

				// Unlike the slow path, a mapping failure here propagates and marks the sync
				// failed.
				if (_plaxoSync.ReturnContactsToAdd.Count > 0)
				{
					_plaxoManager.MapNewAdditions(_plaxoSync);
				}
				
				_userSession.LastDateTimeSynced = DateTime.Now;
				_userSession.PlaxoLastSyncTimeStamp = _plaxoSync.NewSyncTimestamp;
				_userSession.save();

				SetSyncSuccessful();
			}
			catch(Exception)
			{
				SetSyncFailed();
				throw;
			}
		}

		private void SetSyncFailed()
		{
			// A shared session flag that each sync path sets to true or false.
			_systemSession.Session["LastSyncSuccessful"] = false;
		}

		private void SetSyncSuccessful()
		{
			_systemSession.Session["LastSyncSuccessful"] = true;
		}

		private ArrayList GetAllContactsModifiedSinceLasySync()
		{
			return ccContactFactory.getUsingModificationDate(_userSession.LastDateTimeSynced, false, true);
		}

		/// <summary>
		/// Finds sync rows by Plaxo server item ID and returns null when there are none. Only the
		/// first row is handled: its contact and the row itself are deleted, and the contact's ID
		/// is returned.
		/// </summary>
		private static ccID DeleteNRContact(PlaxoContact plaxoContact)
		{
			List<string> contactToSyncWith = new List<string>();
			contactToSyncWith.Add(plaxoContact.ServerItemID);
			
			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(contactToSyncWith);
			if (contactSyncList.Count == 0)
			{
				return null;
			}

			foreach (ccContactSync contactSync in contactSyncList)
			{
				ArrayList contactList = new ArrayList();
				contactList.Add(contactSync.NRID);
				contactList = ccContactFactory.getContactsUsingIDs(contactList);
				ccID objectID = null;
				try
				{
					// If the contact no longer exists, the index throws and the exception is
					// swallowed; the sync row is still deleted and null is returned.
					ccContact contactToDelete = (ccContact)contactList[0];
					objectID = contactToDelete.ID;
					contactToDelete.delete(false);
				}
				catch
				{
				}

				contactSync.delete(false);
				return objectID;
			}

			return null;
		}

		/// <summary>
		/// A Plaxo "add" that already has a sync row, found by server item ID or by the local ID
		/// Plaxo echoed back, is handled as an update to avoid a duplicate contact.
		/// </summary>
		private void CreateNewNRContactAndUpdatePlaxoContact(PlaxoContact plaxoContact)
		{
			List<string> idList = new List<string>();
			idList.Add(plaxoContact.ServerItemID);

			List<ccID> checkForIDMatches;
			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(idList);
			if (contactSyncList.Count == 0 && plaxoContact.ItemID != "")
			{
				checkForIDMatches = new List<ccID>();
				checkForIDMatches.Add(new ccID(plaxoContact.ItemID));
				contactSyncList = ccContactFactory.getContactSyncTable(checkForIDMatches, enumProductToSyncWith.Plaxo);
			}

			if (contactSyncList.Count > 0)
			{
				UpdateNRContact(plaxoContact);
				return;
			}

			try
			{
				// The new contact is saved before its ID is used, because both ItemID and the new
				// sync row need that ID.
				ccContact newNRContact = (ccContact)gui.forms.ccContactManagerScreen.ContactContainer.createDocument();
				ccContactLineItem newContactLineItem = (ccContactLineItem)newNRContact.getLineItem();

				newContactLineItem = UpdateNRContactFromPlaxoContact(newContactLineItem, plaxoContact);
				newNRContact.save();

				// Lets MapNewAdditions pair the Plaxo item with the newly created local contact.
				plaxoContact.ItemID = newContactLineItem.ID.ToString();

				ccContactSync contactSync = new ccContactSync(newContactLineItem.ID, plaxoContact.ServerItemID, enumProductToSync.Plaxo);
				contactSync.save();
				newContactLineItem.populateVisualDisplay();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Finds the local contact in three ways: a sync row by server item ID, a sync row by local
		/// ID (whose ExternalID is then corrected), or the contact itself by local ID with no sync
		/// row. If all three fail, a new contact is created.
		/// </summary>
		private void UpdateNRContact(PlaxoContact plaxoContact)
		{
			List<string> idList = new List<string>();
			idList.Add(plaxoContact.ServerItemID);

			List<ccID> checkForIDMatches;
			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(idList);
			bool contactIsInSyncList = false;

			if (contactSyncList.Count != 0)
			{
				contactIsInSyncList = true;
			}
			else if (plaxoContact.ItemID != "")
			{
				checkForIDMatches = new List<ccID>();
				checkForIDMatches.Add(new ccID(plaxoContact.ItemID, enumObjectTypes.Contact));
				contactSyncList = ccContactFactory.getContactSyncTable(checkForIDMatches, enumProductToSyncWith.Plaxo);

				if (contactSyncList.Count == 0)
				{
					ArrayList idsToCheckForMatches = new ArrayList(1);
					idsToCheckForMatches.Add(plaxoContact.ItemID);
					contactSyncList = ccContactFactory.getContactsUsingIDs(idsToCheckForMatches);
					// From here on contactSyncList may hold ccContact objects rather than sync
					// rows; contactIsInSyncList tells the two cases apart below.
					contactIsInSyncList = false;
				}
				else
				{
					ccContactSync contactSync = (ccContactSync)contactSyncList[0];

					contactSync.ExternalID = plaxoContact.ServerItemID;
					contactSync.LastSyncDate = DateTime.Now;
					contactSync.save();
					contactIsInSyncList = true;
				}
			}

			if (contactSyncList.Count == 0)
			{
				CreateNewNRContactAndUpdatePlaxoContact(plaxoContact);
				return;
			}

			try
			{
				// Gather the data
				ccContactSync contactSync = null;
				ArrayList contactList;
				if (contactIsInSyncList)
				{
					contactSync = (ccContactSync)contactSyncList[0];
				
					contactList = new ArrayList();
					contactList.Add(contactSync.NRID);
					contactList = ccContactFactory.getContactsUsingIDs(contactList);
					// A sync row that points to a missing contact leaves the update undone, and
					// the method returns quietly.
					if (contactList.Count == 0)
					{
						return;
					}
				}
				else
				{
					contactList = contactSyncList;
				}

				ccContact nrContact = ((ccContact)contactList[0]);

				// Save the new data to the contact.
				ccContactLineItem curContactLineItem = nrContact.getLineItem() as ccContactLineItem;

				curContactLineItem = UpdateNRContactFromPlaxoContact(curContactLineItem, plaxoContact);
				curContactLineItem.save();

				// A contact found only by ID gets a new sync row, so later syncs can match it by
				// server item ID.
				if (!contactIsInSyncList)
				{
					contactSync = new ccContactSync(nrContact.ID, plaxoContact.ServerItemID, enumProductToSync.Plaxo);
				}

				contactSync.LastSyncDate = DateTime.Now;
				contactSync.ExternalID = plaxoContact.ServerItemID;
				contactSync.save();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// City, state, country and email are only overwritten when Plaxo supplies a non-empty
		/// value. Other fields, phones included, are overwritten even when Plaxo's value is empty.
		/// Lookup values are turned into list IDs through _listManager.
		/// </summary>
		private ccContactLineItem UpdateNRContactFromPlaxoContact(ccContactLineItem contactLineItem, PlaxoContact plaxoContact)
		{
			contactLineItem.PrefixId = _listManager.getList(enumObjectTypes.PrefixId).GetIDByValue(plaxoContact.NameTitle, true).ToInt();
			contactLineItem.FirstName = plaxoContact.FirstName;
			contactLineItem.MiddleName = plaxoContact.MiddleName;
			contactLineItem.LastName = plaxoContact.LastName;
			contactLineItem.SuffixId = _listManager.getList(enumObjectTypes.SuffixId).GetIDByValue(plaxoContact.NameSuffix, true).ToInt();
			contactLineItem.Company = plaxoContact.Company;
			contactLineItem.TitleId = _listManager.getList(enumObjectTypes.TitleId).GetIDByValue(plaxoContact.JobTitle, true).ToInt();
			contactLineItem.Street1 = plaxoContact.WorkAddress;
			contactLineItem.Street2 = plaxoContact.WorkAddress2;
			if (plaxoContact.WorkCity != "")
			{
				contactLineItem.CityId = _listManager.getList(enumObjectTypes.CityId).GetIDByValue(plaxoContact.WorkCity, true).ToInt();
			}
			if (plaxoContact.WorkState != "")
			{
				contactLineItem.StateId = _listManager.getList(enumObjectTypes.StateId).GetIDByValue(plaxoContact.WorkState, true).ToInt();
			}
			if (plaxoContact.WorkCountry != "")
			{
				contactLineItem.CountryId = _listManager.getList(enumObjectTypes.CountryId).GetIDByValue(plaxoContact.WorkCountry, true).ToInt();
			}
			contactLineItem.Zip = plaxoContact.WorkZipCode;
			if (plaxoContact.BusinessEmail != "")
			{
				contactLineItem.FullEmail = plaxoContact.BusinessEmail;
			}
			contactLineItem.FullPhone1 = plaxoContact.WorkPhone;
			contactLineItem.FullPhone2 = plaxoContact.BusinessMobilePhone;
			contactLineItem.FullPhone3 = plaxoContact.WorkFax;
			contactLineItem.FullPhone4 = plaxoContact.WorkPhone2;
			contactLineItem.FullPhone5 = plaxoContact.WorkPager;
			contactLineItem.FullUrl = plaxoContact.BusinessWebPage;
			contactLineItem.Other = plaxoContact.Notes;

			GetContactImageFromPlaxoContact(plaxoContact, contactLineItem);
			return contactLineItem;
		}

		private static void GetContactImageFromPlaxoContact(PlaxoContact plaxoContact, ccContactLineItem contactLineItem)
		{
			string photoUrl;
			if (plaxoContact.BusinessPhoto != "")
			{
				photoUrl = plaxoContact.BusinessPhoto;
			}
			else
			{
				photoUrl = plaxoContact.PersonalPhoto;
			}
			
			if (String.IsNullOrEmpty(photoUrl))
				return;

			if (!photoUrl.StartsWith("http"))
			{
				photoUrl = "http://" + photoUrl;
			}

			try
			{
				Uri imageURI = new Uri(photoUrl);
				if (imageURI.Scheme != Uri.UriSchemeHttp && imageURI.Scheme != Uri.UriSchemeHttps)
				{
					return;
				}

				byte[] imageBytes;
				using (WebClient webClient = new WebClient())
				{
					imageBytes = webClient.DownloadData(imageURI);
				}

				ccDocumentImageManager newImageManager = contactLineItem.DocumentImageManager;
				IImageData newImage = newImageManager.getNewImageData();

				newImage.setImageBuffer(imageBytes, false);
				// Stores the downloaded bytes as a new image at position 3.
				newImage.ImagePosition = 3;
				newImage.save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds an Add contact, or a Replace when a Plaxo sync row already exists. Otherwise it
		/// saves a sync row with an empty external ID, so a later call for the same item yields
		/// Replace.
		/// </summary>
		private PlaxoContact CreatePlaxoContactFromContactLineItem(acLineItem lineItem)
		{
			ccContactLineItem contactLineItem = lineItem as ccContactLineItem;

			if (contactLineItem == null)
			{
				throw new ArgumentNullException("contactLineItem");
			}

			PlaxoContact plaxoContact = new PlaxoContact(PlaxoContactSyncAction.Add);

			plaxoContact.NameTitle       = _listManager.getList(enumObjectTypes.PrefixId).GetItemById(contactLineItem.PrefixId).ItemValue;
			plaxoContact.FirstName       = contactLineItem.FirstName;
			plaxoContact.MiddleName      = contactLineItem.MiddleName;
			plaxoContact.LastName        = contactLineItem.LastName;
			plaxoContact.NameSuffix      = _listManager.getList(enumObjectTypes.SuffixId).GetItemById(contactLineItem.SuffixId).ItemValue;
			plaxoContact.Company         = contactLineItem.Company;
			plaxoContact.JobTitle        = _listManager.getList(enumObjectTypes.TitleId).GetItemById(contactLineItem.TitleId).ItemValue;
			if (contactLineItem.HasAddress)
			{
				// We will put it all in Work Address because that's simpler.
				plaxoContact.WorkAddress     = contactLineItem.Street1;
				plaxoContact.WorkAddress2    = contactLineItem.Street2;
				plaxoContact.WorkCity        = _listManager.getList(enumObjectTypes.CityId).GetItemById(contactLineItem.CityId).ItemValue;
				plaxoContact.WorkState       = _listManager.getList(enumObjectTypes.StateId).GetItemById(contactLineItem.StateId).ItemValue;
				plaxoContact.WorkCountry     = _listManager.getList(enumObjectTypes.CountryId).GetItemById(contactLineItem.CountryId).ItemValue;
				plaxoContact.WorkZipCode     = contactLineItem.Zip;
			}
			if (contactLineItem.HasEmail)
			{
				plaxoContact.BusinessEmail   = contactLineItem.ContactEmail.Email;
			}
			if (contactLineItem.HasUrl)
			{
				// Business Web Page.
                plaxoContact.BusinessWebPage = contactLineItem.FullUrl;
			}

			// We will put it all in Work because that's simplest.
			plaxoContact.WorkPhone            = contactLineItem.FullPhone1;
			plaxoContact.BusinessMobilePhone  = contactLineItem.FullPhone2;
			plaxoContact.WorkFax              = contactLineItem.FullPhone3;
			plaxoContact.WorkPhone2           = contactLineItem.FullPhone4;
			plaxoContact.WorkPager            = contactLineItem.FullPhone5;
			
			// The local ID is how Plaxo's returned items are matched back to local contacts.
			plaxoContact.ItemID               = contactLineItem.ID.ToString();
			plaxoContact.Notes                = contactLineItem.Other;

			if (HasContactSyncEntry(contactLineItem))
			{
				plaxoContact.SyncAction = PlaxoContactSyncAction.Replace;
			}
			else
			{
				ccContactSync contactSync = new ccContactSync(contactLineItem.ID, "", enumProductToSync.Plaxo);
				contactSync.save();
			}

			return plaxoContact;
		}

		private static bool HasContactSyncEntry(acNRBase lineItem)
		{
			// Lookup is by local ID, restricted to Plaxo rows.
			ArrayList contactSyncList = ccContactFactory.getContactSyncTable(new List<ccID>(1) { lineItem.ID }, enumProductToSyncWith.Plaxo);
			return contactSyncList.Count > 0;
		}

		/// <summary>
		/// A deletion carries only the local ID; no other fields are filled.
		/// </summary>
		private static PlaxoContact CreatePlaxoContactForDeletion(ccContactLineItem contactLineItem)
		{
			PlaxoContact plaxoContact = new PlaxoContact(PlaxoContactSyncAction.Delete);
			plaxoContact.ItemID = contactLineItem.ID.ToString();
			return plaxoContact;
		}

		private static PlaxoContact CreatePlaxoContactForDeletion(ccContactSync contactSync)
		{
			PlaxoContact plaxoContact = new PlaxoContact(PlaxoContactSyncAction.Delete);
			plaxoContact.ItemID = contactSync.NRID.ToString();
			return plaxoContact;
		}
		#endregion

		#region Events
		private void OnSyncComplete(int countUpdated, string message)
		{
			SyncCompleted(this, new PlaxoSyncResultsEventArgs(countUpdated, message));
		}
		private void OnSyncError(string errorMessage)
		{
			SyncError(this, new ProgressEventArgs(errorMessage, 0));
		}
		private void OnPlaxoError()
		{
			PlaxoError(this, EventArgs.Empty);
		}
		private void OnSyncProgress(string message)
		{
			SyncProgress(this, new ProgressEventArgs(message, 0));
		}
		#endregion

		#region Job Functions
		/// <summary>
		/// AsyncOperationManager captures the caller's synchronization context, and BeginInvoke
		/// runs the login on a pool thread. The result comes back through
		/// TestPlaxoLoginAsyncComplete on the captured context.
		/// </summary>
		internal void TestPlaxoLoginAsync()
		{
			// Create the delegate that invokes methods for the 
			// calling thread.
			onLoginTestCompletedDelegate =
				new SendOrPostCallback(DoTestPlaxoLoginAsyncComplete);

			// Create an AsyncOperation.
			AsyncOperation asyncOp =
				AsyncOperationManager.CreateOperation(null);

			// Start the asynchronous operation.
			WorkerEventHandler workerDelegate =
				new WorkerEventHandler(DoTestPlaxoLoginAsync);

			workerDelegate.BeginInvoke(asyncOp, null, null);
		}

		private void DoTestPlaxoLoginAsync(AsyncOperation asyncOp)
		{
			// These credentials replace the ones PerformSync set on the shared manager;
			// PerformSync sets them again from the session on each run.
			_plaxoManager.PlaxoUserLogin = plaxoLogin;
			_plaxoManager.PlaxoPassword = plaxoPassword;
			_plaxoManager.PlaxoClientID = _userSession.PlaxoClientID;

			TestPlaxoLoginEventArgs eventArgs;

			try
			{
				bool loginWorked = _plaxoManager.Login();
				eventArgs = new TestPlaxoLoginEventArgs(loginWorked, false, null);
			}
			catch (WebException webErr)
			{
				// The second argument flags a network failure; any other exception is reported
				// with it set to false.
				eventArgs = new TestPlaxoLoginEventArgs(false, true, webErr);
			}
			catch (Exception err)
			{
				eventArgs = new TestPlaxoLoginEventArgs(false, false, err);
			}

			// Marshals the result back to the captured context and ends the operation.
			asyncOp.PostOperationCompleted(onLoginTestCompletedDelegate, eventArgs);
		}

		private void DoTestPlaxoLoginAsyncComplete(object operationState)
		{
			if (TestPlaxoLoginAsyncComplete != null)
				TestPlaxoLoginAsyncComplete(this, operationState as TestPlaxoLoginEventArgs);
		}

		internal void GetNewPlaxoClientIDAsync()
		{
			// Create the delegate that invokes methods for the 
			// calling thread.
			onNewIDDelegate =
				new SendOrPostCallback(DoGetNewPlaxoClientIDAsyncComplete);

			// Create an AsyncOperation.
			AsyncOperation asyncOp =
				AsyncOperationManager.CreateOperation(null);

			// Start the asynchronous operation.
			WorkerEventHandler workerDelegate =
				new WorkerEventHandler(DoGetNewPlaxoClientIDAsync);

			workerDelegate.BeginInvoke(asyncOp, null, null);
		}

		/// <summary>
		/// Unlike the login test, every exception here is reported with the second argument set to
		/// true.
		/// </summary>
		private void DoGetNewPlaxoClientIDAsync(AsyncOperation asyncOp)
		{
			GetNewPlaxoClientIDEventArgs eventArgs;

			try
			{
				string clientID = _plaxoManager.GetNewPlaxoClientID();
				eventArgs = new GetNewPlaxoClientIDEventArgs(clientID, false, null);
			}
			catch (PlaxoWebException webErr)
			{
				eventArgs = new GetNewPlaxoClientIDEventArgs(null, true, webErr);
			}
			catch (Exception err)
			{
				eventArgs = new GetNewPlaxoClientIDEventArgs(null, true, err);
			}

			asyncOp.PostOperationCompleted(onNewIDDelegate, eventArgs);
		}

		private void DoGetNewPlaxoClientIDAsyncComplete(object operationState)
		{
			if (GetNewPlaxoClientIDAsyncComplete != null)
				GetNewPlaxoClientIDAsyncComplete(this, operationState as GetNewPlaxoClientIDEventArgs);
		}
		#endregion

		#region Asyncronous Test Plaxo Login
		/// <summary>
		/// Signature of the worker methods started with BeginInvoke.
		/// </summary>
		private delegate void WorkerEventHandler(AsyncOperation asyncOp);
		#endregion
	}
}
