namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Specifies the type of synchronization to be performed.
	/// </summary>
	/// <example>
	/// PlaxoSyncType pType = pManager.PingServer();
	/// </example>
	public enum PlaxoSyncType
	{
		/// <summary>
		/// Used to specify that no sync is to be performed and no information should be passed.
		/// </summary>
		/// <remarks>
		/// If this is returned from a PingServer, your local state is in sync, and no further action should need to be taken.  Keep in mind that
		/// if you have just logged into Plaxo for the first time (i.e. you are constructing the CLIENTID on the server),
		/// any answer you get back is invalid because you are not necessarily fully symced with Plaxo.
		/// </remarks>
		None  = 0,
    
		/// <summary>
		/// Used to specify a "Fast" data transfer - i.e. do not send all contacts, only send the changed contacts.
		/// </summary>
		/// <remarks>
		/// If you specify this type of sync, you should only send contacts that have changed.
		/// </remarks>
		Fast = 1,
    
		/// <summary>
		/// Used to specify a "Slow" data transfer - i.e. send all contacts to the other side.
		/// </summary>
		/// <remarks>
		/// If a Slow Sync is specified, you should send all contacts and let your ContactManger instance specify the SyncAction.
		/// Usually on a slow sync, the action is to specify that we are to add new contacts on the other side.
		/// </remarks>
		Slow
	}
}
