/*
 * Reads the USERID column of every SYSTEMSESSION row as an open IDataReader. The
 * ParameterCollection overload calls the parameterless Execute and does not read its argument.
 */
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        USERID 
    //    FROM 
    //        SYSTEMSESSION

    internal class DBPSP_GetSystemSession : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            return Execute();
        }

        public IDataReader Execute()
        {
            // There is no WHERE clause, so an empty table yields a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT USERID FROM SYSTEMSESSION");
        }
    }
}
