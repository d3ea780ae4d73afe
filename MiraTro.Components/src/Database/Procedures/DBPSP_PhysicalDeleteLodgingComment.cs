/*
 * Hard-deletes a single lodging comment by its id; the collection overload reads @LodgingCommentId
 * and the typed overload issues one DELETE.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteLodgingComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? lodgingCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LodgingCommentId"]);
            return Execute(lodgingCommentId);
        }

        public int Execute(Guid? LODGINGCOMMENTID) {
            int retval = 0;
            // Nothing else is deleted or checked, so the method returns exactly what this call
            // reports.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [LODGINGCOMMENT] WHERE ( [LODGINGCOMMENTID] = @LODGINGCOMMENTID)"
                , new Parameter[] { Parameter.New("@LODGINGCOMMENTID", LODGINGCOMMENTID) });
            return retval;
        }
    }
}
