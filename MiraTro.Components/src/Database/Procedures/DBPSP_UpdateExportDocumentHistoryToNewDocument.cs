/*
 * Points every EXPORTDOCUMENTHISTORY row whose DOCUMENTID equals the original ID at the new ID
 * instead, and returns the number of affected rows reported by the update.
 */
namespace MiraTro.Components.Database.Procedures
{
    using System;

    class DBPSP_UpdateExportDocumentHistoryToNewDocument : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            // The two GUIDs are read as nullable and forwarded as they are.
            var RAW_ORIGINAL_ID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@originalID"]);
            var RAW_NEW_ID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@newID"]);

            return Execute(RAW_ORIGINAL_ID, RAW_NEW_ID);
        }

        public int Execute(Guid? ORIGINALID,
                      Guid? NEWID)
        {
            int returnValue = 0;

            returnValue += DatabaseCalls.ExecuteNonQuery(@"UPDATE EXPORTDOCUMENTHISTORY SET DOCUMENTID = @NEWID WHERE DOCUMENTID = @ORIGINALID", new Parameter[] { Parameter.New("@NEWID", NEWID), Parameter.New("@ORIGINALID", ORIGINALID) });

            return returnValue;
        }
    }
}
