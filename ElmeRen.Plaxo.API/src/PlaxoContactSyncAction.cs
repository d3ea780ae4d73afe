namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Specifies the sync action that should be used while attempting to sync this contact.
	/// See the code sample for usage.
	/// </summary>
	/// <remarks>
	/// For a slow sync, the only valid action is "Add".  This would be the case for an initial sync
	/// with all contacts inserted into Plaxo.  For a "Fast Sync", the action should be the action
	/// taking place within your system.
	/// </remarks>
	/// <example>
	/// PlaxoContact pC = new PlaxoContact();
	/// pC.SyncAction = PlaxoContactSyncAction.Add;
	/// </example>
	public enum PlaxoContactSyncAction
	{
		/// <summary>
		/// Specifies that we should add this item to the other side.
		/// </summary>
		/// <remarks>
		/// In a slow sync, this should be the only action type.
		/// </remarks>
		Add		= 0,

		/// <summary>
		/// Specifies that we should replace the information on the other side with the data presented here.  If
		/// we cannot locate this contact on the other side, PlaxoManager should respond as if "Add" was
		/// specified instead.
		/// </summary>
		/// <remarks>
		/// This should only be used in a "Fast Sync" and may not be used in Slow Sync
		/// </remarks>
		Replace = 1,
    
		/// <summary>
		/// Specifies that we should delete this contact from the other side.
		/// </summary>
		/// <remarks>
		/// Not valid for a Slow Sync.
		/// </remarks>
		Delete	= 2
	}
}
