/*
 * Hard-deletes one tax-prep stocks and bonds sale comment by its id. The collection overload
 * unpacks @TaxPrepStocksBondsSellCommentID, and the typed overload runs a single DELETE.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteTaxPrepStocksBondsSellComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? taxPrepStocksBondsSellCommentID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxPrepStocksBondsSellCommentID"]);
            return Execute(taxPrepStocksBondsSellCommentID);
        }

        public int Execute(Guid? TAXPREPSTOCKSBONDSSELLCOMMENTID) {
            int retval = 0;
            // No other table is touched, so the result of this one call is the whole return value.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [TAXPREPSTOCKSBONDSSELLCOMMENT] WHERE ( [TAXPREPSTOCKSBONDSSELLCOMMENTID] = @TAXPREPSTOCKSBONDSSELLCOMMENTID)"
                , new Parameter[] { Parameter.New("@TAXPREPSTOCKSBONDSSELLCOMMENTID", TAXPREPSTOCKSBONDSSELLCOMMENTID) });
            return retval;
        }
    }
}
