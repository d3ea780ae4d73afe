/*
 * Fetches the expense category lookup row that matches an integer ID as a data reader; the
 * collection overload reads @ExpenseCategoryId as a nullable Int32 and passes it to the typed
 * overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExpenseCategory : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Int32> tmpEXPENSECATEGORYID;
			tmpEXPENSECATEGORYID = DatabaseCalls.GetParameterValue<Nullable<Int32>>(parameters["@ExpenseCategoryId"]);
			return Execute(tmpEXPENSECATEGORYID);
		}

		public IDataReader Execute(Nullable<Int32> EXPENSECATEGORYID)
		{
			// The value is bound as @EXPENSECATEGORYID to match the SQL text.
			Parameter[] parameters =
				{
					Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID) 
				};

			return DatabaseCalls.ExecuteReader(@"SELECT EXPENSECATEGORYID, EXPENSECATEGORY FROM EXPENSECATEGORYLOOKUP WHERE EXPENSECATEGORYID = @EXPENSECATEGORYID ORDER BY EXPENSECATEGORY", parameters);
		}

	}
}
