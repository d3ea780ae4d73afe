/*
 * Saves an action type name into ACTIONTYPELOOKUP. A new name is inserted under an id taken from
 * the LOOKUPTABLEIDGENERATOR counter, and an existing id has its row renamed. The
 * parameter-collection Execute unpacks the named values and calls the typed Execute, then copies
 * the possibly new id back into @ActionTypeId.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveActionTypeLookup : IStoredProcedureReplacementNonQuery
    {
        /// <summary>
        /// Entry point for callers holding a parameter collection; it returns whatever row total
        /// the typed overload reports.
        /// </summary>
        public int Execute(ParameterCollection parameters)
        {
            int? ACTIONTYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ActionTypeId"]);
            string ACTIONTYPE = DatabaseCalls.GetParameterValue<string>(parameters["@ActionType"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int returnValue = Execute(ref ACTIONTYPEID, ACTIONTYPE, USERID);
            // The write-back is needed because the insert path replaces the id with the generator
            // value, which the caller reads from this parameter.
            parameters["@ActionTypeId"].Value = ACTIONTYPEID;
            return returnValue;
        }

		/// <summary>
		/// Returns the sum of the row counts from each statement run, so both paths add up two
		/// statement results.
		/// </summary>
		public int Execute(ref int? ACTIONTYPEID, string ACTIONTYPE, Guid? USERID)
		{
			int iResult = 0;
			#region Variables
			byte? LOOKUPTABLEID = 0;
			int? iCheck = 0;
			#endregion
			#region Get Info From Lookup Tables
			// Fetched on every call but used only by the delete on the update path.
			LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID " + 
                                                                "FROM LOOKUPTABLELOOKUP_SYSTEM " + 
                                                                "WHERE LOOKUPTABLENAME = 'ACTIONTYPE'", null, LOOKUPTABLEID);
			#endregion
			#region Save into lookup
			iCheck = -1;		
			// The WHERE clause excludes id 0, so an id of 0 never matches a stored row.
			iCheck = (int?) DatabaseCalls.ExecuteScalar("SELECT COALESCE(ACTIONTYPEID, -1) " +
                                                        "FROM ACTIONTYPELOOKUP " + 
                                                        "WHERE ACTIONTYPEID = @ACTIONTYPEID AND " +
                                                        "ACTIONTYPEID <> 0", new Parameter[] {
                                                        Parameter.New("@ACTIONTYPEID", ACTIONTYPEID)}, iCheck);

			// Only a result of exactly -1 inserts; any other value, including null, takes the
			// update path.
			if (iCheck == -1 && iCheck != null)
			{
				//This is an insert
                ACTIONTYPEID = (int?) DatabaseCalls.ExecuteScalar("SELECT USERLISTID " +
                                                                "FROM LOOKUPTABLEIDGENERATOR", null, ACTIONTYPEID);

                // The id used here is the USERLISTID just read. For example, a counter of 42 gives
                // a row with id 42 and the counter then becomes 43.
                iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [ACTIONTYPELOOKUP] ( " +
                                                        "[ACTIONTYPEID], [ACTIONTYPE]) VALUES ( " + 
                                                        "@ACTIONTYPEID, @ACTIONTYPE)", new Parameter[] {
                                                        Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
                                                        Parameter.New("@ACTIONTYPE", ACTIONTYPE)});

                // The counter is set from the id just used, one past it, and only after the
                // insert.
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = " +
                    "@ACTIONTYPEID + 1", new Parameter[] {
                    Parameter.New("@ACTIONTYPEID", ACTIONTYPEID)});
			} 
			else
			{
				//We're updating instead
				iResult += DatabaseCalls.ExecuteNonQuery("UPDATE ACTIONTYPELOOKUP SET ACTIONTYPE = @ACTIONTYPE WHERE " +
                                            "ACTIONTYPEID = @ACTIONTYPEID", new Parameter[] {
                                            Parameter.New("@ACTIONTYPE", ACTIONTYPE),
                                            Parameter.New("@ACTIONTYPEID", ACTIONTYPEID)});

				//remove this from the deleted list if it is there
				iResult += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK " + 
                                                        "WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND " +
                                                        "LOOKUPNAMEID = @ACTIONTYPEID AND USERID = @USERID", new Parameter[] {
                                                        Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),
                                                        Parameter.New("@ACTIONTYPEID", ACTIONTYPEID),
                                                        Parameter.New("@USERID", USERID)});
			}
            #endregion
            return iResult;
		}
	}
}
