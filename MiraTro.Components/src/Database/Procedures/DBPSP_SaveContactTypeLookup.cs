/*
 * Saves a named contact type. An existing nonzero ID is renamed; otherwise a new ID is taken from
 * LOOKUPTABLEIDGENERATOR and inserted, and the generator is advanced. The chosen ID flows back
 * through the ref argument into the caller's @ContactTypeId parameter.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveContactTypeLookup : IStoredProcedureReplacementNonQuery
	{
		#region Implementation of IStoredProcedureReplacementNonQuery

		public int Execute(ParameterCollection parameters)
		{
			int? CONTACTTYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ContactTypeId"]);
			string CONTACTTYPE = DatabaseCalls.GetParameterValue<string>(parameters["@ContactType"], 50);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
			var result = Execute(ref CONTACTTYPEID, CONTACTTYPE, USERID);
			// Writes the possibly new ID back, so the caller reads it like an output parameter.
			parameters["@ContactTypeId"].Value = CONTACTTYPEID;
			return result;
		}

		#endregion Implementation of IStoredProcedureReplacementNonQuery

		#region SPRoc

		public int Execute(
			ref int? CONTACTTYPEID,
			string CONTACTTYPE,
			Guid? USERID
		)
		{
			int result = 0;
			byte? lookupTableId = new byte?(0x00);
			int? updated = new int?(0);
			//GET LOOKUPTABLEID
			lookupTableId = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'CONTACTTYPE'", null, lookupTableId);

			//CHECK IF RECORD EXISTS
			updated = new int?(-1);
			// A matched row returns its own ID, never -1. The insert branch relies on a no-row
			// result keeping the -1 passed in, and ID 0 is filtered out, so it never matches a
			// row.
			updated = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(CONTACTTYPEID, -1) FROM CONTACTTYPELOOKUP WHERE CONTACTTYPEID = @CONTACTTYPEID AND CONTACTTYPEID <> 0", new Parameter[] { Parameter.New("@CONTACTTYPEID", CONTACTTYPEID) }, updated);

			if (updated == -1)
			{
				//Get CONTACTTYPEID
				CONTACTTYPEID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, CONTACTTYPEID);

				result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CONTACTTYPELOOKUP] ( [CONTACTTYPEID], [CONTACTTYPE]) VALUES ( @CONTACTTYPEID, @CONTACTTYPE)",
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID),
						Parameter.New("@CONTACTTYPE", CONTACTTYPE)
					 );

				// Example: USERLISTID 1000 gives the new type the ID 1000 and leaves the generator
				// at 1001.
				result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @CONTACTTYPEID + 1",
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID)
					 );
			}
			else
			{
				result += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACTTYPELOOKUP SET CONTACTTYPE = @CONTACTTYPE WHERE CONTACTTYPEID = @CONTACTTYPEID",
						Parameter.New("@CONTACTTYPE", CONTACTTYPE),
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID)
					 );

				// lookupTableId and USERID are used only here, to remove the link row for this
				// table, type and user.
				result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @CONTACTTYPEID AND USERID = @USERID",
						Parameter.New("@LOOKUPTABLEID", lookupTableId),
						Parameter.New("@CONTACTTYPEID", CONTACTTYPEID),
						Parameter.New("@USERID", USERID)
					 );
			}

			return result;
		}

		#endregion SPRoc
	}
}
