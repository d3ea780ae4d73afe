/*
 * Reads every TAXSCHEDULEINFO row, with its schedule, form, TXF category and TXF record-format
 * ids, as an open IDataReader. The ParameterCollection overload simply calls the parameterless
 * Execute.
 */
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        TAXSCHEDULEID, 
    //        TAXFORMID, 
    //        TXFCATEGORYID, 
    //        TXFRECORDFORMATID 
    //    FROM 
    //        TAXSCHEDULEINFO

    internal class DBPSP_GetTaxScheduleInfo : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            return Execute();
        }

        public IDataReader Execute()
        {
            // There is no WHERE or ORDER BY, so all rows come back in whatever order the database
            // yields.
            return DatabaseCalls.ExecuteReader("SELECT TAXSCHEDULEID, TAXFORMID, TXFCATEGORYID, TXFRECORDFORMATID FROM TAXSCHEDULEINFO");
        }
    }
}
