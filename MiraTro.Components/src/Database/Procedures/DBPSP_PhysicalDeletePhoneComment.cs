/*
 * Hard-deletes one phone comment row, identified by the @PhoneCommentId entry, without checking a
 * deleted flag.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeletePhoneComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? phoneCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneCommentId"]);
            return Execute(phoneCommentId);
        }

        public int Execute(Guid? PHONECOMMENTID) {
            int retval = 0;
            // This is the only statement, so its result passes straight through as the return
            // value.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [PHONECOMMENT] WHERE ( [PHONECOMMENTID] = @PHONECOMMENTID)"
                , new Parameter[] { Parameter.New("@PHONECOMMENTID", PHONECOMMENTID) });
            return retval;
        }
    }
}
