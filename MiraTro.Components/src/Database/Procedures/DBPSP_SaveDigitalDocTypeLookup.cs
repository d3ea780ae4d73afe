/*
 * Saves one digital document type name in DIGITALDOCTYPELOOKUP. It inserts under a freshly
 * generated id when the given id is absent, otherwise it renames the existing row. The
 * collection-based Execute reads the id, the name and the user and passes the id by ref to the
 * typed Execute. It then stores the final id back in "@DigitalDocTypeId". Generated ids are taken
 * from USERLISTID in LOOKUPTABLEIDGENERATOR, and that counter is bumped once the row exists.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveDigitalDocTypeLookup : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			int? DIGITALDOCTYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@DigitalDocTypeId"]);
			string DIGITALDOCTYPE = DatabaseCalls.GetParameterValue<string>(parameters["@DigitalDocType"], 50);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

			int rc = this.Execute(ref DIGITALDOCTYPEID, DIGITALDOCTYPE, USERID);
			// After an insert this carries the generated id. After a rename it is the id the
			// caller passed in.
			parameters["@DigitalDocTypeId"].Value = DIGITALDOCTYPEID;
			return rc;
		}

		///<summary />
		public int Execute(
			ref int? DIGITALDOCTYPEID,
			string DIGITALDOCTYPE,
			Guid? USERID
		)
		{
			int returncode = 0;

			byte? lookuptableid = 0;
			int? lookuptableexistance = 0;

			// This value matters only to the delete in the rename branch, where it picks out this
			// table's rows.
			lookuptableid = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGITALDOCTYPE'", null, lookuptableid);

			// A zero id is excluded by <> 0, and a null id matches nothing under standard SQL
			// comparison. Both end up on the insert path and are replaced by a generated id.
			lookuptableexistance = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(DIGITALDOCTYPEID, -1) FROM DIGITALDOCTYPELOOKUP WHERE DIGITALDOCTYPEID = @DIGITALDOCTYPEID AND DIGITALDOCTYPEID <> 0",
				new Parameter[] {
					Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID),
				},
				-1
			);

			if (lookuptableexistance == -1)
			{
				/* Get ID - this is a new key */
				DIGITALDOCTYPEID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGITALDOCTYPEID);

				// Example: with USERLISTID at 42 the row is stored as 42 and the counter is then
				// set to 43. Each step is a separate call.
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [DIGITALDOCTYPELOOKUP] ( [DIGITALDOCTYPEID], [DIGITALDOCTYPE]) VALUES ( @DIGITALDOCTYPEID, @DIGITALDOCTYPE)",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID),
						Parameter.New("@DIGITALDOCTYPE", DIGITALDOCTYPE)
					}
				);

				/* This is a new key */
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGITALDOCTYPEID + 1",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID)
					}
				);
			}
			else
			{
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE DIGITALDOCTYPELOOKUP SET DIGITALDOCTYPE = @DIGITALDOCTYPE WHERE DIGITALDOCTYPEID = @DIGITALDOCTYPEID",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTYPE", DIGITALDOCTYPE),
						Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID)
					}
				);

				/* This call cleans up the LOOKUPTABLEDELETEDUSERACCESSLINK table if they resurrect the deleted id */
				returncode += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGITALDOCTYPEID AND USERID = @USERID",
					new Parameter[] {
						Parameter.New("@LOOKUPTABLEID", lookuptableid),
						Parameter.New("@DIGITALDOCTYPEID", DIGITALDOCTYPEID),
						Parameter.New("@USERID", USERID)
					}
				);
			}

			// Returns the sum of the two ExecuteNonQuery results from the branch that ran.
			return returncode;
		}
	}
}
