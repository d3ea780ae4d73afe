/*
 * Saves one purpose name entry in PURPOSENAMELOOKUP. The table's id comes from
 * LOOKUPTABLELOOKUP_SYSTEM, and an existence check on the given id picks the path. A missing id is
 * replaced by the next value of the shared LOOKUPTABLEIDGENERATOR counter, inserted, and the
 * counter moves on by one. An existing id gets its text updated and the user's link row in
 * LOOKUPTABLEDELETEDUSERACCESSLINK deleted. The collection overload reports the final id through
 * @PurposeNameId.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SavePurposeNameLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? purposeNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@PurposeNameId"]);
      string purposeName = DatabaseCalls.GetParameterValue<string>(parameters["@PurposeName"], 50);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref purposeNameId, purposeName, userId);
      // Pushes the id back into the collection so a caller that passed an unknown id learns the
      // number actually stored.
      parameters["@PurposeNameId"].Value = purposeNameId;
      return result;
    }

    #endregion

    /// <summary>
    /// PURPOSENAMEID is ref because the insert branch overwrites it with the generated id; the
    /// update branch keeps the caller's value.
    /// </summary>
    public int Execute(ref int? PURPOSENAMEID, string PURPOSENAME, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'PURPOSENAME'", null, lookupTableId);
      countColumn = new int?(-1);
      // Zero is excluded by the filter and so is never an existing row. The branch below inserts
      // only when the returned value equals the -1 preset.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(PURPOSENAMEID, -1) FROM PURPOSENAMELOOKUP WHERE PURPOSENAMEID = @PURPOSENAMEID AND PURPOSENAMEID <> 0", new Parameter[] { Parameter.New("@PURPOSENAMEID", PURPOSENAMEID), }, countColumn);
      if (countColumn == -1) {
        PURPOSENAMEID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, PURPOSENAMEID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PURPOSENAMELOOKUP] ( [PURPOSENAMEID], [PURPOSENAME]) VALUES ( @PURPOSENAMEID, @PURPOSENAME)",
          new Parameter[] { Parameter.New("@PURPOSENAMEID", PURPOSENAMEID), Parameter.New("@PURPOSENAME", PURPOSENAME), });
        // Storing id + 1 right after the insert keeps numbers unique across later saves; a counter
        // of 100 produces a row with 100 and a counter of 101.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @PURPOSENAMEID + 1",
          new Parameter[] { Parameter.New("@PURPOSENAMEID", PURPOSENAMEID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE PURPOSENAMELOOKUP SET PURPOSENAME = @PURPOSENAME WHERE PURPOSENAMEID = @PURPOSENAMEID", new Parameter[] { Parameter.New("@PURPOSENAME", PURPOSENAME), Parameter.New("@PURPOSENAMEID", PURPOSENAMEID), });
        // Only reached for an existing entry. It deletes the single link row for this lookup
        // table, entry and user, so the result is the update count plus 0 or 1.
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @PURPOSENAMEID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@PURPOSENAMEID", PURPOSENAMEID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
