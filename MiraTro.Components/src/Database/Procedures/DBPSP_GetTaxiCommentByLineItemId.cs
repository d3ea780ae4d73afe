/*
 * Reads the TAXICOMMENT rows for one line item, with their from and to locations and OTHER column,
 * as an open IDataReader. The ParameterCollection overload takes the Guid from "@LineItemId" and
 * forwards it.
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
    //        TAXICOMMENT 
    //    WHERE 
    //        LINEITEMID = @LineItemId

    internal class DBPSP_GetTaxiCommentByLineItemId : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);

            return Execute(lineItemId);
        }

        public IDataReader Execute(Guid? LINEITEMID)
        {
            // The query names its columns instead of using *, so this string fixes the reader's
            // column count and order. LINEITEMID is bound as a parameter.
            return DatabaseCalls.ExecuteReader("SELECT TAXICOMMENTID, LINEITEMID, FROMLOCATION, TOLOCATION, OTHER FROM TAXICOMMENT WHERE LINEITEMID = @LINEITEMID", Parameter.New("@LINEITEMID", LINEITEMID));
        }
    }
}
