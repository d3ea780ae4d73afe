/*
 * Saves one drawer name in DRAWERNAMELOOKUP, either adding it under a new id or renaming the row
 * that already has the given id. The collection-based Execute gathers the parameters, runs the
 * typed Execute and returns the resulting id through "@DrawerNameId". A new id is read from
 * USERLISTID in LOOKUPTABLEIDGENERATOR, used for the insert, and then the counter is set one
 * higher.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveDrawerNameLookup : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			int? DRAWERNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@DrawerNameId"]);
			string DRAWERNAME = DatabaseCalls.GetParameterValue<string>(parameters["@DrawerName"], 50);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

			int rc = this.Execute(ref DRAWERNAMEID, DRAWERNAME, USERID);
			// The id changes here only when the insert branch generated one.
			parameters["@DrawerNameId"].Value = DRAWERNAMEID;
			return rc;
		}

		///<summary />
		public int Execute(
			ref int? DRAWERNAMEID,
			string DRAWERNAME,
			Guid? USERID
		)
		{
			int returncode = 0;

			byte? lookuptableid = 0;
			int? lookuptableexistance = 0;

			// This is fetched every time but used only when an existing drawer name is renamed.
			lookuptableid = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DRAWERNAME'", null, lookuptableid);

			// An id of 0 is filtered out by <> 0, and a null id matches no row under standard SQL
			// comparison. Both take the insert branch.
			lookuptableexistance = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(DRAWERNAMEID, -1) FROM DRAWERNAMELOOKUP WHERE DRAWERNAMEID = @DRAWERNAMEID AND DRAWERNAMEID <> 0",
				new Parameter[] {
					Parameter.New("@DRAWERNAMEID", DRAWERNAMEID),
				},
				-1
			);

			if (lookuptableexistance == -1)
			{
				/* Get ID - this is a new key */
				DRAWERNAMEID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DRAWERNAMEID);

				// Example: if USERLISTID reads 7, the drawer is inserted as 7 and USERLISTID
				// becomes 8 in the following statement.
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [DRAWERNAMELOOKUP] ( [DRAWERNAMEID], [DRAWERNAME]) VALUES ( @DRAWERNAMEID, @DRAWERNAME)",
					new Parameter[] {
						Parameter.New("@DRAWERNAMEID", DRAWERNAMEID),
						Parameter.New("@DRAWERNAME", DRAWERNAME)
					}
				);

				/* This is a new key */
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DRAWERNAMEID + 1",
					new Parameter[] {
						Parameter.New("@DRAWERNAMEID", DRAWERNAMEID)
					}
				);
			}
			else
			{
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE DRAWERNAMELOOKUP SET DRAWERNAME = @DRAWERNAME WHERE DRAWERNAMEID = @DRAWERNAMEID",
					new Parameter[] {
						Parameter.New("@DRAWERNAME", DRAWERNAME),
						Parameter.New("@DRAWERNAMEID", DRAWERNAMEID)
					}
				);

				/* This call cleans up the LOOKUPTABLEDELETEDUSERACCESSLINK table if they resurrect the deleted id */
				returncode += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DRAWERNAMEID AND USERID = @USERID",
					new Parameter[] {
						Parameter.New("@LOOKUPTABLEID", lookuptableid),
						Parameter.New("@DRAWERNAMEID", DRAWERNAMEID),
						Parameter.New("@USERID", USERID)
					}
				);
			}

			// Adds up the values returned by the branch's two ExecuteNonQuery calls.
			return returncode;
		}
	}
}
