/*
 * Returns every purpose name except the row whose id is 0, sorted by name, as an open IDataReader.
 * The ParameterCollection overload reads "@UserId" and passes it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PURPOSENAMELOOKUP.PURPOSENAMEID, 
    //        PURPOSENAMELOOKUP.PURPOSENAME 
    //    FROM 
    //        PURPOSENAMELOOKUP 
    //    WHERE 
    //        PURPOSENAMELOOKUP.PURPOSENAMEID <> 0 
    //    ORDER BY 
    //        PURPOSENAME

    internal class DBPSP_GetPurposeNames : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause excludes id 0 and ORDER BY sorts by PURPOSENAME ascending. An empty
            // table yields a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT PURPOSENAMELOOKUP.PURPOSENAMEID, PURPOSENAMELOOKUP.PURPOSENAME FROM PURPOSENAMELOOKUP WHERE PURPOSENAMELOOKUP.PURPOSENAMEID <> 0 ORDER BY PURPOSENAME");
        }
    }
}
