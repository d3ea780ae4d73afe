/*
 * Hard-deletes one digital document container comment, found by the id read from the
 * @DigitalDocContainerCommentID entry, without checking any deleted flag.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteDigitalDocContainerComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? digitalDocContainerCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DigitalDocContainerCommentID"]);
            return Execute(digitalDocContainerCommentId);
        }

        public int Execute(Guid? DIGITALDOCCONTAINERCOMMENTID) {
            int retval = 0;
            // This is the only statement, so the result is its return value added to 0; no child
            // rows are touched.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [DIGITALDOCCONTAINERCOMMENT] WHERE ( [DIGITALDOCCONTAINERCOMMENTID] = @DIGITALDOCCONTAINERCOMMENTID )"
               , new Parameter[] { 
                   Parameter.New("@DIGITALDOCCONTAINERCOMMENTID", DIGITALDOCCONTAINERCOMMENTID) 
               }
               );
            return retval;
        }
    }
}
