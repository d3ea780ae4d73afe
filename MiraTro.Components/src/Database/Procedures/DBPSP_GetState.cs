/*
 * Looks up state rows by numeric id in STATELOOKUP_SYSTEM and returns an open IDataReader over
 * their id and name. The ParameterCollection overload reads "@StateId" as a nullable int and
 * forwards it.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        STATEID, 
    //        STATE 
    //    FROM 
    //        STATELOOKUP_SYSTEM 
    //    WHERE 
    //        STATEID = @StateId

    internal class DBPSP_GetState : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? stateId = DatabaseCalls.GetParameterValue<int?>(parameters["@StateId"]);

            return Execute(stateId);
        }

        public IDataReader Execute(Int32? STATEID)
        {
            // The id is bound as a parameter. With no ORDER BY, several matching rows come back in
            // whatever order the database chooses.
            return DatabaseCalls.ExecuteReader(
                "SELECT STATEID, STATE FROM STATELOOKUP_SYSTEM WHERE STATEID = @STATEID", 
                Parameter.New("@STATEID", STATEID));
        }
    }
}
