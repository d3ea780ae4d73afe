/*
 * A user's login record: ids, login and display names, creation date, a deleted flag and a
 * read-only sample flag. Fields can also be read and written generically, either by grid
 * descriptor or by property name.
 */
using System;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.user.security
{
    /// <summary>
    /// Provides the functional required to access a user
    /// access instance.
    /// </summary>
    internal interface IUserAccess
    {
        ccID ID { get; set; }
        string LoginName { get; set; }
        DateTime DateCreated { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        bool IsSample { get; }
        ccID UserID { get; set; }
        bool Deleted { get; set; }

        #region object methods
        void save();
        /// <summary>
        /// Returns an object rather than void; bHardDelete chooses which kind of delete is done.
        /// </summary>
        object delete(bool bHardDelete);
        #endregion

        #region Getters and Setters for fields
        void setValue(ccGridDescriptor gridDescriptor, object value);
        void setValue(string propertyName, object value);
        object getValue(ccGridDescriptor oGridDescriptor);
        object getValue(string sPropertyName);
        #endregion
    }
}
