/*
 * Saves a client name into CLIENTNAMELOOKUP, inserting it under a generated id or renaming an
 * existing entry. The typed Execute looks up the CLIENTNAME table id and checks the given id
 * against CLIENTNAMELOOKUP. It then either draws and advances the shared LOOKUPTABLEIDGENERATOR
 * counter or updates the name and clears the user's deleted-link row. The parameter-collection
 * Execute copies the final id into @ClientNameId for the caller.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveClientNameLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            // The id may be null or 0, and in both cases the record is inserted only if the
            // existence check returns -1.
            int? CLIENTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ClientNameId"]);
            string CLIENTNAME = DatabaseCalls.GetParameterValue<string>(parameters["@ClientName"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int returnValue = Execute(ref CLIENTNAMEID, CLIENTNAME, USERID);
            parameters["@ClientNameId"].Value = CLIENTNAMEID;
            // After an insert this returns the new id assigned from the counter, not the one
            // passed in.
            return returnValue;
        }

		/// <summary>
		/// Returns the sum of row counts from the two statements on the chosen path.
		/// </summary>
		public int Execute(ref int? CLIENTNAMEID, string CLIENTNAME, Guid? USERID)
		{
			int iResult = 0;
			#region Variables
			byte? LOOKUPTABLEID = 0;
			int? iCheck = 0;
			#endregion
			#region Get Info From Lookup Tables
			// The table id is found by the fixed name 'CLIENTNAME' and serves only to scope the
			// delete on the update path.
			LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID " + 
                                                                "FROM LOOKUPTABLELOOKUP_SYSTEM " + 
                                                                "WHERE LOOKUPTABLENAME = 'CLIENTNAME'", null, LOOKUPTABLEID);
			#endregion
			#region Save into lookup
			iCheck = -1;
			// This yields the id itself for an existing client; ids equal to 0 are excluded from
			// matching.
			iCheck = (int?) DatabaseCalls.ExecuteScalar("SELECT COALESCE(CLIENTNAMEID, -1) " +
                                                        "FROM CLIENTNAMELOOKUP WHERE CLIENTNAMEID = @CLIENTNAMEID AND " +
                                                        "CLIENTNAMEID <> 0", new Parameter[] {
                                                        Parameter.New("@CLIENTNAMEID", CLIENTNAMEID)}, iCheck);

			// Exactly -1 inserts; any other outcome, including null, updates by the given id.
			if (iCheck == -1 && iCheck != null)
			{
				//This is an insert
                CLIENTNAMEID = (int?) DatabaseCalls.ExecuteScalar("SELECT USERLISTID " + 
                                                                "FROM LOOKUPTABLEIDGENERATOR", null, CLIENTNAMEID);

                iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CLIENTNAMELOOKUP] ( " +
                                                        "[CLIENTNAMEID], [CLIENTNAME]) VALUES ( " +
                                                        "@CLIENTNAMEID, @CLIENTNAME)", new Parameter[] {
                                                        Parameter.New("@CLIENTNAMEID", CLIENTNAMEID), 
                                                        Parameter.New("@CLIENTNAME", CLIENTNAME)});

                // Sets the counter to one past the id just inserted; for example 12 becomes 13.
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = " +
                    "@CLIENTNAMEID + 1", new Parameter[] {Parameter.New("@CLIENTNAMEID", CLIENTNAMEID)});
			} 
			else
			{
				//We're updating instead
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE CLIENTNAMELOOKUP " + 
                                                        "SET CLIENTNAME = @CLIENTNAME WHERE CLIENTNAMEID = @CLIENTNAMEID",
                                                        new Parameter[] {
                                                        Parameter.New("@CLIENTNAME", CLIENTNAME), 
                                                        Parameter.New("@CLIENTNAMEID", CLIENTNAMEID)});

		        //remove this from the deleted list if it is there
    			iResult += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK " + 
                                                        "WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND " +
                                                        "LOOKUPNAMEID = @CLIENTNAMEID AND USERID = @USERID",
                                                        new Parameter[] {
                                                        Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),
                                                        Parameter.New("@CLIENTNAMEID", CLIENTNAMEID), 
                                                        Parameter.New("@USERID", USERID)});
			}
            #endregion
            return iResult;
		}
	}
}
