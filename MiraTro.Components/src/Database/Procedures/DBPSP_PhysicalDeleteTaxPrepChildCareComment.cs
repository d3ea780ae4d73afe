/*
 * Hard-deletes one tax-prep child care comment by its id with a single DELETE and no deleted-flag
 * check.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteTaxPrepChildCareComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? taxPrepChildCareCommentID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@TaxPrepChildCareCommentID"]);
            return Execute(taxPrepChildCareCommentID);
        }

        public int Execute(Guid? TAXPREPCHILDCARECOMMENTID) {
            int retval = 0;
            // The collection key @TaxPrepChildCareCommentID is bound to @TAXPREPCHILDCARECOMMENTID
            // here, and the call's result is returned as it is.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [TAXPREPCHILDCARECOMMENT] WHERE ( [TAXPREPCHILDCARECOMMENTID] = @TAXPREPCHILDCARECOMMENTID)"
                , new Parameter[] { Parameter.New("@TAXPREPCHILDCARECOMMENTID", TAXPREPCHILDCARECOMMENTID) });
            return retval;
        }
    }
}
