/*
 * Saves one CONTACTPHONE row by inserting or updating it. The interface Execute reads the ID,
 * phone type and number from the parameter collection and forwards them. The typed overload counts
 * rows with that ID and then either inserts all three columns or updates the type and number.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactPhone : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTPHONEID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactPhoneID"]);
			// The phone type is an integer lookup ID, while the number itself is text read with
			// length 25.
			int? PHONETYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@PhoneTypeId"]);
			string SIMPLENUMBER = DatabaseCalls.GetParameterValue<string>(parameters["@SimpleNumber"], 25);
			return Execute(CONTACTPHONEID, PHONETYPEID, SIMPLENUMBER);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTPHONEID,
			int? PHONETYPEID,
			string SIMPLENUMBER
		)
		{
			int result = 0;
			int hasRows = 0;
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTPHONE WHERE CONTACTPHONEID = @CONTACTPHONEID", new Parameter[] { Parameter.New("@CONTACTPHONEID", CONTACTPHONEID) }, hasRows);
			// A zero count sends the call to insert; any other count updates the existing row.
			if (hasRows == 0)
			{
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTPHONE] ( [CONTACTPHONEID], [PHONETYPEID], SIMPLENUMBER) VALUES ( @CONTACTPHONEID, @PHONETYPEID, @SIMPLENUMBER)",
						Parameter.New("@CONTACTPHONEID", CONTACTPHONEID),
						Parameter.New("@PHONETYPEID", PHONETYPEID),
						Parameter.New("@SIMPLENUMBER", SIMPLENUMBER)
					 );
			}
			else
			{
				// Both the phone type and the number are replaced; only CONTACTPHONEID stays fixed
				// as the row key.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTPHONE] SET [PHONETYPEID] = @PHONETYPEID, SIMPLENUMBER = @SIMPLENUMBER WHERE ( [CONTACTPHONEID] = @CONTACTPHONEID)",
						Parameter.New("@PHONETYPEID", PHONETYPEID),
						Parameter.New("@SIMPLENUMBER", SIMPLENUMBER),
						Parameter.New("@CONTACTPHONEID", CONTACTPHONEID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
