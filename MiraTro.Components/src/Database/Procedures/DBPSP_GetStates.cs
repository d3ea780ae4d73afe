/*
 * Returns every state in STATELOOKUP_SYSTEM except id 0, sorted by name, as an open IDataReader.
 * The ParameterCollection overload reads "@UserId" and passes it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        STATELOOKUP_SYSTEM.STATEID, 
    //        STATELOOKUP_SYSTEM.STATE 
    //    FROM 
    //        STATELOOKUP_SYSTEM 
    //    WHERE 
    //        STATELOOKUP_SYSTEM.STATEID <> 0 
    //    ORDER BY 
    //        STATE

    internal class DBPSP_GetStates : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause excludes id 0 and ORDER BY sorts by STATE ascending. An empty table
            // yields a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT STATELOOKUP_SYSTEM.STATEID, STATELOOKUP_SYSTEM.STATE FROM STATELOOKUP_SYSTEM WHERE STATELOOKUP_SYSTEM.STATEID <> 0 ORDER BY STATE");
        }
    }
}
