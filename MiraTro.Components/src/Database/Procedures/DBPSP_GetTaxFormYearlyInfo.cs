/*
 * Reads every TAXFORMYEARLYINFO row, with its form id, tax year and the two link columns, as an
 * open IDataReader. The ParameterCollection overload simply calls the parameterless Execute.
 */
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        TAXFORMID, 
    //        TAXYEAR, 
    //        FORMLINK, 
    //        INSTRUCTIONSLINK 
    //    FROM 
    //        TAXFORMYEARLYINFO
    internal class DBPSP_GetTaxFormYearlyInfo : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            return Execute();
        }

        public IDataReader Execute()
        {
            // There is no ORDER BY, so SQL leaves the row order to the database and callers cannot
            // rely on it.
            return DatabaseCalls.ExecuteReader("SELECT TAXFORMID, TAXYEAR, FORMLINK, INSTRUCTIONSLINK FROM TAXFORMYEARLYINFO");
        }
    }
}
