/*
 * Saves an author name into AUTHORLOOKUP, inserting under the next LOOKUPTABLEIDGENERATOR value or
 * renaming an existing author id. The typed Execute takes the id by ref so the insert path can
 * hand back the generated id. The parameter-collection Execute then stores that id in @AuthorId.
 * On update it also clears this user's record for the author in LOOKUPTABLEDELETEDUSERACCESSLINK.
 */
using System;
using log4net;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveAuthorLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            int? AUTHORID = DatabaseCalls.GetParameterValue<int?>(parameters["@AuthorId"]);
            string AUTHOR = DatabaseCalls.GetParameterValue<string>(parameters["@Author"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            int returnValue = Execute(ref AUTHORID, AUTHOR, USERID);
            // After an insert this holds the newly generated id rather than the one passed in.
            parameters["@AuthorId"].Value = AUTHORID;
            return returnValue;
        }

		public int Execute(ref int? AUTHORID, string AUTHOR, Guid? USERID)
		{
			int iResult = 0;
			#region Variables
			byte? LOOKUPTABLEID = 0;
			int? iCheck = 0;
			#endregion
			#region Get Info From Lookup Tables
			// This table id is used only on the update path to target the right rows in the shared
			// deleted-link table.
			LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID " + 
                                                                "FROM LOOKUPTABLELOOKUP_SYSTEM " + 
                                                                "WHERE LOOKUPTABLENAME = 'AUTHOR'", null, LOOKUPTABLEID);
			#endregion
			#region Save into lookup
			iCheck = -1;		
			// Returns the stored id when the author exists; the extra AUTHORID <> 0 condition
			// keeps id 0 from ever counting as existing.
			iCheck = (int?) DatabaseCalls.ExecuteScalar("SELECT COALESCE(AUTHORID, -1) " + 
                                                        "FROM AUTHORLOOKUP " + 
                                                            "WHERE AUTHORID = @AUTHORID AND " +
                                                            "AUTHORID <> 0", new Parameter[] {Parameter.New("@AUTHORID", AUTHORID)}, iCheck);

			// Exactly -1 selects the insert; a matched id or a null result selects the update.
			if (iCheck == -1 && iCheck != null)
			{
				//This is an insert
                AUTHORID = (int?) DatabaseCalls.ExecuteScalar("SELECT USERLISTID " +
                                                                "FROM LOOKUPTABLEIDGENERATOR", null, AUTHORID);

                iResult += DatabaseCalls.ExecuteNonQuery("INSERT INTO [AUTHORLOOKUP] ( " +
                                                        "[AUTHORID], [AUTHOR]) VALUES ( "+
                                                        "@AUTHORID, @AUTHOR)", new Parameter[] {
                                                            Parameter.New("@AUTHORID", AUTHORID),
                                                            Parameter.New("@AUTHOR", AUTHOR)});

                // For example, inserting with id 100 sets USERLISTID to 101 for the next insert.
                iResult += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = " +
                    "@AUTHORID + 1", new Parameter[] {
                    Parameter.New("@AUTHORID", AUTHORID)
                    });
			} 
			else
			{
				//We're updating instead
				iResult += DatabaseCalls.ExecuteNonQuery("UPDATE AUTHORLOOKUP SET AUTHOR = @AUTHOR WHERE " +
                                                        "AUTHORID = @AUTHORID", new Parameter[] {
                                                        Parameter.New("@AUTHOR", AUTHOR),
                                                        Parameter.New("@AUTHORID", AUTHORID)});

				//remove this from the deleted list if it is there
				iResult += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK " + 
                                                        "WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND " + 
                                                        "LOOKUPNAMEID = @AUTHORID AND USERID = @USERID", new Parameter[] {
                                                        Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),
                                                        Parameter.New("@AUTHORID", AUTHORID),
                                                        Parameter.New("@USERID", USERID)});
			}
            #endregion
            return iResult;
		}
	}
}
