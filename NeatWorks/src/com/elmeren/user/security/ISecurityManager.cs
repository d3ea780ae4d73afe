/*
 * Keeps user access records: looks one up by user id, lists them, returns the first, and saves or
 * clears them.
 */
using System.Collections.Generic;
using com.elmeren.utilities;

namespace com.elmeren.user.security
{
    internal interface ISecurityManager
    {
        void save();
        IUserAccess getUserAccess(ccID oUserID);
        void clear();
        List<IUserAccess> GetUserAccessList();
        IUserAccess GetFirstUserAccess();
    }
}
