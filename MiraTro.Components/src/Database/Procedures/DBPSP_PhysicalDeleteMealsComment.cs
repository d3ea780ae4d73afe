/*
 * Hard-deletes one meals comment by its id; the parameter-collection overload does nothing beyond
 * unpacking the id.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteMealsComment : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? mealsCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@MealsCommentId"]);
            return Execute(mealsCommentId);
        }

        public int Execute(Guid? MEALSCOMMENTID) {
            int retval = 0;
            // A single DELETE whose result, added to a zero accumulator, is returned unchanged.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [MEALSCOMMENT] WHERE ( [MEALSCOMMENTID] = @MEALSCOMMENTID)"
                , new Parameter[] { Parameter.New("@MEALSCOMMENTID", MEALSCOMMENTID) });
            return retval;
        }
    }
}
