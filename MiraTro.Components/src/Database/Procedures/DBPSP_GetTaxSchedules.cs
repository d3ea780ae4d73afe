using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT DISTINCT 
    //	    TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId, 
    //	    'DBPUDF_BuildTaxSchedPrefix(<NwSqlParam>'
    //	    + STR(TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId) 
    //	    + '<NwSqlParam>'
    //	    + TaxForm.TaxFormName 
    //	    + '<NwSqlParam>'
    //	    + TAXSCHEDULELOOKUP_SYSTEM.NRTaxPrepCategoryName 
    //	    + ')' AS CATEGORYNAME
    //    FROM         
    //	    TaxScheduleInfo INNER JOIN
    //	    TAXSCHEDULELOOKUP_SYSTEM ON TaxScheduleInfo.TaxScheduleId = TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId INNER JOIN
    //	    TaxForm ON TaxScheduleInfo.TaxFormId = TaxForm.TaxFormId
    //    WHERE     
    //	    (TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId <> 0)
    //    ORDER BY CATEGORYNAME

    internal class DBPSP_GetTaxSchedules : IStoredProcedureReplacementReader
    {
        /// <summary>
        /// The parameters are ignored, and the query text in the field below runs as it stands.
        /// </summary>
        public IDataReader Execute( ParameterCollection parameters)
        {
            return DatabaseCalls.ExecuteReader(query);
        }
        /// <summary>
        /// CATEGORYNAME is built as literal text of the form DBPUDF_BuildTaxSchedPrefix(...), with
        /// the '&lt;NwSqlParam&gt;' marker between the id, the form name and the category name. STR
        /// right-pads the id into a fixed width. DISTINCT removes the duplicate rows that the join
        /// produces, and schedule 0 is excluded.
        /// </summary>
        string query = "SELECT DISTINCT TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId, 'DBPUDF_BuildTaxSchedPrefix(<NwSqlParam>' + STR(TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId) + '<NwSqlParam>' + TaxForm.TaxFormName + '<NwSqlParam>' + TAXSCHEDULELOOKUP_SYSTEM.NRTaxPrepCategoryName + ')' AS CATEGORYNAME FROM         TaxScheduleInfo INNER JOIN TAXSCHEDULELOOKUP_SYSTEM ON TaxScheduleInfo.TaxScheduleId = TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId INNER JOIN TaxForm ON TaxScheduleInfo.TaxFormId = TaxForm.TaxFormId WHERE     (TAXSCHEDULELOOKUP_SYSTEM.TaxScheduleId <> 0) ORDER BY CATEGORYNAME";
    }
}
