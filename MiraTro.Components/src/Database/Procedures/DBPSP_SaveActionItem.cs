/*
 * Upserts an action item row: a count by ACTIONITEMID decides whether the typed overload inserts a
 * new row with all six values or updates the existing one. The collection overload unpacks the six
 * parameters and reads @Other with an extra argument of 255, the only parameter given one.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_SaveActionItem : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            Guid? actionItemID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ActionItemID"]);
            Guid? docID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DocID"]);
            int? actionTypeId = DatabaseCalls.GetParameterValue<int?>(parameters["@ActionTypeId"]);
            DateTime? actionDate = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@ActionDate"]);
            string other = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
            byte? isCompleted = DatabaseCalls.GetParameterValue<byte?>(parameters["@IsCompleted"]);
            return Execute(actionItemID, docID, actionTypeId, actionDate, other, isCompleted);
        }

        public int Execute(Guid? ACTIONITEMID, Guid? DOCID, int? ACTIONTYPEID, DateTime? ACTIONDATE, string OTHER, byte? ISCOMPLETED) {
            int retval = 0;
            int count = 0;
            // COUNT(*) yields 0 for an id not yet stored, so a fresh Guid takes the INSERT branch,
            // while an id saved before gives 1 and takes the UPDATE branch.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM ACTIONITEM WHERE ACTIONITEMID = @ACTIONITEMID", new Parameter[] { Parameter.New("@ACTIONITEMID", ACTIONITEMID) }, count);
            // The current count of 0 passed above is the third argument to ExecuteScalar, and the
            // result is cast straight to int before this test.
            if (count == 0) {
                retval += DatabaseCalls.ExecuteNonQuery(
                "INSERT INTO [ACTIONITEM] ( [ACTIONITEMID], [DOCID], [ACTIONTYPEID], [ACTIONDATE], [OTHER], [ISCOMPLETED]) VALUES ( @ACTIONITEMID, @DOCID, @ACTIONTYPEID, @ACTIONDATE, @OTHER, @ISCOMPLETED)"
                , new Parameter[]{
                    Parameter.New("@ACTIONITEMID", ACTIONITEMID),
                    Parameter.New("@DOCID", DOCID),
                    Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
                    Parameter.New("@ACTIONDATE", ACTIONDATE),
                    Parameter.New("@OTHER", OTHER),
                    Parameter.New("@ISCOMPLETED", ISCOMPLETED)
                }
                );
            } else {
                // The update leaves DOCID alone, so an action item stays attached to the document
                // it was first saved with; the other four fields are overwritten with the values
                // passed in.
                retval += DatabaseCalls.ExecuteNonQuery(
                "UPDATE [ACTIONITEM] SET [ACTIONTYPEID] = @ACTIONTYPEID, [ACTIONDATE] = @ACTIONDATE, [OTHER] = @OTHER, [ISCOMPLETED] = @ISCOMPLETED WHERE ( [ACTIONITEMID] = @ACTIONITEMID)"
                , new Parameter[]{
                    Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
                    Parameter.New("@ACTIONDATE", ACTIONDATE),
                    Parameter.New("@OTHER", OTHER),
                    Parameter.New("@ISCOMPLETED", ISCOMPLETED),
                    Parameter.New("@ACTIONITEMID", ACTIONITEMID)
                }
                );
            }
            // Exactly one of the two statements runs, so the return value is that statement's
            // result.
            return retval;
        }
    }
}
