/*
 * Fetches the TAXPREPCHILDCARECOMMENT rows for one line item as an open IDataReader. The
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
    //        TAXPREPCHILDCARECOMMENTID, 
    //        LINEITEMID, 
    //        CAREPROVIDERID, 
    //        OTHERCOMMENT 
    //    FROM 
    //        TAXPREPCHILDCARECOMMENT 
    //    WHERE 
    //        LINEITEMID = @LineItemID

    internal class DBPSP_GetTaxPrepChildCareCommentByLineItemID : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemID"]);

            return Execute(lineItemId);
        }

        public IDataReader Execute(Guid? LINEITEMID)
        {
            // The query returns the comment id, line item id, care provider id and OTHERCOMMENT,
            // with LINEITEMID bound as a parameter. No ORDER BY is given, so the order of several
            // matching rows is left to the database.
            return DatabaseCalls.ExecuteReader(
                "SELECT TAXPREPCHILDCARECOMMENTID, LINEITEMID, CAREPROVIDERID, OTHERCOMMENT FROM TAXPREPCHILDCARECOMMENT WHERE LINEITEMID = @LINEITEMID", 
                Parameter.New("@LINEITEMID", LINEITEMID));
        }
    }
}
