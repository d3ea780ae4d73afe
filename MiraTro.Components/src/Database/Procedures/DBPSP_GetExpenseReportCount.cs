/*
 * Counts non-deleted FINANCIALCONTAINER rows and hands the count back through the DOCUMENTCOUNT
 * ref argument, which the collection overload copies into its @DocumentCount entry; the return
 * value is always 0.
 */
using System;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExpenseReportCount : IStoredProcedureReplacementNonQuery
	{
		public int Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpUSERID;
			tmpUSERID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@UserId"]);
			Nullable<Int32> tmpDOCUMENTCOUNT;
			tmpDOCUMENTCOUNT = DatabaseCalls.GetParameterValue<Nullable<Int32>>(parameters["@DocumentCount"]);
			int tempReturnValue = Execute(tmpUSERID, ref tmpDOCUMENTCOUNT);
			// Writing the value back lets callers who use the collection read the count after the
			// call.
			parameters["@DocumentCount"].Value = tmpDOCUMENTCOUNT;
			return tempReturnValue;
		}

		public int Execute(Nullable<Guid> USERID, ref Nullable<Int32> DOCUMENTCOUNT)
		{
			int IntResultReturn = 0;
			// A USERID equal to this fixed GUID counts rows for all users; any other value,
			// including null, takes the branch that filters by that user.
			if (USERID == new Guid("00000000-0000-0000-0000-000000000001"))
			{
				DOCUMENTCOUNT = (Nullable<Int32>)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM FINANCIALCONTAINER WHERE DELETED = 0", null, DOCUMENTCOUNT);
			}
			else
			{
				DOCUMENTCOUNT = (Nullable<Int32>)DatabaseCalls.ExecuteScalar(@"SELECT COUNT(*) FROM FINANCIALCONTAINER WHERE DELETED = 0 AND USERID = @USERID", new Parameter[] {Parameter.New("@USERID", USERID)}, DOCUMENTCOUNT);
			}
			return IntResultReturn;
		}

	}
}
