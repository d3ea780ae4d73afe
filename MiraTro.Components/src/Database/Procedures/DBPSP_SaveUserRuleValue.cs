/*
 * Upserts one USERRULEVALUE row identified by the pair of USERID and RULEVALUEID. The collection
 * overload reads the three named parameters, with the value read at a length of 620, and hands
 * them to the typed overload.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveUserRuleValue: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int? RULEVALUEID = DatabaseCalls.GetParameterValue<int?>(parameters["@RuleValueId"]);
            string RULEVALUE = DatabaseCalls.GetParameterValue<string>(parameters["@RuleValue"], 620);

            return Execute(USERID, RULEVALUEID, RULEVALUE);
        }

        #endregion

        public int Execute(Guid? USERID, int? RULEVALUEID, string RULEVALUE)
        {
            // Starts at 0 and gains the return value of the single write.
            int returncode = 0;
            int count = 0;

            // Both keys go into the existence check, so the same RULEVALUEID under two users gives
            // two separate rows.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM USERRULEVALUE WHERE USERID = @USERID AND RULEVALUEID = @RULEVALUEID", new Parameter[] { Parameter.New("@USERID", USERID), Parameter.New("@RULEVALUEID", RULEVALUEID) }, count);
            if (count == 0)
            {
                // A new pair gets a fresh row holding all three columns.
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [USERRULEVALUE] ( [RULEVALUEID], [RULEVALUE], [USERID]) VALUES ( @RULEVALUEID, @RULEVALUE, @USERID)", new Parameter[]{Parameter.New("@RULEVALUEID",RULEVALUEID),Parameter.New("@RULEVALUE",RULEVALUE),Parameter.New("@USERID",USERID)});
            }
            else
            {
                // Only RULEVALUE changes on update, and the result is whatever that single write
                // returns.
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [USERRULEVALUE] SET RULEVALUE = @RULEVALUE WHERE [USERID] = @USERID AND RULEVALUEID = @RULEVALUEID", new Parameter[] { Parameter.New("@RULEVALUE", RULEVALUE), Parameter.New("@USERID", USERID), Parameter.New("@RULEVALUEID", RULEVALUEID) });
            }
            return returncode;
        }
    }
}
