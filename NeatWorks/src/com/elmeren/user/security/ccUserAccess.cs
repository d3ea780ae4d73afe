using System;
using System.Data;
using com.elmeren.documents;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.user.security
{
    /// <summary>
    /// A user who may log in: row USERACCESS (login name, date created), with the first and last
    /// name of the user's main profile. The user owns itself, so UserID is the ID.
    /// </summary>
    internal class ccUserAccess : acNRBase, IUserAccess
    {
        private string sLoginName = "";
        private DateTime dtDateCreated = DateTime.Now;
        private string sFirstName = "";
        private string sLastName = "";

        /// <summary>
        /// Loads the user with this ID; a user not stored yet keeps empty names until saved.
        /// </summary>
        public ccUserAccess(ccID oUserID)
            : base(oUserID, enumObjectTypes.NOTHING)
        {
            UserID = oUserID;
            NeatCommand spGetUserAccess = new NeatCommand("DBPSP_GetUserAccess", DBConnection.GetConnection());
            spGetUserAccess.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = oUserID.ToGuid();
            using (IDataReader oReader = spGetUserAccess.ExecuteReader())
            {
                if (oReader.Read())
                {
                    setFromRow(oReader);
                }
            }
        }

        /// <summary>
        /// A user read with others (DBPSP_GetUsersAccess).
        /// </summary>
        internal ccUserAccess(IDataRecord oRecord)
            : base(new ccID(oRecord.GetValue((int)enumUserAccess_TableColumns.UserId).ToString()), enumObjectTypes.NOTHING)
        {
            UserID = ID;
            setFromRow(oRecord);
        }

        private void setFromRow(IDataRecord oRecord)
        {
            sLoginName = getString(oRecord, enumUserAccess_TableColumns.LoginName);
            if (!oRecord.IsDBNull((int)enumUserAccess_TableColumns.DateCreated))
            {
                dtDateCreated = Convert.ToDateTime(oRecord.GetValue((int)enumUserAccess_TableColumns.DateCreated));
            }
            sFirstName = getString(oRecord, enumUserAccess_TableColumns.FirstName);
            sLastName = getString(oRecord, enumUserAccess_TableColumns.LastName);
        }

        private static string getString(IDataRecord oRecord, enumUserAccess_TableColumns eColumn)
        {
            return oRecord.IsDBNull((int)eColumn) ? "" : oRecord.GetValue((int)eColumn).ToString();
        }

        public string LoginName
        {
            get { return sLoginName; }
            set { sLoginName = value; }
        }

        public DateTime DateCreated
        {
            get { return dtDateCreated; }
            set { dtDateCreated = value; }
        }

        public string FirstName
        {
            get { return sFirstName; }
            set { sFirstName = value; }
        }

        public string LastName
        {
            get { return sLastName; }
            set { sLastName = value; }
        }

        /// <summary>
        /// Writes the USERACCESS row (the names belong to the user's profile).
        /// </summary>
        public override void save()
        {
            NeatCommand cmdUpdate = new NeatCommand("UPDATE USERACCESS SET LOGINNAME = @LoginName WHERE USERID = @UserId", DBConnection.GetConnection());
            cmdUpdate.Parameters.Add("@LoginName", SqlDbType.NVarChar).Value = sLoginName;
            cmdUpdate.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = ID.ToGuid();
            if (cmdUpdate.ExecuteNonQuery() == 0)
            {
                NeatCommand cmdInsert = new NeatCommand("INSERT INTO USERACCESS (USERID, LOGINNAME, DATECREATED) VALUES (@UserId, @LoginName, @DateCreated)", DBConnection.GetConnection());
                cmdInsert.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = ID.ToGuid();
                cmdInsert.Parameters.Add("@LoginName", SqlDbType.NVarChar).Value = sLoginName;
                cmdInsert.Parameters.Add("@DateCreated", SqlDbType.DateTime).Value = dtDateCreated;
                cmdInsert.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A hard delete removes the row; otherwise the user is only marked deleted.
        /// </summary>
        public override object delete(bool bHardDelete)
        {
            if (bHardDelete)
            {
                NeatCommand cmdDelete = new NeatCommand("DELETE FROM USERACCESS WHERE USERID = @UserId", DBConnection.GetConnection());
                cmdDelete.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = ID.ToGuid();
                cmdDelete.ExecuteNonQuery();
            }
            Deleted = true;
            return this;
        }
    }
}
