/*
 * Hard-deletes a single digital document comment by its id, with no deleted-flag check and no
 * cascade to other rows.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteDigitalDocComment : IStoredProcedureReplacementNonQuery{
        public int Execute(ParameterCollection parameters) {
            Guid? digitalDocCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocCommentId"]);
            return Execute(digitalDocCommentId);
        }

        public int Execute(Guid? DIGITALDOCCOMMENTID) {
            int retval = 0;
            // The returned value is whatever this one delete call reports; retval starts at 0 and
            // only this result is added to it.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [DIGITALDOCCOMMENT] WHERE ( [DIGITALDOCCOMMENTID] = @DIGITALDOCCOMMENTID)"
                , new Parameter[] { Parameter.New("@DIGITALDOCCOMMENTID", DIGITALDOCCOMMENTID) });
            return retval;
        }
    }
}
