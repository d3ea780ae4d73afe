/*
 * Saves one digital document topic name in DIGITALDOCTOPICLOOKUP: it inserts a new row when the
 * given id is not found and renames the row when it is. The collection-based Execute unpacks the
 * three named parameters and calls the typed Execute. It then writes the id, which may be newly
 * generated, back into "@DigitalDocTopicId" so the caller can read it. New ids come from the
 * USERLISTID counter in LOOKUPTABLEIDGENERATOR, which is read before the insert and advanced after
 * it.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveDigitalDocTopicLookup : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			int? DIGITALDOCTOPICID = DatabaseCalls.GetParameterValue<int?>(parameters["@DigitalDocTopicId"]);
			string DIGITALDOCTOPIC = DatabaseCalls.GetParameterValue<string>(parameters["@DigitalDocTopic"], 50);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

			int rc = this.Execute(ref DIGITALDOCTOPICID, DIGITALDOCTOPIC, USERID);
			// Only the insert branch changes the id. On the rename branch the same value is
			// written back.
			parameters["@DigitalDocTopicId"].Value = DIGITALDOCTOPICID;
			return rc;
		}

		///<summary />
		public int Execute(
			ref int? DIGITALDOCTOPICID,
			string DIGITALDOCTOPIC,
			Guid? USERID
		)
		{
			int returncode = 0;

			byte? lookuptableid = 0;
			int? lookuptableexistance = 0;

			// The table's LOOKUPTABLEID is queried on every call, but only the delete in the
			// rename branch uses it.
			lookuptableid = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGITALDOCTOPIC'", null, lookuptableid);

			// The <> 0 filter means an id of 0 never counts as existing. Under standard SQL
			// comparison a null id matches no row. Both cases therefore take the insert branch and
			// get a generated id.
			lookuptableexistance = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(DIGITALDOCTOPICID, -1) FROM DIGITALDOCTOPICLOOKUP WHERE DIGITALDOCTOPICID = @DIGITALDOCTOPICID AND DIGITALDOCTOPICID <> 0",
				new Parameter[] {
					Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID),
				},
				-1
			);

			if (lookuptableexistance == -1)
			{
				/* Get ID - this is a new key */
				DIGITALDOCTOPICID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGITALDOCTOPICID);

				// Example: if USERLISTID holds 500, the new row gets id 500 and the next statement
				// sets the counter to 501. The read, the insert and the counter update run as
				// separate calls in that order.
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [DIGITALDOCTOPICLOOKUP] ( [DIGITALDOCTOPICID], [DIGITALDOCTOPIC]) VALUES ( @DIGITALDOCTOPICID, @DIGITALDOCTOPIC)",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID),
						Parameter.New("@DIGITALDOCTOPIC", DIGITALDOCTOPIC)
					}
				);

				/* This is a new key */
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGITALDOCTOPICID + 1",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID)
					}
				);
			}
			else
			{
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE DIGITALDOCTOPICLOOKUP SET DIGITALDOCTOPIC = @DIGITALDOCTOPIC WHERE DIGITALDOCTOPICID = @DIGITALDOCTOPICID",
					new Parameter[] {
						Parameter.New("@DIGITALDOCTOPIC", DIGITALDOCTOPIC),
						Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID)
					}
				);

				/* This call cleans up the LOOKUPTABLEDELETEDUSERACCESSLINK table if they resurrect the deleted id */
				returncode += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGITALDOCTOPICID AND USERID = @USERID",
					new Parameter[] {
						Parameter.New("@LOOKUPTABLEID", lookuptableid),
						Parameter.New("@DIGITALDOCTOPICID", DIGITALDOCTOPICID),
						Parameter.New("@USERID", USERID)
					}
				);
			}

			// The result is the sum of the values returned by the two ExecuteNonQuery calls of
			// whichever branch ran.
			return returncode;
		}
	}
}
