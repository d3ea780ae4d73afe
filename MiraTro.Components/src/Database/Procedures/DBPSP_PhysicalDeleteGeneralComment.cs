/*
 * Hard-deletes one general comment by its id through a single parameterized DELETE, regardless of
 * any deleted flag.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteGeneralComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? generalCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@GeneralCommentId"]);
            return Execute(generalCommentId);
        }

        public int Execute(Guid? GENERALCOMMENTID) {
            int retval = 0;
            // The id is bound as a parameter rather than written into the SQL text, and the call's
            // result becomes the return value.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [GENERALCOMMENT] WHERE ( [GENERALCOMMENTID] = @GENERALCOMMENTID)"
            , new Parameter[] { Parameter.New("@GENERALCOMMENTID", GENERALCOMMENTID) });
            return retval;
        }
    }
}
