/*
 * Saves one CONTACTADDRESS row by inserting or updating it. The interface Execute reads seven
 * values from the parameter collection. The typed overload counts rows with the given
 * CONTACTADDRESSID, inserts when there are none and otherwise updates. It returns what the one
 * executed write statement reports.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactAddress : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTADDRESSID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactAddressID"]);
			// Both street lines carry length 100 and ZIP carries length 9. City, state and country
			// are integer IDs, not text.
			string STREET1 = DatabaseCalls.GetParameterValue<string>(parameters["@Street1"], 100);
			string STREET2 = DatabaseCalls.GetParameterValue<string>(parameters["@Street2"], 100);
			int? CITYID = DatabaseCalls.GetParameterValue<int?>(parameters["@CityId"]);
			int? STATEID = DatabaseCalls.GetParameterValue<int?>(parameters["@StateId"]);
			int? COUNTRYID = DatabaseCalls.GetParameterValue<int?>(parameters["@CountryId"]);
			string ZIP = DatabaseCalls.GetParameterValue<string>(parameters["@ZIP"], 9);
			return Execute(CONTACTADDRESSID, STREET1, STREET2, CITYID, STATEID, COUNTRYID, ZIP);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTADDRESSID,
			string STREET1,
			string STREET2,
			int? CITYID,
			int? STATEID,
			int? COUNTRYID,
			string ZIP
		)
		{
			int result = 0;
			int hasRows = 0;
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTADDRESS WHERE CONTACTADDRESSID = @CONTACTADDRESSID", new Parameter[] { Parameter.New("@CONTACTADDRESSID", CONTACTADDRESSID) }, hasRows);
			// Zero matching rows means insert with the caller's ID; one or more means update.
			if (hasRows == 0)
			{
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTADDRESS] ( [CONTACTADDRESSID], [STREET1], [STREET2], [CITYID], [STATEID], [COUNTRYID], [ZIP]) VALUES ( @CONTACTADDRESSID, @STREET1, @STREET2, @CITYID, @STATEID, @COUNTRYID, @ZIP)",
						Parameter.New("@CONTACTADDRESSID", CONTACTADDRESSID),
						Parameter.New("@STREET1", STREET1),
						Parameter.New("@STREET2", STREET2),
						Parameter.New("@CITYID", CITYID),
						Parameter.New("@STATEID", STATEID),
						Parameter.New("@COUNTRYID", COUNTRYID),
						Parameter.New("@ZIP", ZIP)
					 );
			}
			else
			{
				// Nothing is merged with the stored row: every non-key column takes the argument's
				// value. CONTACTADDRESSID only selects the row.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTADDRESS] SET [STREET1] = @STREET1, [STREET2] = @STREET2, [CITYID] = @CITYID, [STATEID] = @STATEID, [COUNTRYID] = @COUNTRYID, [ZIP] = @ZIP WHERE ( [CONTACTADDRESSID] = @CONTACTADDRESSID)",
						Parameter.New("@STREET1", STREET1),
						Parameter.New("@STREET2", STREET2),
						Parameter.New("@CITYID", CITYID),
						Parameter.New("@STATEID", STATEID),
						Parameter.New("@COUNTRYID", COUNTRYID),
						Parameter.New("@ZIP", ZIP),
						Parameter.New("@CONTACTADDRESSID", CONTACTADDRESSID)
					 );
			}

			// Returns the single write's result; the count query is not added in.
			return result;
		}

		#endregion SPRoc
	}
}
