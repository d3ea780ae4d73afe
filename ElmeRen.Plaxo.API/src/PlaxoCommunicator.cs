/*
 * Sends one request packet per call to a Plaxo REST endpoint as an HTTP form POST and returns the
 * reply text. The endpoint is fixed at construction from the production mode, unless the
 * PlaxoServiceAddress app setting overrides it. Each call records the outgoing packet and the raw
 * reply, which LastPlaxoRequest and LastPlaxoResponse expose.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;

namespace ElmeRen.Plaxo.API
{
	internal class PlaxoCommunicator
	{
		private const string _sADDRESS_DEVELOPMENT = "http://testapi.plaxo.com/rest";
		private const string _sADDRESS_PRODUCTION = "https://www.plaxo.com/rest";
        private readonly WebClient _wc;
        private readonly PlaxoProductionMode _enumPlaxoProductionMode;

        /// <summary>
        /// Raw reply before the newline conversion; null until the first call.
        /// </summary>
        private string _sLastPlaxoResponse = null;
		internal string LastPlaxoResponse
		{
			get
			{
				return this._sLastPlaxoResponse;
			}
		}
		/// <summary>
		/// Holds the packet without the "package=" prefix that GetPlaxoResponse adds.
		/// </summary>
		private string _sLastPlaxoRequest = null;
		internal string LastPlaxoRequest
		{
			get
			{
				return this._sLastPlaxoRequest;
			}
		}
		internal PlaxoCommunicator(PlaxoProductionMode mode)
		{
			this._wc = new WebClient();
			this._enumPlaxoProductionMode = mode;
			if(this._enumPlaxoProductionMode == PlaxoProductionMode.Development)
				this._wc.BaseAddress = _sADDRESS_DEVELOPMENT;
			else
				this._wc.BaseAddress = _sADDRESS_PRODUCTION;
			// The setting PlaxoServiceAddress points either mode at another service, e.g. a local replacement.
			if(!string.IsNullOrEmpty(ConfigurationManager.AppSettings["PlaxoServiceAddress"]))
				this._wc.BaseAddress = ConfigurationManager.AppSettings["PlaxoServiceAddress"];
		}
		internal string GetPlaxoResponse(string sPacketToSend)
		{
			this._sLastPlaxoRequest = sPacketToSend;
			// Clearing first means only the Content-Type set here goes with this request.
			this._wc.Headers.Clear();
			this._wc.Headers.Add("Content-Type","application/x-www-form-urlencoded");
			//Pump it into a byte array
			sPacketToSend = "package=" + sPacketToSend;
			// Encoding.ASCII writes '?' for any character above 0x7F.
			byte[] bPacketToSend = Encoding.ASCII.GetBytes(sPacketToSend);
			//Send it up	
			byte[] bReturnPackage = this._wc.UploadData(this._wc.BaseAddress,"POST",bPacketToSend);
			string sReturnPackage = Encoding.ASCII.GetString(bReturnPackage);
			this._sLastPlaxoResponse = sReturnPackage;

			//Plaxo apparently sends "\n" just to be a pain.
			return sReturnPackage.Replace("\n","\r\n");
		}
	}
}
