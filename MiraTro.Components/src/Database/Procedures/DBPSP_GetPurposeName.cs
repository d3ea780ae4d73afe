/*
 * Looks up purpose-name rows by numeric id and returns an open IDataReader over their id and name.
 * The ParameterCollection overload reads "@PurposeNameId" as a nullable int and forwards it to the
 * typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PURPOSENAMEID, 
    //        PURPOSENAME 
    //    FROM 
    //        PURPOSENAMELOOKUP 
    //    WHERE 
    //        PURPOSENAMEID = @PurposeNameId 
    //    ORDER BY 
    //        PURPOSENAME

    internal class DBPSP_GetPurposeName : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? purposeNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@PurposeNameId"]);

            return Execute(purposeNameId);
        }

        public IDataReader Execute(Int32? PURPOSENAMEID)
        {
            // The id is bound as "@PURPOSENAMEID" instead of being concatenated into the SQL. If
            // several rows match, ORDER BY PURPOSENAME decides their order.
            return DatabaseCalls.ExecuteReader("SELECT PURPOSENAMEID, PURPOSENAME FROM PURPOSENAMELOOKUP WHERE PURPOSENAMEID = @PURPOSENAMEID ORDER BY PURPOSENAME", Parameter.New("@PURPOSENAMEID", PURPOSENAMEID));
        }
    }
}
