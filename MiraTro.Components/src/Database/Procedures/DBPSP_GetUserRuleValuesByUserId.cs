using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserRuleValuesByUserId] procedure.
    /// </summary>
    internal class DBPSP_GetUserRuleValuesByUserId : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserRuleValuesByUserId] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // "@UserId" is the only value read from the collection.
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            output = Execute(@userId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserRuleValuesByUserId].
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            // The inner join with RULEVALUE drops user values whose RULEVALUEID has no matching
            // RULEVALUE row. Rows are sorted by RULEVALUEID so callers can read them in id order.
            const string query = "SELECT USERRULEVALUE.RULEVALUEID, USERRULEVALUE.RULEVALUE FROM RULEVALUE, USERRULEVALUE WHERE USERRULEVALUE.USERID = @USERID AND USERRULEVALUE.RULEVALUEID = RULEVALUE.RULEVALUEID ORDER BY USERRULEVALUE.RULEVALUEID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@USERID", @USERID));
            return output;      // <-- Breakpoint here
        }
    }
}
