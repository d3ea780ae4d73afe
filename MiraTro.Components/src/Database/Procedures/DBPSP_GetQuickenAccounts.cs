/*
 * Returns every row of QUICKENACCOUNTLOOKUP except id 0, sorted by the QUICKENACCOUNT column, as
 * an open IDataReader. The ParameterCollection overload reads "@UserId" and passes it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        QUICKENACCOUNTLOOKUP.QUICKENACCOUNTID, 
    //        QUICKENACCOUNTLOOKUP.QUICKENACCOUNT 
    //    FROM 
    //        QUICKENACCOUNTLOOKUP 
    //    WHERE 
    //        QUICKENACCOUNTLOOKUP.QUICKENACCOUNTID <> 0 
    //    ORDER BY 
    //        QUICKENACCOUNT

    internal class DBPSP_GetQuickenAccounts : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause drops id 0 and ORDER BY sorts by QUICKENACCOUNT ascending. An empty
            // lookup table gives a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT QUICKENACCOUNTLOOKUP.QUICKENACCOUNTID, QUICKENACCOUNTLOOKUP.QUICKENACCOUNT FROM QUICKENACCOUNTLOOKUP WHERE QUICKENACCOUNTLOOKUP.QUICKENACCOUNTID <> 0 ORDER BY QUICKENACCOUNT");
        }
    }
}
