using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetTitle] procedure.
    /// </summary>
    internal class DBPSP_GetTitle : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTitle] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // Only "@TitleId" is read from the collection; any other entries are ignored.
            IDataReader output;
            int? @titleId = DatabaseCalls.GetParameterValue<int?>(parameters["@TitleId"]);
            output = Execute(@titleId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTitle].
        /// </summary>
        public IDataReader Execute(int? @TITLEID) {
            // Filters on one TITLEID, so at most the rows for that id come back. The ORDER BY only
            // matters if the lookup holds several rows with the same id.
            const string query = "SELECT TITLEID, TITLE FROM TITLELOOKUP WHERE TITLEID = @TITLEID ORDER BY TITLE";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@TITLEID", @TITLEID));
            return output;      // <-- Breakpoint here
        }
    }
}
