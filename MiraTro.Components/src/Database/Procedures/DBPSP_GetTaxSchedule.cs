/*
 * Looks up rows in TAXSCHEDULELOOKUP_SYSTEM by numeric id and returns an open IDataReader over
 * each row's id and NRTAXPREPCATEGORYNAME. The ParameterCollection overload reads "@TaxScheduleId"
 * as a nullable int and forwards it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        TAXSCHEDULEID, 
    //        NRTAXPREPCATEGORYNAME 
    //    FROM 
    //        TAXSCHEDULELOOKUP_SYSTEM 
    //    WHERE 
    //        TAXSCHEDULEID = @TaxScheduleId 
    //    ORDER BY 
    //        NRTAXPREPCATEGORYNAME

    internal class DBPSP_GetTaxSchedule : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? taxScheduleId = DatabaseCalls.GetParameterValue<int?>(parameters["@TaxScheduleId"]);

            return Execute(taxScheduleId);
        }

        public IDataReader Execute(Int32? TAXSCHEDULEID)
        {
            // The id is bound as "@TAXSCHEDULEID" rather than concatenated into the SQL. If
            // several rows share it, ORDER BY NRTAXPREPCATEGORYNAME sets their order. A
            // non-matching id gives a reader with no rows.
            return DatabaseCalls.ExecuteReader(
                "SELECT TAXSCHEDULEID, NRTAXPREPCATEGORYNAME FROM TAXSCHEDULELOOKUP_SYSTEM WHERE TAXSCHEDULEID = @TAXSCHEDULEID ORDER BY NRTAXPREPCATEGORYNAME", 
                Parameter.New("@TAXSCHEDULEID", TAXSCHEDULEID));
        }
    }
}
