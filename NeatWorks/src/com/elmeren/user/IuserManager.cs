using com.elmeren.utilities;

namespace com.elmeren.user
{
    /// <summary>
    /// A probably temporary object that manages the user profiles created for the user
    /// until their controls are moved to presenters.
    /// </summary>
    internal interface IUserManager
    {
        void ReloadUsers();
        void Save();
        /// <summary>
        /// Builds the main profile for a user; the user's other profiles are added through
        /// AddProfile or ImportProfile.
        /// </summary>
        ccUserProfile CreateNewMainProfile(ccID userID);
        ccUserProfile GetUserProfile(ccID userProfileID);
        ccUserProfile GetDefaultUserProfile();
        ccUserProfile GetMainUserProfile(ccID userID);
        void AddProfile(ccUserProfile userProfile);
        void ImportProfile(ccUserProfile userProfile);
        void Clear();
    }
}
