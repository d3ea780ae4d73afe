namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// The authentication method that should be used to authenticate the user with Plaxo.
	/// </summary>
	public enum PlaxoAuthMethod
	{
		/// <summary>
		/// Only uses Plaxo's native authentication with no fallback (i.e., no other login method will be tried if Plaxo fails to login the user).
		/// </summary>
		Plaxo = 0,

		/// <summary>
		/// Use this method when you wish to only authenticate via the AOL api, and want the ability
		/// to throw back an error dialog if the authentication succeeds or fails for any reason.
		/// Do not use this method unless you wish to handle all authentication externally with the
		/// AOL api.
		/// </summary>
		/// <remarks>
		/// A operable browser is required to successfully use this method to authenticate with the
		/// PlaxoManager, but it is not required to be visible if this method is used.
		/// </remarks>
		AOL = 1,

		/// <summary>
		/// Uses the united front to authenticate the user.  United front includes, in order of precedence:
		/// <list>
		/// <item>AOL</item>
		/// <item>Plaxo</item>
		/// <item>Hotmail</item>
		/// <item>Google</item>
		/// <item>City Voice</item>
		/// </list>
		/// </summary>
		/// <remarks>
		/// This method is the default of PlaxoManager.PlaxoAuthorizationMethod.  You should leave the
		/// default auth method alone unless there's a good reason not to.  You should primarily be
		/// using united front for authentication.
		/// <p>If a user has more than one account associated with these services, the services are prioritized as
		/// in the above-mentioned list.  As soon as the first account is authenticated, the authentication
		/// stops, so if a user has more than one account, they will never get a prompt to disambiguate.
		/// </p>
		/// </remarks>
		All = 2
	}
}
