/*
 * Looks up project-name rows by numeric id and returns an open IDataReader over their id and name.
 * The ParameterCollection overload reads "@ProjectNameId" as a nullable int and forwards it to the
 * typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PROJECTNAMEID, 
    //        PROJECTNAME 
    //    FROM 
    //        PROJECTNAMELOOKUP 
    //    WHERE 
    //        PROJECTNAMEID = @ProjectNameId 
    //    ORDER BY 
    //        PROJECTNAME

    internal class DBPSP_GetProjectName : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? projectNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@ProjectNameId"]);

            return Execute(projectNameId);
        }

        public IDataReader Execute(Int32? PROJECTNAMEID)
        {
            // The id is bound as "@PROJECTNAMEID" rather than written into the SQL. If more than
            // one row matches, ORDER BY PROJECTNAME sets their order.
            return DatabaseCalls.ExecuteReader(
                "SELECT PROJECTNAMEID, PROJECTNAME FROM PROJECTNAMELOOKUP WHERE PROJECTNAMEID = @PROJECTNAMEID ORDER BY PROJECTNAME", 
                Parameter.New("@PROJECTNAMEID", PROJECTNAMEID));
        }
    }
}
