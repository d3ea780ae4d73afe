/*
 * Decides whether the product may run by checking the locally stored license through _xheo and
 * then asking the activation server. It also prompts the user for a serial number when needed.
 * GetLicenseState is the check without a prompt. GetLicenseInformationFromUser shows the
 * activation dialog, saves a valid entry and reports the outcome through _activationResults. Both
 * rely on LicenseIsValidOnServer, which logs a server rejection and removes the local serial. All
 * collaborators come in through the constructor, and the parameterless one supplies the default
 * implementations.
 */
using System;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using MiraTro.Components.Logging;

namespace com.elmeren.utilities
{
	public class ccNRLicenseManager : IDisposable, ILicenseManager
	{
		private readonly inActivationDialog _activationDialog = null;
		private readonly inActivationResults _activationResults = null;
		private readonly inErrorLogger _errorLogger = null;
		private readonly inActivationServer _server = null;
		private readonly inXheoLicenseHelper _xheo = null;

		public ccNRLicenseManager() : this(new ccXheoLicenseHelper(), new ccNRLicensingActivationServer("https://licensing.example/Activation/ActivationServer.asmx"), new ccActivationDialog(),
		                                   new ccActivationResults(), new ccErrorLoggerInstance())
		{
		}

		/// <summary>
		/// Each dependency is stored as given, with no null check, and later calls use it directly.
		/// </summary>
		public ccNRLicenseManager(inXheoLicenseHelper xheo, inActivationServer server, inActivationDialog activationDialog, inActivationResults activationResults, inErrorLogger errorLogger)
		{
			_xheo = xheo;
			_server = server;
			_activationDialog = activationDialog;
			_activationResults = activationResults;
			_errorLogger = errorLogger;
		}

		public string UserFullName
		{
			get { return _xheo.UserFullName; }
		}

		public string SerialNumber
		{
			get { return _xheo.SerialNumber; }
		}

		public string UserEmail
		{
			get { return _xheo.UserEmail; }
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
		~ccNRLicenseManager()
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
			// Only the dialog, results and server objects are released; _xheo and _errorLogger are
			// not disposed here. The finalizer passes false, so no managed member is touched on
			// that path.
			if (disposing)
			{
				_activationDialog.Dispose();
				_activationResults.Dispose();
				_server.Dispose();
			}
		}

		///<summary>
		///Gets the current state of the current product's license
		///</summary>
		public LicenseState GetLicenseState()
		{
			// Make sure the license is valid locally before checking server
			if (!_xheo.LicenseIsValid())
			{
				return LicenseState.NotEntered;
			}

			// No valid local license gives NotEntered and a server rejection gives Revoked.
			// Anything else, including a server error, gives Valid.
			return LicenseIsValidOnServer() ? LicenseState.Valid : LicenseState.Revoked;
		}

		/// <summary>
		/// Prompt the user for their serial number, and then validate it.
		/// Also saves an entered license number if it is valid.
		/// </summary>
		public LicenseState GetLicenseInformationFromUser()
		{

			// The splash screen is passed as the dialog's owner window.
			DialogResult result = _activationDialog.ShowDialog(ccSplashScreen._splashScreen);
			if (result == DialogResult.OK)
			{
				// An invalid serial is reported as Revoked without being saved or sent to the
				// server.
				if (_xheo.SerialNumberIsValid(_activationDialog.SerialNumber))
				{
					// The server check reads the serial, user and email from _xheo rather than
					// from the dialog, so it runs after this save.
					_xheo.SaveEnteredData(_activationDialog.User, _activationDialog.Email, _activationDialog.SerialNumber);
					if (LicenseIsValidOnServer())
					{
						ShowActivationSuccessfulDialog();
						return LicenseState.Valid;
					}
					else
					{
						ShowActivationFailedDialog();
						return LicenseState.Revoked;
					}
				}
				else
				{
                    ShowActivationFailedDialog();
					return LicenseState.Revoked;
				}
			}
			else
			{
				// Cancelling reports NotEntered, the same result as having no local license.
				ShowActivationEntryCanceledDialog();
				return LicenseState.NotEntered;
			}
		}

		/// <summary>
		/// Check license on server using webservice call.
		/// </summary>
		/// <returns></returns>
		private bool LicenseIsValidOnServer()
		{
			try
			{
				// Only a false reply counts as a revocation; a thrown exception takes the catch
				// path below.
				bool okToProceed = _server.LicenseIsValid(_xheo.SerialNumber, _xheo.MachineProfileHash, _xheo.UserFullName, _xheo.UserEmail, _xheo.ProductName, _xheo.ProductVersion);
				if (!okToProceed)
				{
					_errorLogger.logError("ccNRLicenseManager",
					                      "LicenseIsValidOnServer",
					                      new Exception("License revoked at server"),
					                      "License revoked at server - " + _xheo.SerialNumber,
					                      true);

					// Remove license key from user's system to eliminate unnecessary network hits in the
					// future
					_xheo.RemoveEnteredSerialNumber();
				}
				return okToProceed;
			}
			catch (Exception ex)
			{
				// Any exception from the call or from reading _xheo is logged here before the
				// method returns.
				_errorLogger.logError("ccNRLicenseManager", "LicenseIsValidOnServer", ex, "Error validating license on server", true);
				//If there is a web server error, then there should be no restrictions
			    return true;
			}
		}

		private void ShowActivationSuccessfulDialog()
		{
			_activationResults.Show(ActivationResultsType.Successful);
		}

		public void ShowActivationFailedDialog()
		{
			_activationResults.Show(ActivationResultsType.RevokedAtServer);
		}

		private void ShowActivationEntryCanceledDialog()
		{
			_activationResults.Show(ActivationResultsType.EntryCanceled);
		}
	}
}
