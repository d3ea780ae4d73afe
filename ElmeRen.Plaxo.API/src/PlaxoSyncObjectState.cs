namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// The state of the PlaxoSync object - this is used to maintain state
	/// on the object so that the syncs and mappings are always performed
	/// in order.
	/// </summary>
	internal enum PlaxoSyncObjectState
	{
		/// <summary>
		/// The object has been initialized but no syncs or maps have been performed.
		/// </summary>
		Start = 0,
    
		/// <summary>
		/// The last sync attempt failed with an irritable error.
		/// </summary>
		SyncError,

		/// <summary>
		/// The last sync attempt returned additions and the map request is pending
		/// </summary>
		MapWait,

		/// <summary>
		/// The last Map request failed
		/// </summary>
		MapError,

		/// <summary>
		/// All operations are complete on the server.
		/// </summary>
		MapComplete
	}
}
