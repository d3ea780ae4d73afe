using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetTitles] procedure.
    /// </summary>
    internal class DBPSP_GetTitles : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTitles] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // "@UserId" is read and passed through, but the query below does not use it.
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            output = Execute(@userId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTitles].
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            // Returns every title except TITLEID 0, sorted by title text; the result is the same
            // for every user id passed in.
            IDataReader output = DatabaseCalls.ExecuteReader("SELECT TITLELOOKUP.TITLEID, TITLELOOKUP.TITLE FROM TITLELOOKUP WHERE TITLELOOKUP.TITLEID <> 0 ORDER BY TITLE");
            return output;      // <-- Breakpoint here
        }
    }
}
