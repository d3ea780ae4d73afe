/*
 * Looks up rows in QUICKENACCOUNTLOOKUP by numeric id and returns an open IDataReader over their
 * id and account text. The ParameterCollection overload reads "@QuickenAccountId" as a nullable
 * int and forwards it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        QUICKENACCOUNTID, 
    //        QUICKENACCOUNT 
    //    FROM 
    //        QUICKENACCOUNTLOOKUP 
    //    WHERE 
    //        QUICKENACCOUNTID = @QuickenAccountId 
    //    ORDER BY 
    //        QUICKENACCOUNT

    internal class DBPSP_GetQuickenAccount : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? quickenAccountId = DatabaseCalls.GetParameterValue<int?>(parameters["@QuickenAccountId"]);

            return Execute(quickenAccountId);
        }

        public IDataReader Execute(Int32? QUICKENACCOUNTID)
        {
            // The id is bound as "@QUICKENACCOUNTID", not written into the query text. If several
            // rows share it, ORDER BY QUICKENACCOUNT sets their order.
            return DatabaseCalls.ExecuteReader("SELECT QUICKENACCOUNTID, QUICKENACCOUNT FROM QUICKENACCOUNTLOOKUP WHERE QUICKENACCOUNTID = @QUICKENACCOUNTID ORDER BY QUICKENACCOUNT", Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID));
        }
    }
}
