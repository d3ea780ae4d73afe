/*
 * Saves one name prefix in PREFIXLOOKUP. The given id is checked first: an unknown id gets a
 * generated number from the shared LOOKUPTABLEIDGENERATOR counter and a new row. A known id gets
 * its text rewritten and the user's link row for it in LOOKUPTABLEDELETEDUSERACCESSLINK deleted.
 * The collection overload forwards the named parameters and writes the final id back to @PrefixId.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SavePrefixLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? prefixId = DatabaseCalls.GetParameterValue<int?>(parameters["@PrefixId"]);
      string prefix = DatabaseCalls.GetParameterValue<string>(parameters["@Prefix"], 10);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref prefixId, prefix, userId);
      parameters["@PrefixId"].Value = prefixId;
      return result;
    }

    #endregion

    /// <summary>
    /// PREFIXID is by ref because the insert branch replaces it with the generated number; the
    /// update branch leaves it as given.
    /// </summary>
    public int Execute(ref int? PREFIXID, string PREFIX, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'PREFIX'", null, lookupTableId);
      countColumn = new int?(-1);
      // Ids equal to 0 are filtered out, so they are never treated as existing. Only a returned
      // value of -1 sends control into the insert branch.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(PREFIXID, -1) FROM PREFIXLOOKUP WHERE PREFIXID = @PREFIXID AND PREFIXID <> 0", new Parameter[] { Parameter.New("@PREFIXID", PREFIXID), }, countColumn);
      if (countColumn == -1) {
        PREFIXID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, PREFIXID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PREFIXLOOKUP] ( [PREFIXID], [PREFIX]) VALUES ( @PREFIXID, @PREFIX)",
          new Parameter[] { Parameter.New("@PREFIXID", PREFIXID), Parameter.New("@PREFIX", PREFIX), });
        // Bumping the counter after the insert makes the next new lookup entry get a different
        // number; a counter of 40 yields a row with id 40 and leaves 41 behind.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @PREFIXID + 1",
          new Parameter[] { Parameter.New("@PREFIXID", PREFIXID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE PREFIXLOOKUP SET PREFIX = @PREFIX WHERE PREFIXID = @PREFIXID", new Parameter[] { Parameter.New("@PREFIX", PREFIX), Parameter.New("@PREFIXID", PREFIXID), });
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @PREFIXID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@PREFIXID", PREFIXID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
