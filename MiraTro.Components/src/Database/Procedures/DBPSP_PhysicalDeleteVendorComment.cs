/*
 * Hard-deletes one vendor comment by its id in a single statement, with no cascade and no flag
 * check.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteVendorComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? vendorCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@VendorCommentId"]);
            return Execute(vendorCommentId);
        }

        public int Execute(Guid? VENDORCOMMENTID) {
            int retval = 0;
            // Its result, added to 0, is the value returned to the caller.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [VENDORCOMMENT] WHERE ( [VENDORCOMMENTID] = @VENDORCOMMENTID)"
                , new Parameter[] { Parameter.New("@VENDORCOMMENTID", VENDORCOMMENTID) });
            return retval;
        }
    }
}
