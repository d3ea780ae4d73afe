using System.Collections.Generic;
using System.Data;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.user.security
{
    /// <summary>
    /// The users who may log in (not the system user), in login-name order, read once and kept
    /// until clear.
    /// </summary>
    internal class ccSecurityManager : ISecurityManager
    {
        private List<IUserAccess> _lstUserAccess;

        public void save()
        {
            foreach (IUserAccess oUserAccess in GetUserAccessList())
            {
                oUserAccess.save();
            }
        }

        /// <summary>
        /// The user with this ID, or null.
        /// </summary>
        public IUserAccess getUserAccess(ccID oUserID)
        {
            foreach (IUserAccess oUserAccess in GetUserAccessList())
            {
                if (oUserAccess.ID.Equals(oUserID))
                {
                    return oUserAccess;
                }
            }
            return null;
        }

        /// <summary>
        /// The next call reads the users again.
        /// </summary>
        public void clear()
        {
            _lstUserAccess = null;
        }

        public List<IUserAccess> GetUserAccessList()
        {
            if (_lstUserAccess == null)
            {
                List<IUserAccess> lstUserAccess = new List<IUserAccess>();
                NeatCommand spGetUsersAccess = new NeatCommand("DBPSP_GetUsersAccess", DBConnection.GetConnection());
                using (IDataReader oReader = spGetUsersAccess.ExecuteReader())
                {
                    while (oReader.Read())
                    {
                        lstUserAccess.Add(new ccUserAccess(oReader));
                    }
                }
                _lstUserAccess = lstUserAccess;
            }
            return _lstUserAccess;
        }

        /// <summary>
        /// The first user by login name, or null when there is none.
        /// </summary>
        public IUserAccess GetFirstUserAccess()
        {
            List<IUserAccess> lstUserAccess = GetUserAccessList();
            return lstUserAccess.Count > 0 ? lstUserAccess[0] : null;
        }
    }
}
