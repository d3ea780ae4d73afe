/*
 * Creates or renames a vendor name lookup entry and hands the resulting id back to the caller. The
 * typed overload finds the lookup table id registered for VENDORNAME, checks whether the given
 * vendor id exists, and right-trims the name before writing. A new entry gets its id from
 * LOOKUPTABLEIDGENERATOR, using one counter for the fixed GUID and another for every other user,
 * and then advances that counter. An existing entry is renamed, and this user's deleted-access
 * link rows for it are removed.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveVendorNameLookup: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            int? VENDORNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
            string VENDORNAME = DatabaseCalls.GetParameterValue<string>(parameters["@VendorName"], 50);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            int returncode = Execute(ref VENDORNAMEID, VENDORNAME, USERID);

            // Writes the id, possibly newly generated, back into the collection so the caller can
            // read it.
            parameters["@VendorNameId"].Value = VENDORNAMEID;


            return returncode;
        }

        #endregion

        public int Execute(ref int? VENDORNAMEID, string VENDORNAME, Guid? USERID)
        {
            int returncode = 0;
            byte? LOOKUPTABLEID = 0;
            int? count = 0;

            LOOKUPTABLEID = (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'VENDORNAME'", null, LOOKUPTABLEID);
            count = 0;
            // The "VENDORNAMEID <> 0" condition makes an id of 0 count as not found, so passing 0
            // takes the insert path with a generated id.
            count = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(VENDORNAMEID, 0) FROM VENDORNAMELOOKUP WHERE VENDORNAMEID = @VENDORNAMEID AND VENDORNAMEID <> 0", new Parameter[] { Parameter.New("@VENDORNAMEID", VENDORNAMEID) }, count);

            VENDORNAME = DatabaseCalls.RTRIM(VENDORNAME);

            if (count == 0)
            {
                if (USERID == new Guid("{00000000-0000-0000-0000-000000000001}"))
                {
                    // The ref argument is overwritten with the generator value, replacing whatever
                    // id the caller passed.
                    VENDORNAMEID = (int?)DatabaseCalls.ExecuteScalar("SELECT SYSTEMLISTID FROM LOOKUPTABLEIDGENERATOR", null, VENDORNAMEID);
                }
                else
                {
                    VENDORNAMEID = (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, VENDORNAMEID);
                }
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [VENDORNAMELOOKUP] ( [VENDORNAMEID], [VENDORNAME]) VALUES ( @VENDORNAMEID, @VENDORNAME)", new Parameter[]{Parameter.New("@VENDORNAMEID",VENDORNAMEID),Parameter.New("@VENDORNAME",VENDORNAME)});

                // The two counters move in opposite directions. A SYSTEMLISTID of -7 gives the new
                // entry -7 and becomes -8, while a USERLISTID of 100 gives 100 and becomes 101.
                if (USERID == new Guid("{00000000-0000-0000-0000-000000000001}"))
                {
                    returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET SYSTEMLISTID = @VENDORNAMEID - 1", new Parameter[] { Parameter.New("@VENDORNAMEID", VENDORNAMEID) });
                }
                else
                {
                    returncode += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @VENDORNAMEID + 1", new Parameter[] { Parameter.New("@VENDORNAMEID", VENDORNAMEID) });
                }
            }
            else
            {
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE VENDORNAMELOOKUP SET VENDORNAME = @VENDORNAME WHERE VENDORNAMEID = @VENDORNAMEID", new Parameter[] { Parameter.New("@VENDORNAME", VENDORNAME), Parameter.New("@VENDORNAMEID", VENDORNAMEID) });

                returncode += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @VENDORNAMEID AND USERID = @USERID", new Parameter[] { Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID), Parameter.New("@VENDORNAMEID", VENDORNAMEID), Parameter.New("@USERID", USERID) });
                // A negative id also clears this user's row in SYSTEMVENDORDELETEDUSERACCESSLINK,
                // and an id of 0 or above skips this step.
                if (VENDORNAMEID < 0)
                {
                    returncode += DatabaseCalls.ExecuteNonQuery("DELETE SYSTEMVENDORDELETEDUSERACCESSLINK WHERE VENDORNAMEID = @VENDORNAMEID AND USERID = @USERID", new Parameter[] { Parameter.New("@VENDORNAMEID", VENDORNAMEID), Parameter.New("@USERID", USERID) });
                }
            }
            
            return returncode;
        }
    }
}
