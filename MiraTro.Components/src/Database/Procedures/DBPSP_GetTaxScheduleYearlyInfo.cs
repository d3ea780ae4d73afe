using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetTaxScheduleYearlyInfo] procedure.
    /// </summary>
    internal class DBPSP_GetTaxScheduleYearlyInfo : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTaxScheduleYearlyInfo] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // The parameter collection is ignored because the query takes no values; this overload
            // only adapts the IStoredProcedureReplacementReader signature.
            IDataReader output;
            output = Execute();
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetTaxScheduleYearlyInfo].
        /// </summary>
        public IDataReader Execute() {
            // Reads every yearly tax schedule row with no filter and no ORDER BY, so callers must
            // not rely on row order.
            const string query = "SELECT TAXSCHEDULEID, TAXYEAR, QUICKTIP, LINE FROM TAXSCHEDULEYEARLYINFO";
            IDataReader output = DatabaseCalls.ExecuteReader(query, null);
            return output;      // <-- Breakpoint here
        }
    }
}
