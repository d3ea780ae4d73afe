/*
 * Returns expense category lookup rows, except ID 0, ordered by category name, as a data reader;
 * the collection overload reads @UserId and forwards it to the typed overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExpenseCategories : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpUSERID;
			tmpUSERID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@UserId"]);
			return Execute(tmpUSERID);
		}

		public IDataReader Execute(Nullable<Guid> USERID)
		{
			// No parameters are bound, so every caller gets the same list.
			Parameter[] parameters =
			{
			};

			return DatabaseCalls.ExecuteReader(@"SELECT EXPENSECATEGORYLOOKUP.EXPENSECATEGORYID, EXPENSECATEGORYLOOKUP.EXPENSECATEGORY FROM EXPENSECATEGORYLOOKUP WHERE EXPENSECATEGORYLOOKUP.EXPENSECATEGORYID <> 0 ORDER BY EXPENSECATEGORY", parameters);
		}

	}
}
