/*
 * Hard-deletes one taxi comment row by its id, bypassing any deleted flag and touching no related
 * rows.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteTaxiComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? taxiCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxiCommentId"]);
            return Execute(taxiCommentId);
        }

        public int Execute(Guid? TAXICOMMENTID) {
            int retval = 0;
            // One parameterized statement; the method returns its result after adding it to a zero
            // accumulator.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [TAXICOMMENT] WHERE ( [TAXICOMMENTID] = @TAXICOMMENTID)"
                , new Parameter[] { Parameter.New("@TAXICOMMENTID", TAXICOMMENTID) });
            return retval;
        }
    }
}
