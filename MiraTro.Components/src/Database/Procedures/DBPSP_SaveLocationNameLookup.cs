/*
 * Saves a location name in a lookup table whose new ids come from the USERLISTID counter in
 * LOOKUPTABLEIDGENERATOR. The collection overload passes the id by ref and writes the result back
 * into "@LocationNameId", so callers read an assigned id from the same parameter. An id with no
 * matching row gets a new entry. An existing id has its name replaced and the calling user's row
 * in LOOKUPTABLEDELETEDUSERACCESSLINK removed.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveLocationNameLookup: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Int32? @LOCATIONNAMEID = DatabaseCalls.GetParameterValue<Int32?>( parameters["@LocationNameId"]);
			String @LOCATIONNAME = DatabaseCalls.GetParameterValue<String>( parameters["@LocationName"], 50);
			Guid? @USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@UserId"]);

			int retVal = Execute(ref @LOCATIONNAMEID, @LOCATIONNAME, @USERID);
			parameters["@LocationNameId"].Value = @LOCATIONNAMEID;	// output param
            return retVal;
        }

		public int Execute(ref Int32? LOCATIONNAMEID, String LOCATIONNAME, Guid? USERID)
        {
			int retVal = 0;
			
			System.Byte? tableId = 0x0;
			System.Int32? rtnLOCATIONNAMEID = 0;
			// The table id is used only by the delete on the update path.
			tableId = (System.Byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'LOCATIONNAME'", null, tableId);

			rtnLOCATIONNAMEID = -1;
			// Id 0 is excluded by the query, so it never counts as existing. COALESCE turns a null
			// column into -1, the same value that marks a new entry.
			rtnLOCATIONNAMEID = (System.Int32?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(LOCATIONNAMEID, -1) FROM LOCATIONNAMELOOKUP WHERE LOCATIONNAMEID = @LOCATIONNAMEID AND LOCATIONNAMEID <> 0", new[] { Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID) }, rtnLOCATIONNAMEID);
			if (rtnLOCATIONNAMEID == -1)
			{
				// Example: USERLISTID 500 gives the new row id 500, the counter is then set to
				// 501, and 500 reaches the caller through the ref id. The counter update must come
				// after the read, since it is built from the id just taken.
				LOCATIONNAMEID = (Int32?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, LOCATIONNAMEID);
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [LOCATIONNAMELOOKUP] ( [LOCATIONNAMEID], [LOCATIONNAME]) VALUES ( @LOCATIONNAMEID, @LOCATIONNAME)", new[] { Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID), Parameter.New("@LOCATIONNAME", LOCATIONNAME) });
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @LOCATIONNAMEID + 1", new Parameter[]{Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID)});
			}
			else
			{
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE LOCATIONNAMELOOKUP SET LOCATIONNAME = @LOCATIONNAME WHERE LOCATIONNAMEID = @LOCATIONNAMEID", new[] { Parameter.New("@LOCATIONNAME", LOCATIONNAME), Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID) });
				// The delete is keyed by table id, entry id and user together, so it removes only
				// this user's row for this entry.
				retVal += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @LOCATIONNAMEID AND USERID = @USERID", new[] { Parameter.New("@LOOKUPTABLEID", tableId), Parameter.New("@LOCATIONNAMEID", LOCATIONNAMEID), Parameter.New("@USERID",USERID) });
			}

			return retVal;
        }
    }
}
