using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUsersAccess] procedure.
    /// </summary>
    internal class DBPSP_GetUsersAccess : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUsersAccess] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // The collection is ignored; the query has no inputs.
            IDataReader output;
            output = Execute();
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUsersAccess].
        /// </summary>
        public IDataReader Execute() {
            // Lists users with a main profile, excluding the user id
            // '{00000000-0000-0000-0000-000000000001}', sorted by login name. Users without a
            // MAINPROFILE = 1 row are left out.
            const string query = "SELECT USERACCESS.USERID, USERACCESS.LOGINNAME, USERACCESS.DATECREATED, USERPROFILE.FIRSTNAME, USERPROFILE.LASTNAME FROM USERACCESS, USERPROFILE WHERE USERACCESS.USERID <> \'{00000000-0000-0000-0000-000000000001}\' AND USERACCESS.USERID = USERPROFILE.USERID AND USERPROFILE.MAINPROFILE = 1 ORDER BY LOGINNAME";
            IDataReader output = DatabaseCalls.ExecuteReader(query, null);
            return output;      // <-- Breakpoint here
        }
    }
}
