/*
 * Hard-deletes one fuel comment row by its id in a single statement, with no deleted-flag check
 * and no related rows removed.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteFuelComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? fuelCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FuelCommentId"]);
            return Execute(fuelCommentId);
        }

        public int Execute(Guid? FUELCOMMENTID) {
            int retval = 0;
            // The return value is this call's result, since retval starts at 0 and nothing else is
            // added.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [FUELCOMMENT] WHERE ( [FUELCOMMENTID] = @FUELCOMMENTID)"
                , new Parameter[] { Parameter.New("@FUELCOMMENTID", FUELCOMMENTID) });
            return retval;
        }
    }
}
