/*
 * Saves a city name into CITYLOOKUP under a new or existing integer id. The typed Execute reads
 * this table's LOOKUPTABLEID and then tests whether the id exists. For a new city it takes the
 * next id from LOOKUPTABLEIDGENERATOR, inserts the row and advances the counter. Otherwise it
 * renames the city and removes the user's deleted-link row. The parameter-collection Execute
 * passes the resulting id back in @CityId.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveCityLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            int? CITYID = DatabaseCalls.GetParameterValue<int?>(parameters["@CityId"]);
            string CITY = DatabaseCalls.GetParameterValue<string>(parameters["@City"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int returnValue = Execute(ref CITYID, CITY, USERID);
            // Carries a generated id back to the caller; on update the value is unchanged.
            parameters["@CityId"].Value = CITYID;
            return returnValue;
        }

		/// <summary>
		/// Two statements run on either path, and their row counts are summed into the result.
		/// </summary>
		public int Execute(ref int? CITYID, string CITY, Guid? USERID)
		{
			int iResult = 0;
            #region Variables
			byte? LOOKUPTABLEID = 0;
			int? iCheck = 0;
			#endregion
			#region Get Info From Lookup Tables
			LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID " + 
                                                                "FROM LOOKUPTABLELOOKUP_SYSTEM " + 
                                                                "WHERE LOOKUPTABLENAME = 'CITY'", null, LOOKUPTABLEID);
			#endregion
			#region Save into lookup
			iCheck = -1;
			// A city id of 0 is never matched, so 0 always falls through to the insert branch.
			iCheck = (int?) DatabaseCalls.ExecuteScalar("SELECT COALESCE(CITYID, -1) " +
                                                        "FROM CITYLOOKUP WHERE CITYID = @CITYID AND " +
                                                        "CITYID <> 0", new Parameter[] {Parameter.New("@CITYID", CITYID)}, iCheck);

			// Only -1 means insert; any returned id, or null, is handled as an update.
			if (iCheck == -1 && iCheck != null)
			{
				//This is an insert
                CITYID = (int?) DatabaseCalls.ExecuteScalar("SELECT USERLISTID " +
                                                                "FROM LOOKUPTABLEIDGENERATOR", null, CITYID);

                iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [CITYLOOKUP] ( " +
                                                        "[CITYID], [CITY]) VALUES ( " +
                                                        "@CITYID, @CITY)", new Parameter[] {
                                                        Parameter.New("@CITYID", CITYID), 
                                                        Parameter.New("@CITY", CITY)});

                // For example, a new city given id 55 leaves the counter at 56.
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = " +
                    "@CITYID + 1", new Parameter[] {Parameter.New("@CITYID", CITYID)});
			} 
			else
			{
				//We're updating instead
				iResult += DatabaseCalls.ExecuteNonQuery("UPDATE CITYLOOKUP SET CITY = @CITY WHERE " +
                                                        "CITYID = @CITYID", new Parameter[] {
                                                        Parameter.New("@CITY", CITY),
                                                        Parameter.New("@CITYID", CITYID)});

				//remove this from the deleted list if it is there
                iResult += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK " + 
                                                        "WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND " +
                                                        "LOOKUPNAMEID = @CITYID AND USERID = @USERID", new Parameter[] {
                                                        Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),
                                                        Parameter.New("@CITYID", CITYID),
                                                        Parameter.New("@USERID", USERID)});
			}
            #endregion
            return iResult;
		}
	}
}
