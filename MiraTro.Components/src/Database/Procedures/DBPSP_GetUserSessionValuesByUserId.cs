/*
 * Lists the session value ids and values stored for one user through a data reader. The collection
 * overload takes the user id under "@UserId" and delegates to the typed overload, which binds it
 * as @USERID.
 */
using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserSessionValuesByUserId] procedure.
    /// </summary>
    internal class DBPSP_GetUserSessionValuesByUserId : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserSessionValuesByUserId] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            output = Execute(@userId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserSessionValuesByUserId].
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            // No column is selected from SESSIONVALUE; the join only drops USERSESSIONVALUE rows
            // whose SESSIONVALUEID has no match there. Rows come back sorted by SESSIONVALUEID.
            const string query = "SELECT USERSESSIONVALUE.SESSIONVALUEID, USERSESSIONVALUE.SESSIONVALUE FROM SESSIONVALUE, USERSESSIONVALUE WHERE USERSESSIONVALUE.USERID = @USERID AND USERSESSIONVALUE.SESSIONVALUEID = SESSIONVALUE.SESSIONVALUEID ORDER BY USERSESSIONVALUE.SESSIONVALUEID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@USERID", @USERID));
            return output;      // <-- Breakpoint here
        }
    }
}
