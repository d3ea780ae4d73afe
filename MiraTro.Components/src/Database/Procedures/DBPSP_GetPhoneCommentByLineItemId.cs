/*
 * Reads the phone-comment rows for one line item and returns them as an open IDataReader. The
 * ParameterCollection overload takes the Guid from "@LineItemId" and passes it to the typed
 * overload, which runs the query.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        * 
    //    FROM 
    //        PHONECOMMENT  
    //    WHERE 
    //        LINEITEMID = @LineItemId

    internal class DBPSP_GetPhoneCommentByLineItemId : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);

            return Execute(lineItemId);
        }

        public IDataReader Execute(Guid? LINEITEMID)
        {
            // The query names its five columns instead of using *, so this string, not the table
            // layout, sets the reader's column count and order.
            return DatabaseCalls.ExecuteReader(
                "SELECT PHONECOMMENTID, LINEITEMID, STARTDATE, ENDDATE, OTHER FROM PHONECOMMENT WHERE LINEITEMID = @LINEITEMID", 
                Parameter.New("@LINEITEMID", LINEITEMID));
        }
    }
}
