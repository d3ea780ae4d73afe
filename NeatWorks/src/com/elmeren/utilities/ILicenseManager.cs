
namespace com.elmeren.utilities
{
    /// <summary>
    /// The license state is the current status of the license object.
    /// </summary>
    public enum LicenseState
    {
        /// <summary>
        /// NotEntered is 0, so a LicenseState left unset reads as not entered; Valid is 1 and
        /// Revoked is 2.
        /// </summary>
        NotEntered = 0,
        Valid,
        Revoked
    }

    /// <summary>
    /// This interface encapsulates the License functionality from
    /// the MainForm, and should greatly simplify that form.
    /// </summary>
    public interface ILicenseManager
    {
        string UserFullName { get; }
        string SerialNumber { get; }
        string UserEmail { get; }
        
        /// <summary>
        /// Gets the current license state
        /// </summary>
        /// <returns>The current LicenseState</returns>
        LicenseState GetLicenseState();

        /// <summary>
        /// Start the Activation License Process.
        /// </summary>
        LicenseState GetLicenseInformationFromUser();


        /// <summary>
        /// Shown when activation fails.
        /// </summary>
        void ShowActivationFailedDialog();
    }
}
