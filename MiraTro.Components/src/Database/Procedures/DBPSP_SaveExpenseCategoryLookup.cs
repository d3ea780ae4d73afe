/*
 * Saves one expense category in EXPENSECATEGORYLOOKUP with the same insert-or-rename pattern as
 * the other lookup savers, but with two id counters. When USERID equals the fixed GUID compared in
 * the insert branch, the new id comes from SYSTEMLISTID and that counter is lowered by one. For
 * any other user, including a null one, the id comes from USERLISTID and that counter is raised by
 * one. The typed Execute returns the id through its ref parameter, and the collection-based
 * Execute copies it into "@ExpenseCategoryId".
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveExpenseCategoryLookup : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			int? EXPENSECATEGORYID = DatabaseCalls.GetParameterValue<int?>(parameters["@ExpenseCategoryId"]);
			string EXPENSECATEGORY = DatabaseCalls.GetParameterValue<string>(parameters["@ExpenseCategory"], 50);
			Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

			int rc = this.Execute(ref EXPENSECATEGORYID, EXPENSECATEGORY, USERID);
			parameters["@ExpenseCategoryId"].Value = EXPENSECATEGORYID;
			return rc;
		}

		///<summary />
		public int Execute(
			ref int? EXPENSECATEGORYID,
			string EXPENSECATEGORY,
			Guid? USERID
		)
		{
			int returncode = 0;

			byte? lookuptableid = 0;
			int? lookuptableexistance = 0;

			lookuptableid = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'EXPENSECATEGORY'", null, lookuptableid);

			// Ids that are 0, null or not present all yield -1 here and are treated as new.
			lookuptableexistance = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(EXPENSECATEGORYID, -1) FROM EXPENSECATEGORYLOOKUP WHERE EXPENSECATEGORYID = @EXPENSECATEGORYID AND EXPENSECATEGORYID <> 0",
				new Parameter[] {
					Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
				},
				-1
			);

			if (lookuptableexistance == -1)
			{
				/* Get ID - this is a new key */
				if (USERID == new Guid("{00000000-0000-0000-0000-000000000001}"))
				{
					// Example: with SYSTEMLISTID at -10 the row gets -10 and the counter becomes
					// -11. With USERLISTID at 500 the row gets 500 and that counter becomes 501.
					EXPENSECATEGORYID = (int?)DatabaseCalls.ExecuteScalar("SELECT SYSTEMLISTID FROM LOOKUPTABLEIDGENERATOR", null, EXPENSECATEGORYID);
				}
				else
				{
					EXPENSECATEGORYID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, EXPENSECATEGORYID);
				}

				// The GUID test is repeated after the insert, so the counter that is updated is
				// the same one the id was read from.
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [EXPENSECATEGORYLOOKUP] ( [EXPENSECATEGORYID], [EXPENSECATEGORY]) VALUES ( @EXPENSECATEGORYID, @EXPENSECATEGORY)",
					new Parameter[] {
						Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
						Parameter.New("@EXPENSECATEGORY", EXPENSECATEGORY)
					}
				);

				/* This is a new key */
				if (USERID == new Guid("{00000000-0000-0000-0000-000000000001}"))
				{
					/* System id is gettin a negative value! */
					returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET SYSTEMLISTID = @EXPENSECATEGORYID - 1",
						new Parameter[] {
							Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID)
						}
					);
				}
				else
				{
					returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @EXPENSECATEGORYID + 1",
						new Parameter[] {
							Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID)
						}
					);
				}
			}
			else
			{
				// Renaming keeps the id, so the GUID comparison plays no part here. USERID only
				// narrows the delete below to this user's link row.
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE EXPENSECATEGORYLOOKUP SET EXPENSECATEGORY = @EXPENSECATEGORY WHERE EXPENSECATEGORYID = @EXPENSECATEGORYID",
					new Parameter[] {
						Parameter.New("@EXPENSECATEGORY", EXPENSECATEGORY),
						Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID)
					}
				);

				/* This call cleans up the LOOKUPTABLEDELETEDUSERACCESSLINK table if they resurrect the deleted id */
				returncode += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @EXPENSECATEGORYID AND USERID = @USERID",
					new Parameter[] {
						Parameter.New("@LOOKUPTABLEID", lookuptableid),
						Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
						Parameter.New("@USERID", USERID)
					}
				);
			}

			// Sums the two ExecuteNonQuery results of the branch taken.
			return returncode;
		}
	}
}
