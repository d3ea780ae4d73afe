/*
 * Keeps an in-memory registry of user profiles that are loaded from a data store. Profiles are
 * indexed by profile ID, by each user's main profile and by the current user's own profiles, and a
 * default profile is tracked for the current user. The constructor and ReloadUsers both clear the
 * indexes, fetch the data store and pass each loaded profile through AddProfile, which fills every
 * index for a new profile. Save writes all profiles inside one database transaction. ImportProfile
 * merges archived profiles by keeping whichever copy was modified later.
 */
using System.Collections;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.user
{
    class ccUserManager : IUserManager
    {
        #region Data Members
        /// <summary>
        /// Replaced with a freshly fetched store on every reload.
        /// </summary>
        private inDataStore _dataStore;

        // UserProfileIDList - a list of all profiles that belong to the current logged in user
        private readonly System.Collections.Generic.List<ccID> _currentUserProfileIDList = new System.Collections.Generic.List<ccID>();
        // These dictionaries are Updated and maintained from the List above.  Only needed because they're quicker
        private readonly System.Collections.Generic.Dictionary<ccID, ccUserProfile> _currentUserProfiles = new System.Collections.Generic.Dictionary<ccID, ccUserProfile>();

        /// <summary>
        /// Keyed by owning user ID, so each user has at most one main profile; a later main profile
        /// for the same user replaces the earlier one.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ccID, ccUserProfile> _mainUserProfiles = new System.Collections.Generic.Dictionary<ccID, ccUserProfile>();
        /// <summary>
        /// Set to the current user's main profile when that profile is not deleted; it is null
        /// after Clear or when no such profile has been seen.
        /// </summary>
        private ccUserProfile _defaultUserProfile;
        /// <summary>
        /// Master index keyed by profile ID; every profile handled here is held in it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ccID, ccUserProfile> _allUserProfiles = new System.Collections.Generic.Dictionary<ccID, ccUserProfile>();
        #endregion

        #region Constructor
        public ccUserManager()
        {
            Clear();
            this._dataStore = acDataStoreFactory.getDataStore(enumObjectTypes.UserManager);
            Load();
        }
        #endregion

        public void ReloadUsers()
        {
            // Clearing must come before Load, because AddProfile uses Dictionary.Add and would
            // throw on a profile ID that is already indexed.
            Clear();
            this._dataStore = acDataStoreFactory.getDataStore(enumObjectTypes.UserManager);
            Load();
        }

        #region Protected Methods

        protected void Load()
        {
            // Each entry returned is treated as a profile ID and wrapped in a new ccUserProfile
            // built from that ID.
            var userProfiles = this._dataStore.load(null, enumObjectTypes.SYSTEM);

            for (var i = 0; i < userProfiles.Count; i++)
            {
                var oUserProfileID = userProfiles[i] as ccID;
                var oUserProfile = new ccUserProfile(oUserProfileID);
                AddProfile(oUserProfile);
            }
        }
        #endregion

        #region Public Methods

        public void Save()
        {
            try
            {
                MiraTro.Components.Database.DBConnection.StartTransaction(new MiraTro.Components.Database.TransactionRollbackDelegate(com.elmeren.gui.forms.MDIParent.HandleRollbackWithClearGrids));

                // Besides saving, the loop recomputes the default profile; if no profile matches,
                // the previous default is kept.
                var oProfileEnum = (IDictionaryEnumerator) this._allUserProfiles.GetEnumerator();
                while (oProfileEnum.MoveNext())
                {
                    var oProfile = oProfileEnum.Value as ccUserProfile;
                    if (oProfile != null)
                    {
                        oProfile.save();
                        if (oProfile.UserID.Equals(ccObjectManager.getCurrentUserID()) && oProfile.MainProfile && !oProfile.Deleted)
                        {
                            this._defaultUserProfile = oProfile;
                        }
                    }
                }

                MiraTro.Components.Database.DBConnection.CommitCurrentTransaction();
            }
            catch (System.Exception)
            {
                // A failure in any profile's save rolls back the whole transaction, so no partial
                // set of saves is committed; the bare throw keeps the original stack trace.
                MiraTro.Components.Database.DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        public ccUserProfile CreateNewMainProfile(ccID userID)
        {
            // Because the profile is flagged as main, AddProfile replaces the user's existing main
            // profile and, for the current user, the default profile.
            var oUserProfile = new ccUserProfile(null, userID) {MainProfile = true};
            AddProfile(oUserProfile);
            return oUserProfile;
        }

        public ccUserProfile GetUserProfile(ccID userProfileID)
        {
            // Unknown IDs throw KeyNotFoundException here, unlike GetMainUserProfile, which
            // returns null.
            return this._allUserProfiles[userProfileID];
        }

        public ccUserProfile GetDefaultUserProfile()
        {
            return this._defaultUserProfile;
        }

        public ccUserProfile GetMainUserProfile(ccID userID)
        {
            if (this._mainUserProfiles.ContainsKey(userID))
            {
                return this._mainUserProfiles[userID];
            }
            return null;
        }

        public void AddProfile(ccUserProfile userProfile)
        {
            // Add throws on a duplicate ID before any other index is touched, so a rejected
            // profile leaves the indexes unchanged.
            this._allUserProfiles.Add(userProfile.ID, userProfile);
            if (userProfile.MainProfile)
            {
                // Remove followed by Add replaces any earlier main profile for this user without
                // throwing.
                this._mainUserProfiles.Remove(userProfile.UserID);
                this._mainUserProfiles.Add(userProfile.UserID, userProfile);
                if (userProfile.UserID.Equals(ccObjectManager.getCurrentUserID()) && !userProfile.Deleted)
                {
                    this._defaultUserProfile = userProfile;
                }
            }
            // The Contains check keeps the ID list and its dictionary free of duplicates.
            if (userProfile.UserID.Equals(ccObjectManager.getCurrentUserID()) && !this._currentUserProfileIDList.Contains(userProfile.ID))
            {
                this._currentUserProfiles.Add(userProfile.ID, userProfile);
                this._currentUserProfileIDList.Add(userProfile.ID);
            }
        }

        // importing profiles from archive
        public void ImportProfile(ccUserProfile userProfile)
        {
            if (this._allUserProfiles.ContainsKey(userProfile.ID))
            {
                var oExistingProfile = this._allUserProfiles[userProfile.ID];
                // Only a strictly newer archived copy wins: an existing copy modified at 10:00 is
                // replaced by an archived one from 11:00, while an equal or older archived copy is
                // ignored entirely.
                if (oExistingProfile.DateModified < userProfile.DateModified)
                {
                    // Carrying over the existing main flag means an import never changes which
                    // profile is the user's main one.
                    userProfile.MainProfile = oExistingProfile.MainProfile;
                    userProfile.save();
                    this._allUserProfiles.Remove(oExistingProfile.ID);
                    this._allUserProfiles.Add(userProfile.ID, userProfile);
                    if (userProfile.MainProfile)
                    {
                        this._mainUserProfiles[userProfile.UserID] = userProfile;
                    }
                    // ReferenceEquals checks for the very object being replaced, so the default
                    // follows the replacement.
                    if (ReferenceEquals(this._defaultUserProfile, oExistingProfile))
                    {
                        this._defaultUserProfile = userProfile;
                    }
                    if (userProfile.UserID.Equals(ccObjectManager.getCurrentUserID()) && !this._currentUserProfileIDList.Contains(userProfile.ID))
                    {
                        this._currentUserProfiles.Remove(userProfile.ID);
                        this._currentUserProfileIDList.Remove(userProfile.ID);
                        this._currentUserProfiles.Add(userProfile.ID, userProfile);
                        this._currentUserProfileIDList.Add(userProfile.ID);
                    }
                }
            }
            else
            {
                // An unseen profile becomes main only when its user has no main profile yet, for
                // example the first profile imported for that user.
                userProfile.MainProfile = GetMainUserProfile(userProfile.UserID) == null;
                userProfile.save();
                AddProfile(userProfile);
            }
        }

        /// <summary>
        /// Only the in-memory indexes are reset; _dataStore is kept.
        /// </summary>
        public void Clear()
        {
            this._allUserProfiles.Clear();
            this._mainUserProfiles.Clear();
            this._currentUserProfiles.Clear();
            this._currentUserProfileIDList.Clear();
            this._defaultUserProfile = null;
        }
        #endregion
    }
}
