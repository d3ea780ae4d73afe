/*
 * Hard-deletes one expense report comment by its id with a single parameterized DELETE, without
 * consulting any deleted flag.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteExpenseReportComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            // The collection key is @ExpenseReportCommentId; the typed overload binds the value to
            // @EXPENSEREPORTCOMMENTID in the SQL.
            Guid? expReportCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExpenseReportCommentId"]);
            return Execute(expReportCommentId);
        }

        public int Execute(Guid? EXPENSEREPORTCOMMENTID) {
            int retval = 0;
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [EXPENSEREPORTCOMMENT] WHERE ( [EXPENSEREPORTCOMMENTID] = @EXPENSEREPORTCOMMENTID)"
                , new Parameter[] { Parameter.New("@EXPENSEREPORTCOMMENTID", EXPENSEREPORTCOMMENTID) });
            return retval;
        }
    }
}
