/*
 * Returns every phone type except the row whose id is 0, sorted by name, as an open IDataReader.
 * The ParameterCollection overload reads "@UserId" and passes it to the typed overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read
    //    SELECT 
    //        PHONETYPELOOKUP.PHONETYPEID, 
    //        PHONETYPELOOKUP.PHONETYPE 
    //    FROM 
    //        PHONETYPELOOKUP 
    //    WHERE 
    //        PHONETYPELOOKUP.PHONETYPEID <> 0
    //    ORDER BY 
    //        PHONETYPE

    internal class DBPSP_GetPhoneTypes : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(userId);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // The WHERE clause drops id 0 and ORDER BY sorts by PHONETYPE ascending. An empty
            // lookup table gives a reader with no rows.
            return DatabaseCalls.ExecuteReader("SELECT PHONETYPELOOKUP.PHONETYPEID, PHONETYPELOOKUP.PHONETYPE FROM PHONETYPELOOKUP WHERE PHONETYPELOOKUP.PHONETYPEID <> 0 ORDER BY PHONETYPE");
        }
    }
}
