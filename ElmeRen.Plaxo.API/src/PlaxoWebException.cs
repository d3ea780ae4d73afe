/*
 * Defines a WebException subtype with no members of its own; each constructor hands its arguments
 * unchanged to the matching WebException constructor.
 */
using System;
using System.Net;
using System.Security.Permissions;

namespace ElmeRen.Plaxo.API
{
	public class PlaxoWebException : WebException
	{
		public PlaxoWebException() : base()
		{
		}

		public PlaxoWebException(string message) : base(message)
		{
		}

		public PlaxoWebException(String message, Exception innerException) : base(message, innerException)
		{
		}

		public PlaxoWebException(String message, WebExceptionStatus status) : base(message, status)
		{
		}

		/// <summary>
		/// The status and response passed here can be read back through WebException's Status and
		/// Response properties.
		/// </summary>
		public PlaxoWebException(String message, Exception innerException, WebExceptionStatus status, WebResponse response) : base(message, innerException, status, response)
		{
		}
	}
}
