using System;
using com.elmeren.utilities;
using com.elmeren.database.utilities;

namespace com.elmeren.gui.forms.Presenters
{
    /// <summary>
    /// Encapsulates the methods needed to setup user access items the first time
    /// a new user logs into MiraTro.
    /// </summary>
    internal interface IFirstTimeLoginUtil
    {        
        /// <summary>
        /// Use this method to initialize the user access objects when a new 
        /// user is configured from the startup form.
        /// </summary>
        /// <param name="loginName">what the user enters a its userName for logging into the application.</param>
        /// <param name="userAccessId">the identifier for the user access - person.</param>
        /// <param name="firstName">user's first name</param>
        /// <param name="lastName">user's last name</param>
        /// <param name="country">The record for User's country lookup data.</param>
        void InitializeUserAccessAndUserSettings(String loginName, ccID userAccessId, String firstName, String lastName, TaxCategoryCountry country);
    }
}
