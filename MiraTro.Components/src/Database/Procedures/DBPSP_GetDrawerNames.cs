/*
 * Reads drawer names from the lookup table as a data reader; the collection overload unpacks
 * @UserId and passes it to the typed overload, which runs a fixed query.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetDrawerNames : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpUSERID;
			tmpUSERID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@UserId"]);
			return Execute(tmpUSERID);
		}

		public IDataReader Execute(Nullable<Guid> USERID)
		{
			Parameter[] parameters =
			{
			};

			// The row with ID 0 is left out.
			return DatabaseCalls.ExecuteReader(@"SELECT DRAWERNAMELOOKUP.DRAWERNAMEID, DRAWERNAMELOOKUP.DRAWERNAME FROM DRAWERNAMELOOKUP WHERE DRAWERNAMELOOKUP.DRAWERNAMEID <> 0 ORDER BY DRAWERNAME", parameters);
		}

	}
}
