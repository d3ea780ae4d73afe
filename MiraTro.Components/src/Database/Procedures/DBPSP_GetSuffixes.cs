/*
 * Returns every suffix except the row whose id is 0, sorted by suffix text, as an open
 * IDataReader. The ParameterCollection overload reads "@UserId" and passes it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        SUFFIXLOOKUP.SUFFIXID, 
    //        SUFFIXLOOKUP.SUFFIX 
    //    FROM 
    //        SUFFIXLOOKUP 
    //    WHERE 
    //        SUFFIXLOOKUP.SUFFIXID <> 0 
    //    ORDER BY 
    //        SUFFIX

    internal class DBPSP_GetSuffixes : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause drops id 0 and ORDER BY sorts by SUFFIX ascending. An empty lookup
            // table gives a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT SUFFIXLOOKUP.SUFFIXID, SUFFIXLOOKUP.SUFFIX FROM SUFFIXLOOKUP WHERE SUFFIXLOOKUP.SUFFIXID <> 0 ORDER BY SUFFIX");
        }
    }
}
