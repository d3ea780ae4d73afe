using System;
using System.Text;
using System.Windows.Forms;
using PeltaBex.Core;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Runs the contact sync the user set up in ConfigureContactSync (kept in the user session),
	/// from the contacts screen's Sync button: Outlook or Plaxo, with the progress dialog while it
	/// runs and the results or the error in a message afterwards.
	/// </summary>
	internal static class ccContactSyncManager
	{
		#region Members
		private static string sResultMessage;
		private static string sResultCaption;
		private static MessageBoxIcon eResultIcon;
		private static bool bContactsChanged;
		private static System.Collections.Generic.List<ccID> lstDeletedContactIDs;
		#endregion

		/// <summary>
		/// A sync is set up once the Outlook or the Plaxo settings have been saved; Plaxo also
		/// needs its login and password.
		/// </summary>
		internal static bool IsSyncConfigured()
		{
			ccUserSession userSession = ccObjectManager.getUserSession();
			switch (userSession.ContactSyncType)
			{
				case ContactSyncType.Outlook:
					return true;
				case ContactSyncType.Plaxo:
					return !String.IsNullOrEmpty(userSession.PlaxoClientUserID) && !String.IsNullOrEmpty(userSession.PlaxoClientPassword);
				default:
					return false;
			}
		}

		internal static void LaunchAppropriateSyncMechanism(ContactSyncType eContactSyncType)
		{
			sResultMessage = null;
			bContactsChanged = false;
			lstDeletedContactIDs = null;
			switch (eContactSyncType)
			{
				case ContactSyncType.Outlook:
					RunOutlookSync();
					break;
				case ContactSyncType.Plaxo:
					RunPlaxoSync();
					break;
				default:
					return;
			}

			RefreshContactScreen();
			if (sResultMessage != null)
			{
				MessageBox.Show(ccObjectManager.getMDI(), sResultMessage, sResultCaption, MessageBoxButtons.OK, eResultIcon);
			}
		}

		#region Outlook
		private static void RunOutlookSync()
		{
			OutlookSyncManager outlookSyncManager = new OutlookSyncManager(ccObjectManager.getUserSession(), ccObjectManager.getListManager());
			outlookSyncManager.SyncCompleted += outlookSyncManager_SyncCompleted;
			outlookSyncManager.SyncError += outlookSyncManager_SyncError;

			ccInProgressDialog.RunInProgressDialog("Syncing with MS Outlook");
			try
			{
				outlookSyncManager.PerformSync();
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
			}
		}

		private static void outlookSyncManager_SyncCompleted(object sender, SyncResultsEventArgs e)
		{
			StringBuilder completeMessage = new StringBuilder();
			if (e.SyncDirection != enumSyncDirection.MiraTroToOutlook)
			{
				completeMessage.Append(ccTokenManager.DeTokenize("From MS Outlook to {ProdName}:\n"));
				completeMessage.Append(ccTokenManager.DeTokenize("Number added to {ProdName}: ") + e.NeatContactsAdded + "\n");
				completeMessage.Append(ccTokenManager.DeTokenize("Number updated in {ProdName}: ") + e.NeatContactsModified + "\n\n");
			}
			if (e.SyncDirection != enumSyncDirection.OutlookToMiraTro)
			{
				completeMessage.Append(ccTokenManager.DeTokenize("From {ProdName} to MS Outlook:\n"));
				completeMessage.Append("Number added to MS Outlook: " + e.OutlookContactsAdded + "\n");
				completeMessage.Append("Number updated in MS Outlook: " + e.OutlookContactsModified + "\n");
			}
			SetResult(completeMessage.ToString(), "Outlook Sync Complete", MessageBoxIcon.Information);
			bContactsChanged = (e.NeatContactsAdded + e.NeatContactsModified > 0);
		}

		private static void outlookSyncManager_SyncError(object sender, OutlookErrorEventArgs e)
		{
			SetResult(e.ErrorMessage, "Outlook Sync Error", MessageBoxIcon.Error);
		}
		#endregion

		#region Plaxo
		private static void RunPlaxoSync()
		{
			PlaxoSyncManager plaxoSyncManager = new PlaxoSyncManager(ccObjectManager.getUserSession(), ccObjectManager.getSystemSession(), ccObjectManager.getListManager());
			plaxoSyncManager.SyncProgress += plaxoSyncManager_SyncProgress;
			plaxoSyncManager.SyncCompleted += plaxoSyncManager_SyncCompleted;
			plaxoSyncManager.SyncError += plaxoSyncManager_SyncError;
			plaxoSyncManager.PlaxoError += plaxoSyncManager_PlaxoError;

			ccInProgressDialog.RunInProgressDialog("Syncing with Plaxo");
			try
			{
				plaxoSyncManager.PerformSync();
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
			}
		}

		private static void plaxoSyncManager_SyncProgress(object sender, ProgressEventArgs e)
		{
			ccInProgressDialog.SetProgressText(e.Message);
		}

		private static void plaxoSyncManager_SyncCompleted(object sender, PlaxoSyncResultsEventArgs e)
		{
			SetResult(e.Message, "Plaxo Sync Complete", MessageBoxIcon.Information);
			bContactsChanged = (e.CountUpdated > 0);
			lstDeletedContactIDs = ((PlaxoSyncManager)sender).DeletedContactIDList;
		}

		/// <summary>
		/// The sync has already closed the progress dialog, so the message is shown at once.
		/// </summary>
		private static void plaxoSyncManager_SyncError(object sender, ProgressEventArgs e)
		{
			MessageBox.Show(ccObjectManager.getMDI(), e.Message, "Plaxo Sync Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static void plaxoSyncManager_PlaxoError(object sender, EventArgs e)
		{
			SetResult("There was an error communicating with Plaxo.  Please check your internet connection and try your sync again.", "Plaxo Sync Error", MessageBoxIcon.Error);
		}
		#endregion

		#region Private Utilities
		private static void SetResult(string message, string caption, MessageBoxIcon icon)
		{
			sResultMessage = message;
			sResultCaption = caption;
			eResultIcon = icon;
		}

		/// <summary>
		/// Once the sync is over, an open contacts screen drops the contacts it deleted and shows
		/// all contacts again when some came in or changed.
		/// </summary>
		private static void RefreshContactScreen()
		{
			if (!ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ContactManagerScreen))
			{
				return;
			}

			IManagerScreen contactScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen);
			if (lstDeletedContactIDs != null && lstDeletedContactIDs.Count > 0)
			{
				contactScreen.CleanUpAfterDelete(lstDeletedContactIDs);
			}
			if (bContactsChanged)
			{
				contactScreen.ShowAllItems();
			}
		}
		#endregion
	}
}
