/*
 * Starts the registration program. Unless a "noprocesscheck" argument is given, it checks a named
 * single-launch mutex; if another instance holds it, it either warns that the program is running
 * under another user or switches to that instance, then exits. Otherwise it checks the license
 * state, prompting for license details when none were entered. Only with a valid license does it
 * show the registration form, prefilled with the licensed user's name and e-mail. Failures in Main
 * are only logged, while licensing failures are also shown in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using com.elmeren.utilities;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;

namespace NRRegister
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                bool checkForAlreadyRunningProcess = true;

                string strArg;
                // Each argument is trimmed and compared case-insensitively, so it can appear at
                // any position, and repeating it has no further effect.
                foreach (var t in args)
                {
                    strArg = t.Trim();
                    if (strArg.ToLower() == "noprocesscheck")
                    {
                        checkForAlreadyRunningProcess = false;
                    }
                }

                // strArg is reused here to hold the mutex name.
                strArg = MiraTro.Components.Properties.Resources.NEATWORKS_SINGLE_LAUNCH_MUTEX_NAME;

                bool wasRunningAsAnotherUser = false;

                // With the check turned off, the && short-circuits, so the mutex is neither tested
                // nor created.
                if (checkForAlreadyRunningProcess &&
                    ApplicationProcessWindowUtility.IsAppRunningAndCreateMutexIfNot(strArg,
                        Application.ProductName,
                        ref wasRunningAsAnotherUser))
                {
                    if (wasRunningAsAnotherUser)
                    {
                        MessageBox.Show(Properties.Resources.CantLaunchWhileRunningAsAnotherUserText,
                            Properties.Resources.CantLaunchWhileRunningAsAnotherUserCaption);
                    }
                    else
                    {
                        ApplicationProcessWindowUtility.SwitchToCurrentInstance(Process.GetCurrentProcess(),
                            Application.ProductName + ".exe");
                    }
                    return;
                }

                // The form runs inside this using block, so the license manager stays alive until
                // the form closes.
                using (var licenseManager = new ccNRLicenseManager())
                {
                    // check licensing
                    if (LicenseIsValid(licenseManager))
                    {
                        using (var form = new ccNRRegister())
                        {
                            // A null name or e-mail becomes an empty string, so the form fields
                            // never receive null.
                            form.User = licenseManager.UserFullName ?? "";
                            form.Email = licenseManager.UserEmail ?? "";
                            // The message loop starts only when DisplayRegistrationForm returns
                            // true; otherwise the form is disposed and Main ends.
                            if (form.DisplayRegistrationForm(licenseManager))
                                Application.Run(form);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError("Program", "Main", ex, ex.Message);
            }
        }

        private static bool LicenseIsValid(ccNRLicenseManager licenseManager)
        {
            try
            {
                switch (licenseManager.GetLicenseState())
                {
                    case LicenseState.Valid:
                        // ok to proceed
                        return true;

                    case LicenseState.NotEntered:
                        // Any state the prompt returns other than Valid yields false.
                        return licenseManager.GetLicenseInformationFromUser() == LicenseState.Valid;

                    case LicenseState.Revoked:
                        licenseManager.ShowActivationFailedDialog();
                        return false;

                    default:
                        // The throw lands in the catch below, so an unknown state is shown to the
                        // user and returns false instead of escaping.
                        throw new InvalidOperationException("Unknown license state");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "An error occurred while verifying product licensing: " + ex.Message +
                    "\n\nContact support for assistance.", "Licensing Verification Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ccErrorLogger.logError("Program", "LicenseIsValid", ex, "", false, true);
                return false;
            }
        }
    }
}
