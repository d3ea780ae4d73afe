using System;
using com.elmeren.database.utilities;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.user.security;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.gui.forms.Presenters
{
    /// <summary>
    /// Creates a new user in one transaction: the user access row, the user's main profile with
    /// the name, the default rules and session values, the tax categories of the chosen country,
    /// and the system session that makes this user the one logged in at the next start.
    /// </summary>
    internal class FirstTimeLoginUtil : IFirstTimeLoginUtil
    {
        public void InitializeUserAccessAndUserSettings(String loginName, ccID userAccessId, String firstName, String lastName, TaxCategoryCountry country)
        {
            try
            {
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                ccUserAccess oUserAccess = new ccUserAccess(userAccessId);
                oUserAccess.LoginName = loginName;
                oUserAccess.FirstName = firstName;
                oUserAccess.LastName = lastName;
                oUserAccess.save();
                ccObjectManager.setUserAccess(oUserAccess);

                ccUserManager oUserManager = ccObjectManager.getUserManager();
                oUserManager.ReloadUsers();
                ccUserProfile oMainProfile = oUserManager.CreateNewMainProfile(userAccessId);
                oMainProfile.FirstName = firstName;
                oMainProfile.LastName = lastName;
                oUserManager.Save();

                ((ccUserRules)ccObjectManager.getUserRules()).save();
                ccObjectManager.getUserSession().save();

                ccObjectManager.TaxUtil.InitializeTaxCategories(userAccessId, country);

                ccSystemSession oSystemSession = ccObjectManager.getSystemSession();
                oSystemSession.UserID = userAccessId;
                oSystemSession.save();

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }
    }
}
