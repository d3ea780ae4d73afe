/*
 * Saves one CONTACTEMAIL row by inserting or updating it. The interface Execute reads the ID and
 * the address from the parameter collection. The typed overload counts rows with that ID, inserts
 * when there are none and otherwise rewrites EMAIL.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactEmail : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTEMAILID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactEmailID"]);
			// The address is read with length 50.
			string EMAIL = DatabaseCalls.GetParameterValue<string>(parameters["@Email"], 50);
			return Execute(CONTACTEMAILID, EMAIL);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTEMAILID,
			string EMAIL
		)
		{
			int result = 0;
			int hasRows = 0;
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTEMAIL WHERE CONTACTEMAILID = @CONTACTEMAILID", new Parameter[] { Parameter.New("@CONTACTEMAILID", CONTACTEMAILID) }, hasRows);
			// Zero rows means a new ID and an insert; any positive count means update.
			if (hasRows == 0)
			{
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTEMAIL] ( [CONTACTEMAILID], [EMAIL]) VALUES ( @CONTACTEMAILID, @EMAIL)",
						Parameter.New("@CONTACTEMAILID", CONTACTEMAILID),
						Parameter.New("@EMAIL", EMAIL)
					 );
			}
			else
			{
				// Only EMAIL is rewritten; the ID selects the row and never changes.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTEMAIL] SET [EMAIL] = @EMAIL WHERE ( [CONTACTEMAILID] = @CONTACTEMAILID)",
						Parameter.New("@EMAIL", EMAIL),
						Parameter.New("@CONTACTEMAILID", CONTACTEMAILID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
