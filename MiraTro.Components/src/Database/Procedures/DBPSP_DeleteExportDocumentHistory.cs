/*
 * Deletes export document history rows by HistoryId, either from a named parameter collection or
 * from a Guid passed directly.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// This stored procedure deletes an export document history item
    /// </summary>
    class DBPSP_DeleteExportDocumentHistory : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            // The collection overload reads @HistoryId and delegates to the Guid overload, so both
            // entry points run the same statement.
            Guid? HistoryId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@HistoryId"]);
            return Execute(HistoryId);
        }
        public int Execute(Guid? HISTORYID)
        {
            // The returned value is the row count reported by ExecuteNonQuery.
            int result = 0;
            result += DatabaseCalls.ExecuteNonQuery("DELETE EXPORTDOCUMENTHISTORY WHERE HISTORYID = @HISTORYID",
                Parameter.New("@HISTORYID", HISTORYID));
            return result;
        }
    }
}
