/*
 * Saves one CONTACTURL row by inserting or updating it. The interface Execute reads the ID and the
 * URL from the parameter collection. The typed overload counts rows with that ID, inserts when
 * there are none and otherwise rewrites URL.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactUrl : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTURLID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactUrlID"]);
			// The URL is read with length 255.
			string URL = DatabaseCalls.GetParameterValue<string>(parameters["@Url"], 255);
			return Execute(CONTACTURLID, URL);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTURLID,
			string URL
		)
		{
			int result = 0;
			int hasRows = 0;
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTURL WHERE CONTACTURLID = @CONTACTURLID", new Parameter[] { Parameter.New("@CONTACTURLID", CONTACTURLID) }, hasRows);
			// A zero count means insert with the caller's ID.
			if (hasRows == 0)
			{
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTURL] ( [CONTACTURLID], [URL]) VALUES ( @CONTACTURLID, @URL)",
						Parameter.New("@CONTACTURLID", CONTACTURLID),
						Parameter.New("@URL", URL)
					 );
			}
			else
			{
				// Only URL changes; the ID selects the row.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTURL] SET [URL] = @URL WHERE ( [CONTACTURLID] = @CONTACTURLID)",
						Parameter.New("@URL", URL),
						Parameter.New("@CONTACTURLID", CONTACTURLID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
