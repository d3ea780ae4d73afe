/*
 * Deletes the split comments attached to a split id, the same table that the line item delete
 * clears when a split loses its last item.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteSplitComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? splitId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@SplitId"]);
            return Execute(splitId);
        }

        public int Execute(Guid? SPLITID) {
            int retval = 0;
            // Matching is on SPLITID, so one call removes every comment row for that split.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [SPLITCOMMENT] WHERE ( [SPLITID] = @SPLITID)"
                , new Parameter[] { Parameter.New("@SPLITID", SPLITID) });
            return retval;
        }
    }
}
