/*
 * Returns every prefix except the row whose id is 0, sorted by prefix text, as an open
 * IDataReader. The ParameterCollection overload reads "@UserId" and hands it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PREFIXLOOKUP.PREFIXID, 
    //        PREFIXLOOKUP.PREFIX 
    //    FROM 
    //        PREFIXLOOKUP 
    //    WHERE 
    //        PREFIXLOOKUP.PREFIXID <> 0 
    //    ORDER BY 
    //        PREFIX

    internal class DBPSP_GetPrefixes : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause excludes id 0 and ORDER BY sorts by PREFIX ascending. An empty
            // table yields a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT PREFIXLOOKUP.PREFIXID, PREFIXLOOKUP.PREFIX FROM PREFIXLOOKUP WHERE PREFIXLOOKUP.PREFIXID <> 0 ORDER BY PREFIX");
        }
    }
}
