/*
 * Saves a CONTACTCOMMENT row keyed by CONTACTCOMMENTID, which links a contact to a descriptor and
 * free text. The typed Execute counts rows with that ID. It inserts all four columns when there
 * are none and otherwise updates only OTHER.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactComment : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			Guid? CONTACTCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactCommentID"]);
			Guid? CONTACTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ContactID"]);
			// DESCRIPTORID is read as a nullable short, so the caller's value must fit that type.
			short? DESCRIPTORID = DatabaseCalls.GetParameterValue<short?>(parameters["@DescriptorId"]);
			string OTHER = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
			return Execute(CONTACTCOMMENTID, CONTACTID, DESCRIPTORID, OTHER);
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			Guid? CONTACTCOMMENTID,
			Guid? CONTACTID,
			short? DESCRIPTORID,
			string OTHER
		)
		{
			int result = 0;
			int hasRows = 0;
			hasRows = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM CONTACTCOMMENT WHERE CONTACTCOMMENTID = @CONTACTCOMMENTID", new Parameter[] { Parameter.New("@CONTACTCOMMENTID", CONTACTCOMMENTID) }, hasRows);
			if (hasRows == 0)
			{
				// Only on insert are CONTACTID and DESCRIPTORID written, which fixes which contact
				// and descriptor the comment belongs to.
				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTCOMMENT] ( [CONTACTCOMMENTID], [CONTACTID], [DESCRIPTORID], [OTHER]) VALUES ( @CONTACTCOMMENTID, @CONTACTID, @DESCRIPTORID, @OTHER)",
						Parameter.New("@CONTACTCOMMENTID", CONTACTCOMMENTID),
						Parameter.New("@CONTACTID", CONTACTID),
						Parameter.New("@DESCRIPTORID", DESCRIPTORID),
						Parameter.New("@OTHER", OTHER)
					 );
			}
			else
			{
				// Only OTHER changes on update. Moving a comment to another contact or descriptor
				// therefore needs a new CONTACTCOMMENTID, not a resave.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACTCOMMENT] SET [OTHER] = @OTHER WHERE ( [CONTACTCOMMENTID] = @CONTACTCOMMENTID)",
						Parameter.New("@OTHER", OTHER),
						Parameter.New("@CONTACTCOMMENTID", CONTACTCOMMENTID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
