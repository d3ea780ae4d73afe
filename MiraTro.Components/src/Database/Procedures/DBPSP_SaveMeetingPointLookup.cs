/*
 * Saves a meeting point in a lookup table whose new ids come from the same USERLISTID counter in
 * LOOKUPTABLEIDGENERATOR that location names use. The collection overload passes the id by ref and
 * writes the result back into "@MeetingPointId" as an output value. An id with no matching row
 * gets a new entry. An existing id has its text replaced and the calling user's row in
 * LOOKUPTABLEDELETEDUSERACCESSLINK removed.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveMeetingPointLookup: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Int32? @MEETINGPOINTID = DatabaseCalls.GetParameterValue<Int32?>( parameters["@MeetingPointId"]);
			String @MEETINGPOINT = DatabaseCalls.GetParameterValue<String>( parameters["@MeetingPoint"], 50);
			Guid? @USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@UserId"]);

			int retVal = Execute(ref @MEETINGPOINTID, @MEETINGPOINT, @USERID);
			parameters["@MeetingPointId"].Value = @MEETINGPOINTID;	// output param
            return retVal;
        }

		public int Execute(ref Int32? MEETINGPOINTID, String MEETINGPOINT, Guid? USERID)
        {
			int retVal = 0;
			
			System.Byte? tableId = 0x0;
			System.Int32? rtnMEETINGPOINTID = 0;
			// The table id is used only by the delete on the update path.
			tableId = (System.Byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'MEETINGPOINT'", null, tableId);

			rtnMEETINGPOINTID = -1;
			// Id 0 is excluded by the query, so it never counts as existing. COALESCE maps a null
			// column to -1, the value that selects the insert path.
			rtnMEETINGPOINTID = (System.Int32?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(MEETINGPOINTID, -1) FROM MEETINGPOINTLOOKUP WHERE MEETINGPOINTID = @MEETINGPOINTID AND MEETINGPOINTID <> 0", new[] { Parameter.New("@MEETINGPOINTID", MEETINGPOINTID) }, rtnMEETINGPOINTID);
			if (rtnMEETINGPOINTID == -1)
			{
				// Example: USERLISTID 700 gives the new meeting point id 700, and the counter
				// becomes 701. A later location name then gets 701, because both lookups draw from
				// this one counter.
				MEETINGPOINTID = (Int32?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, MEETINGPOINTID);
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [MEETINGPOINTLOOKUP] ( [MEETINGPOINTID], [MEETINGPOINT]) VALUES ( @MEETINGPOINTID, @MEETINGPOINT)", new[] { Parameter.New("@MEETINGPOINTID", MEETINGPOINTID), Parameter.New("@MEETINGPOINT", MEETINGPOINT) });
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @MEETINGPOINTID + 1", new Parameter[]{Parameter.New("@MEETINGPOINTID", MEETINGPOINTID)});
			}
			else
			{
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE MEETINGPOINTLOOKUP SET MEETINGPOINT = @MEETINGPOINT WHERE MEETINGPOINTID = @MEETINGPOINTID", new[] { Parameter.New("@MEETINGPOINT", MEETINGPOINT), Parameter.New("@MEETINGPOINTID", MEETINGPOINTID) });
				// The delete is keyed by table id, entry id and user together, so only this user's
				// row for this entry is removed.
				retVal += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @MEETINGPOINTID AND USERID = @USERID", new[] { Parameter.New("@LOOKUPTABLEID", tableId), Parameter.New("@MEETINGPOINTID", MEETINGPOINTID), Parameter.New("@USERID",USERID) });
			}

			return retVal;
        }
    }
}
