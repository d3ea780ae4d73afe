/*
 * Fetches the TAXPREPSTOCKSBONDSSELLCOMMENT rows for one line item as an open IDataReader. The
 * ParameterCollection overload reads the Guid from the "@LineItemID" key, spelled with a capital
 * ID unlike the phone and taxi readers, and forwards it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        TAXPREPSTOCKSBONDSSELLCOMMENTID, 
    //        LINEITEMID, 
    //        COST, 
    //        OTHERCOMMENT 
    //    FROM 
    //        TAXPREPSTOCKSBONDSSELLCOMMENT 
    //    WHERE 
    //        LINEITEMID = @LineItemID

    internal class DBPSP_GetTaxPrepStocksBondsSellCommentByLineItemID : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemID"]);

            return Execute(lineItemId);
        }

        public IDataReader Execute(Guid? LINEITEMID)
        {
            // The query returns the comment id, line item id, COST and OTHERCOMMENT, with
            // LINEITEMID bound as a parameter. With no ORDER BY, several matching rows come back
            // in whatever order the database chooses.
            return DatabaseCalls.ExecuteReader(
                "SELECT TAXPREPSTOCKSBONDSSELLCOMMENTID, LINEITEMID, COST, OTHERCOMMENT FROM TAXPREPSTOCKSBONDSSELLCOMMENT WHERE LINEITEMID = @LINEITEMID", 
                Parameter.New("@LINEITEMID", LINEITEMID));
        }
    }
}
