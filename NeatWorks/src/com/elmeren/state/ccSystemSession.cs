using System;
using System.Collections;
using System.Data;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.state
{
    /// <summary>
    /// What holds for the whole program rather than one user: the user who works with it (row
    /// SYSTEMSESSION, read at start, so the next start logs the same user in), and values kept
    /// only while the program runs (Session).
    /// </summary>
    internal class ccSystemSession
    {
        private ccID oUserID = ccID.Empty;
        private readonly Hashtable htSession = new Hashtable();

        public ccSystemSession()
        {
            load();
        }

        /// <summary>
        /// The user of the last session; ccID.Empty before the first user was created.
        /// </summary>
        public ccID UserID
        {
            get { return oUserID; }
            set { oUserID = value; }
        }

        /// <summary>
        /// Values kept while the program runs, by any key.
        /// </summary>
        public Hashtable Session
        {
            get { return htSession; }
        }

        private void load()
        {
            NeatCommand spGetSystemSession = new NeatCommand("DBPSP_GetSystemSession", DBConnection.GetConnection());
            using (IDataReader oReader = spGetSystemSession.ExecuteReader())
            {
                if (oReader.Read() && !oReader.IsDBNull((int)enumSystemSession_TableColumns.UserId))
                {
                    oUserID = new ccID(oReader.GetValue((int)enumSystemSession_TableColumns.UserId).ToString());
                }
            }
        }

        /// <summary>
        /// Stores the user; the table keeps one row, whose backup columns stay as they are.
        /// </summary>
        public void save()
        {
            NeatCommand cmdUpdate = new NeatCommand("UPDATE SYSTEMSESSION SET USERID = @UserId", DBConnection.GetConnection());
            cmdUpdate.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = oUserID.ToGuid();
            if (cmdUpdate.ExecuteNonQuery() == 0)
            {
                NeatCommand cmdInsert = new NeatCommand("INSERT INTO SYSTEMSESSION (USERID, DBBACKUPDONE) VALUES (@UserId, 0)", DBConnection.GetConnection());
                cmdInsert.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = oUserID.ToGuid();
                cmdInsert.ExecuteNonQuery();
            }
        }
    }
}
