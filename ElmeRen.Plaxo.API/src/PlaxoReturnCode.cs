namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Numerical values representing a parsed out version of the returned status code
	/// from Plaxo.
	/// </summary>
	/// <remarks>
	/// This is encapsulated in the API as a user should not have to parse this information out.  When specifying
	/// a return code from Plaxo, you may always use the PlaxoReturnCode.[rcode] terminology.
	/// </remarks>
	public enum PlaxoReturnCode
	{
		/// <summary>
		/// Used to return "200", "Success OR General Error with extension of 500" from Plaxo.
		/// </summary>
		r200 = 0,
		/// <summary>
		/// Used to return "205", "Changes in Plaxo available from last sync."
		/// </summary>
		r205 = 1,
		/// <summary>
		/// Used to return "211", "Malformed Request Header Element: ProtoVer."  Possibly due to unsupported API version.
		/// </summary>
		r211 = 2,
		/// <summary>
		/// Used to return "400", "Synchronization faults (see Status Messages for details)."
		/// </summary>
		r400 = 3,
		/// <summary>
		/// Used to return "401", "General authentication error (typically means requester must prompt user for authentication and opt to specify UID & password)."
		/// </summary>
		r401 = 4,
		/// <summary>
		/// Used to return "403", "Forbidden (usually means that you need to use a new AOL cookie)."
		/// </summary>
		r403 = 5,
		/// <summary>
		/// Used to return "404", "User not found." 
		/// </summary>
		r404 = 6,
		/// <summary>
		/// Used to return "409", "ClientID is already in use."
		/// </summary>
		r409 = 7,
		/// <summary>
		/// Used to return "410", "Client is not identified." 
		/// </summary>
		r410 = 8,
		/// <summary>
		/// Used to return "412", "precondition failed."
		/// </summary>
		r412 = 9,
		/// <summary>
		/// Used to return "417", "Unable to transmit some or all of the modified contact records." 
		/// </summary>
		r417 = 10,
		/// <summary>
		/// Used to return "418", "Client's current LastAnchor is different than the server's current LastAnchor." 
		/// </summary>
		r418 = 11,
		/// <summary>
		/// Used to return "419", "Client and Server LastAnchors are out of sync." 
		/// </summary>
		r419 = 12,
		/// <summary>
		/// Used to return "420", "Client LastAnchor exceeds Server's Change Table history, client should perform a Slow Sync and send all records as ActionCode = Add" 
		/// </summary>
		r420 = 13,
		/// <summary>
		/// Used to return "500", "Plaxo General error."
		/// </summary>
		r500 = 14,
		/// <summary>
		/// Used to return "503", "Plaxo temporarily unavailable (please retry)."
		/// </summary>
		r503 = 15,
		/// <summary>
		/// Used to return "506", "Unable to create or register user." 
		/// </summary>
		r506 = 16,
		/// <summary>
		/// Used to return "513", "Source-Target validation failed (e.g. attempting to sync with invalid contact information source/target)."
		/// </summary>
		r513 = 17
	}
}
