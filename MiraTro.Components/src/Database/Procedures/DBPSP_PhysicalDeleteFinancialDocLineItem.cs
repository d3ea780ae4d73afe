/*
 * Permanently removes one financial document line item, gated on its Deleted flag or an override
 * of 1. It also clears the split comments of the item's split when no other line item shares that
 * split.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteFinancialDocLineItem : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            byte? @override = DatabaseCalls.GetParameterValue<byte?>(parameters["@OverRide"]);
            return Execute(lineItemId, @override);
        }

        public int Execute(Guid? LINEITEMID, byte? OVERRIDE) {
            int retval = 0;
            byte? deleted = (byte?)0;
            if (OVERRIDE == (byte)1 && OVERRIDE.HasValue) {
                deleted = (byte)1;
            } else {
                // Unlike the document deletes, the scalar result is cast straight to byte?, and
                // the current value of deleted is passed as the third argument.
                deleted = (byte?)DatabaseCalls.ExecuteScalar("SELECT DELETED FROM FINANCIALDOCLINEITEM WHERE LINEITEMID = @LINEITEMID"
                    , new Parameter[] { Parameter.New("@LINEITEMID", LINEITEMID) }
                    , deleted);
            }
            if (deleted == (byte)1 && deleted.HasValue) {
                Guid? splitId = null;
                int? count = 0;
                splitId = (Guid?)DatabaseCalls.ExecuteScalar("SELECT SPLITID FROM FINANCIALDOCLINEITEM WHERE LINEITEMID = @LINEITEMID"
                    , new Parameter[] { Parameter.New("@LINEITEMID", LINEITEMID) }
                    , splitId);
                // Counting the line items that share this SPLITID tells whether this item is the
                // last one on its split; for example, a count of 3 means two other items still use
                // it.
                count = (int?)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM FINANCIALDOCLINEITEM WHERE SPLITID = @SPLITID"
                    , new Parameter[] { Parameter.New("@SPLITID", splitId) }
                    , count);
                if (count == 1 && count.HasValue) {
                    // This must run before the line item delete, because the subquery reaches the
                    // split through this line item's own row; with a count above 1 the split
                    // comments are kept.
                    retval += DatabaseCalls.ExecuteNonQuery("DELETE SPLITCOMMENT WHERE SPLITID IN (SELECT SPLITID FROM FINANCIALDOCLINEITEM WHERE LINEITEMID = @LINEITEMID)"
                        , new Parameter[] { Parameter.New("@LINEITEMID", LINEITEMID) });
                }
                retval += DatabaseCalls.ExecuteNonQuery("DELETE [FINANCIALDOCLINEITEM] WHERE LINEITEMID = @LINEITEMID"
                    , new Parameter[] { Parameter.New("@LINEITEMID", LINEITEMID) });
            }
            return retval;
        }
    }
}
