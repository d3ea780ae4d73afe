/*
 * Returns expense report comments for one financial container and one descriptor as a data reader.
 * The collection overload reads @FinancialContainerId and @DescriptorId, then calls the typed
 * overload, which binds both values and runs a query joining EXPENSEREPORTCOMMENT to DESCRIPTOR.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExpenseReportCommentByFinancialContainerId : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpFINANCIALCONTAINERID;
			tmpFINANCIALCONTAINERID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@FinancialContainerId"]);
			Nullable<Int16> tmpDESCRIPTORID;
			tmpDESCRIPTORID = DatabaseCalls.GetParameterValue<Nullable<Int16>>(parameters["@DescriptorId"]);
			return Execute(tmpFINANCIALCONTAINERID, tmpDESCRIPTORID);
		}

		public IDataReader Execute(Nullable<Guid> FINANCIALCONTAINERID, Nullable<Int16> DESCRIPTORID)
		{
			// Because of the join, a comment whose DESCRIPTORID has no matching DESCRIPTOR row is
			// not returned, even when both filters match.
			Parameter[] parameters =
				{
					Parameter.New("@DESCRIPTORID", DESCRIPTORID), 
					Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID) 
				};

			// The query lists both EXPENSEREPORTCOMMENT and DESCRIPTOR in FROM, and the WHERE
			// clause ties each comment row to its DESCRIPTOR row by DESCRIPTORID.
			return DatabaseCalls.ExecuteReader(@"SELECT EXPENSEREPORTCOMMENTID, FINANCIALCONTAINERID, EXPENSEREPORTCOMMENT, EXPENSEREPORTCOMMENT.DESCRIPTORID FROM EXPENSEREPORTCOMMENT, DESCRIPTOR WHERE DESCRIPTOR.DESCRIPTORID = EXPENSEREPORTCOMMENT.DESCRIPTORID AND EXPENSEREPORTCOMMENT.DESCRIPTORID = @DESCRIPTORID AND FINANCIALCONTAINERID = @FINANCIALCONTAINERID", parameters);
		}

	}
}
