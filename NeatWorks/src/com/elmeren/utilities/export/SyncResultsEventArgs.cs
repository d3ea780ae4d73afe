using System;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Used to pass Sync results back once the Outlook manager is finished with sync
	/// </summary>
	internal class SyncResultsEventArgs : EventArgs
	{
		/// <summary>
		/// Counts are plain public fields set once in the constructor; they describe one finished
		/// sync in the given direction.
		/// </summary>
		public com.elmeren.user.enumSyncDirection SyncDirection;
		public int OutlookContactsAdded;
		public int OutlookContactsModified;
		public int NeatContactsAdded;
		public int NeatContactsModified;
		/// <summary>
		/// Initializes a new instance of the SyncResultsEventArgs class.
		/// </summary>
		/// <param name="outlookContactsAdded">Number of contacts added in Outlook during the sync.</param>
		/// <param name="outlookContactsModified">Number of contacts modified in Outlook during the sync.</param>
		/// <param name="neatContactsAdded">Number of contacts added in Neat during the sync.</param>
		/// <param name="neatContactsModified">Number of contacts modified in Neat during the sync.</param>
		public SyncResultsEventArgs(com.elmeren.user.enumSyncDirection direction, int outlookContactsAdded, int outlookContactsModified, int neatContactsAdded, int neatContactsModified)
		{
			// Parameter order matters to callers: Outlook added, Outlook modified, then Neat
			// added, Neat modified, all positional ints.
			SyncDirection = direction;
			OutlookContactsAdded = outlookContactsAdded;
			OutlookContactsModified = outlookContactsModified;
			NeatContactsAdded = neatContactsAdded;
			NeatContactsModified = neatContactsModified;
		}
	}
}
