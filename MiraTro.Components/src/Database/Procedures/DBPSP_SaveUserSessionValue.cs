/*
 * Upserts one USERSESSIONVALUE row for a pair of USERID and SESSIONVALUEID, reading the values
 * either from named parameters or from typed arguments. DBPSP_SaveUserSessionSplitCounter calls
 * the typed overload directly.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveUserSessionValue: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int? SESSIONVALUEID = DatabaseCalls.GetParameterValue<int?>(parameters["@SessionValueId"]);
            // The value is read with a length argument of 620, the same as rule values.
            string SESSIONVALUE = DatabaseCalls.GetParameterValue<string>(parameters["@SessionValue"], 620);

            return Execute(USERID, SESSIONVALUEID, SESSIONVALUE);
        }

        #endregion

        public int Execute(Guid? USERID, int? SESSIONVALUEID, string SESSIONVALUE)
        {
            // Starts at 0 and gains the return value of the single write.
            int returncode = 0;
            int count = 0;

            // Counts the existing rows for the pair. Zero leads to an insert, and any other count
            // leads to an update of every matching row.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM USERSESSIONVALUE WHERE USERID = @USERID AND SESSIONVALUEID = @SESSIONVALUEID", new Parameter[] { Parameter.New("@USERID", USERID), Parameter.New("@SESSIONVALUEID", SESSIONVALUEID) }, count);
            if (count == 0)
            {
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [USERSESSIONVALUE] ( [SESSIONVALUEID], [SESSIONVALUE], [USERID]) VALUES ( @SESSIONVALUEID, @SESSIONVALUE, @USERID)", new Parameter[]{Parameter.New("@SESSIONVALUEID",SESSIONVALUEID),Parameter.New("@SESSIONVALUE",SESSIONVALUE),Parameter.New("@USERID",USERID)});
            }
            else
            {
                // Only SESSIONVALUE is rewritten, while USERID and SESSIONVALUEID serve only as
                // the match key.
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [USERSESSIONVALUE] SET SESSIONVALUE = @SESSIONVALUE WHERE [USERID] = @USERID AND SESSIONVALUEID = @SESSIONVALUEID", new Parameter[] { Parameter.New("@SESSIONVALUE", SESSIONVALUE), Parameter.New("@USERID", USERID), Parameter.New("@SESSIONVALUEID", SESSIONVALUEID) });
            }
            return returncode;
        }
    }
}
