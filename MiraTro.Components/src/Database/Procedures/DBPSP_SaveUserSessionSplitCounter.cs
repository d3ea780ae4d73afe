/*
 * Saves a user's split counter as text through DBPSP_SaveUserSessionValue, which upserts it under
 * session value id 15 for that user.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveUserSessionSplitCounter: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int? SPLITCOUNTER = DatabaseCalls.GetParameterValue<int?>(parameters["@SplitCounter"]);

            return Execute(USERID, SPLITCOUNTER);
        }

        #endregion

        public int Execute(Guid? USERID, int? SPLITCOUNTER)
        {
            int returncode = 0;
            int? SESSIONVALUEID = 15;

            DBPSP_SaveUserSessionValue usersessionvalue = new DBPSP_SaveUserSessionValue();
            // The counter is passed through ToString, so 3 is stored as "3". The result is
            // whatever the session value save returns.
            returncode += usersessionvalue.Execute(USERID, SESSIONVALUEID, SPLITCOUNTER.ToString());

            return returncode;
        }
    }
}
