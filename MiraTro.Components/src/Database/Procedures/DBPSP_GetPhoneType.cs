/*
 * Looks up phone-type rows by numeric id and returns an open IDataReader over their id and name.
 * The ParameterCollection overload reads "@PhoneTypeId" as a nullable int and forwards it to the
 * typed overload.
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
    //        PHONETYPELOOKUP.PHONETYPEID = @PhoneTypeId 
    //    ORDER BY 
    //        PHONETYPE

    internal class DBPSP_GetPhoneType : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            int? phoneTypeId = DatabaseCalls.GetParameterValue<int?>(parameters["@PhoneTypeId"]);

            return Execute(phoneTypeId);
        }

        public IDataReader Execute(Int32? PHONETYPEID)
        {
            // The id is bound as a parameter, not concatenated into the SQL text. If several rows
            // share the id, ORDER BY PHONETYPE sets their order.
            return DatabaseCalls.ExecuteReader(
                "SELECT PHONETYPEID, PHONETYPE FROM PHONETYPELOOKUP WHERE PHONETYPEID = @PHONETYPEID ORDER BY PHONETYPE", 
                Parameter.New("@PHONETYPEID", PHONETYPEID));
        }
    }
}
