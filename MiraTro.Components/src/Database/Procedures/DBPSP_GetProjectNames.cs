/*
 * Returns every project name except the row whose id is 0, sorted by name, as an open IDataReader.
 * The ParameterCollection overload reads "@UserId" and passes it on to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PROJECTNAMELOOKUP.PROJECTNAMEID, 
    //        PROJECTNAMELOOKUP.PROJECTNAME 
    //    FROM 
    //        PROJECTNAMELOOKUP 
    //    WHERE 
    //        PROJECTNAMELOOKUP.PROJECTNAMEID <> 0 
    //    ORDER BY 
    //        PROJECTNAME

    internal class DBPSP_GetProjectNames : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause drops id 0 and ORDER BY sorts by PROJECTNAME ascending. An empty
            // lookup table gives a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT PROJECTNAMELOOKUP.PROJECTNAMEID, PROJECTNAMELOOKUP.PROJECTNAME FROM PROJECTNAMELOOKUP WHERE PROJECTNAMELOOKUP.PROJECTNAMEID <> 0 ORDER BY PROJECTNAME");
        }
    }
}
