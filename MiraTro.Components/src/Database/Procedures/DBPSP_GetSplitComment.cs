/*
 * Reads the SPLITCOMMENT rows for one split id and returns them as an open IDataReader. The
 * ParameterCollection overload takes the Guid from "@SplitId" and forwards it to the typed
 * overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        [SPLITID], 
    //        [ORIGINALAMOUNT], 
    //        [DATEOFSPLIT], 
    //        [NUMBEROFSPLITS], 
    //        [OTHER] 
    //    FROM 
    //        SPLITCOMMENT 
    //    WHERE 
    //        SPLITID = @SplitId

    internal class DBPSP_GetSplitComment : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? splitId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@SplitId"]);

            return Execute(splitId);
        }

        public IDataReader Execute(Guid? SPLITID)
        {
            // Square brackets quote the five column names. The split id is bound as "@SPLITID". No
            // ORDER BY is given, so if several rows match, their order is left to the database.
            return DatabaseCalls.ExecuteReader(
                "SELECT [SPLITID], [ORIGINALAMOUNT], [DATEOFSPLIT], [NUMBEROFSPLITS], [OTHER] FROM SPLITCOMMENT WHERE SPLITID = @SPLITID", 
                Parameter.New("@SPLITID", SPLITID));
        }
    }
}
