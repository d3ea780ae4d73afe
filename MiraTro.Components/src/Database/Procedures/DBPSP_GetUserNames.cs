using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserNames] procedure.
    /// </summary>
    internal class DBPSP_GetUserNames : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserNames] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // The collection is ignored; the query has no inputs.
            IDataReader output;
            output = Execute();
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserNames].
        /// </summary>
        public IDataReader Execute() {
            // Builds "LASTNAME, FIRSTNAME" as one unnamed column. Only users with both an access
            // row and a main profile appear, and rows are sorted by last name only.
            const string query = "SELECT USERPROFILE.USERID, USERPROFILE.LASTNAME + \', \' + USERPROFILE.FIRSTNAME FROM USERACCESS, USERPROFILE WHERE USERACCESS.USERID = USERPROFILE.USERID AND USERPROFILE.MAINPROFILE = 1 ORDER BY USERPROFILE.LASTNAME";
            IDataReader output = DatabaseCalls.ExecuteReader(query, null);
            return output;      // <-- Breakpoint here
        }
    }
}
