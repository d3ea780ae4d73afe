/*
 * Saves a cabinet name into CABINETNAMELOOKUP, adding it under a freshly drawn id or renaming an
 * existing one. The typed Execute first reads this table's LOOKUPTABLEID, then checks whether the
 * given id exists. An insert draws the id from LOOKUPTABLEIDGENERATOR and advances it; an update
 * renames the row and removes the user's deleted-link entry. The parameter-collection Execute
 * returns the final id through @CabinetNameId.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveCabinetNameLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            int? CABINETNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@CabinetNameId"]);
            string CABINETNAME = DatabaseCalls.GetParameterValue<string>(parameters["@CabinetName"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            // The local copy passed by ref is what carries a newly generated id back out.
            int returnValue = Execute(ref CABINETNAMEID, CABINETNAME, USERID);
            parameters["@CabinetNameId"].Value = CABINETNAMEID;
            return returnValue;
        }

		/// <summary>
		/// Adds together the affected-row counts of the two statements on whichever path runs.
		/// </summary>
		public int Execute(ref int? CABINETNAMEID, string CABINETNAME, Guid? USERID)
		{
			int iResult = 0;
			#region Variables
			byte? LOOKUPTABLEID = 0;
			int? iCheck = 0;
			#endregion
			#region Get Info From Lookup Tables
			// The name 'CABINETNAME' picks this table's row in LOOKUPTABLELOOKUP_SYSTEM; the id
			// found is only needed for the delete on the update path.
			LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID " + 
                                                                "FROM LOOKUPTABLELOOKUP_SYSTEM " + 
                                                                "WHERE LOOKUPTABLENAME = 'CABINETNAME'", null, LOOKUPTABLEID);
			#endregion
			#region Save into lookup
			iCheck = -1;		
			// A CABINETNAMEID of 0 is filtered out here, so passing 0 always leads to an insert
			// once the result is -1.
			iCheck = (int?) DatabaseCalls.ExecuteScalar("SELECT COALESCE(CABINETNAMEID, -1) " +
                                                        "FROM CABINETNAMELOOKUP " +
                                                        "WHERE CABINETNAMEID = @CABINETNAMEID " +
                                                        "AND CABINETNAMEID <> 0", new Parameter[] {
                                                        Parameter.New("@CABINETNAMEID", CABINETNAMEID)
                                                        }, iCheck);

			// Any result other than -1, null included, is treated as an existing row to update.
			if (iCheck == -1 && iCheck != null)
			{
				//This is an insert
                CABINETNAMEID = (int?) DatabaseCalls.ExecuteScalar("SELECT USERLISTID " +
                                                                    "FROM LOOKUPTABLEIDGENERATOR", null, CABINETNAMEID);

                iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CABINETNAMELOOKUP] ( " +
                                                        "[CABINETNAMEID], [CABINETNAME]) VALUES ( " +
                                                        "@CABINETNAMEID, @CABINETNAME)", new Parameter[] { 
                                                        Parameter.New("@CABINETNAMEID", CABINETNAMEID), 
                                                        Parameter.New("@CABINETNAME", CABINETNAME)});

                // The counter becomes the inserted id plus one, so with id 7 just used the next
                // insert anywhere on this counter gets 8.
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = " +
                    "@CABINETNAMEID + 1", new Parameter[] { Parameter.New("@CABINETNAMEID", CABINETNAMEID)});
			} 
			else
			{
				//We're updating instead
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE CABINETNAMELOOKUP " +
                                            "SET CABINETNAME = @CABINETNAME WHERE " +
                                            "CABINETNAMEID = @CABINETNAMEID", new Parameter[] {
                                            Parameter.New("@CABINETNAME", CABINETNAME),
                                            Parameter.New("@CABINETNAMEID", CABINETNAMEID)});

		        //remove this from the deleted list 
			    iResult += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK " + 
                                                        "WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND " +
                                                        "LOOKUPNAMEID = @CABINETNAMEID AND USERID = @USERID",
                                                        new Parameter[] {
                                                        Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),
                                                        Parameter.New("@CABINETNAMEID", CABINETNAMEID),
                                                        Parameter.New("@USERID", USERID)});
			}
            #endregion
            return iResult;
		}
	}
}
