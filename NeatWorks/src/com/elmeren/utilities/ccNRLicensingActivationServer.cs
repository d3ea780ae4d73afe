/*
 * Wraps the activation server's web service proxy, so the license manager can check a product key
 * with a single method and dispose of the proxy along with this object.
 */
using System;
using System.Globalization;
using NRActivationServer;

namespace com.elmeren.utilities
{
	internal class ccNRLicensingActivationServer : inActivationServer, IDisposable
	{
		private MiraTroActivationServer _server = null;

		public ccNRLicensingActivationServer(string url)
		{
			_server = new MiraTroActivationServer();

			_server.Url = url;
			// The proxy timeout is in milliseconds, so a slow server fails the call with an
			// exception after 3.5 seconds.
			_server.Timeout = 3500;
			_server.LicenseCultureSoapHeaderValue = new LicenseCultureSoapHeader();
			// The header carries the current UI culture name, and setting MustUnderstand to false
			// lets the server ignore the header.
			_server.LicenseCultureSoapHeaderValue.CultureName = CultureInfo.CurrentUICulture.Name;
			_server.LicenseCultureSoapHeaderValue.MustUnderstand = false;
		}

		public bool LicenseIsValid(string ProductKey, string ProfileHash, string Username, string email, string product, string productVersion)
		{
			return _server.CheckProductKey(ProductKey, ProfileHash, Username, email, product, productVersion);
		}

		#region IDisposable Members
		public void Dispose()
		{
			//Tell the system that cleanup of this object does not need to occur at finalization
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// Object destructor
		/// </summary>
		~ccNRLicensingActivationServer()
		{
			//Call our internal method to cleanup resources
			Dispose(false);
		}

		/// <summary>
		/// Our cleanup routine
		/// </summary>
		/// <param name="disposing">True if cleanup is to occur during disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_server.Dispose();
			}
		}
	}
}
