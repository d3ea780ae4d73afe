/*
 * Looks up suffix rows by numeric id and returns an open IDataReader over their id and text. The
 * ParameterCollection overload reads "@SuffixId" as a nullable int and forwards it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        SUFFIXID, 
    //        SUFFIX 
    //    FROM 
    //        SUFFIXLOOKUP 
    //    WHERE 
    //        SUFFIXID = @SuffixId 
    //    ORDER BY 
    //        SUFFIX

    internal class DBPSP_GetSuffix : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? suffixId = DatabaseCalls.GetParameterValue<int?>(parameters["@SuffixId"]);

            return Execute(suffixId);
        }

        public IDataReader Execute(Int32? SUFFIXID)
        {
            // The id is bound as "@SUFFIXID". If several rows match, ORDER BY SUFFIX decides their
            // order.
            return DatabaseCalls.ExecuteReader(
                "SELECT SUFFIXID, SUFFIX FROM SUFFIXLOOKUP WHERE SUFFIXID = @SUFFIXID ORDER BY SUFFIX", 
                Parameter.New("@SUFFIXID", SUFFIXID));
        }
    }
}
