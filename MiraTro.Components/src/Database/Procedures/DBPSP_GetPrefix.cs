/*
 * Looks up prefix rows by numeric id and returns an open IDataReader over their id and text. The
 * ParameterCollection overload reads "@PrefixId" as a nullable int and forwards it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        PREFIXID, 
    //        PREFIX 
    //    FROM 
    //        PREFIXLOOKUP 
    //    WHERE 
    //        PREFIXID = @PrefixId 
    //    ORDER BY 
    //        PREFIX

    internal class DBPSP_GetPrefix : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? prefixId = DatabaseCalls.GetParameterValue<int?>(parameters["@PrefixId"]);

            return Execute(prefixId);
        }

        public IDataReader Execute(Int32? PREFIXID)
        {
            // The id is sent as a bound parameter. If several rows match, ORDER BY PREFIX decides
            // their order.
            return DatabaseCalls.ExecuteReader(
                "SELECT PREFIXID, PREFIX FROM PREFIXLOOKUP WHERE PREFIXID = @PREFIXID ORDER BY PREFIX", 
                Parameter.New("@PREFIXID", PREFIXID));
        }
    }
}
