using System;

namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Plaxo Exception thrown when a user authentication could not be completed.
	/// </summary>
	public class PlaxoAuthenticationException : Exception
	{
		/// <summary>
		/// Default consturctor.
		/// </summary>
		public PlaxoAuthenticationException() : base()
		{
		}
    
		/// <summary>
		/// Allows for an exception to be created with a message.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public PlaxoAuthenticationException(String message) : base(message)
		{
		}
	}
}
