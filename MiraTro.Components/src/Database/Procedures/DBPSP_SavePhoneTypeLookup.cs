/*
 * Saves one phone type entry in PHONETYPELOOKUP. The first step looks up this table's id in
 * LOOKUPTABLELOOKUP_SYSTEM, and an existence check on the given id then chooses between two paths.
 * A new entry takes its number from LOOKUPTABLEIDGENERATOR, which is then bumped. An existing
 * entry has its text replaced and the matching per-user link row deleted. The collection-based
 * Execute returns the final id through @PhoneTypeId.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SavePhoneTypeLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? phoneTypeId = DatabaseCalls.GetParameterValue<int?>(parameters["@PhoneTypeId"]);
      string phoneType = DatabaseCalls.GetParameterValue<string>(parameters["@PhoneType"], 24);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref phoneTypeId, phoneType, userId);
      // Copies the possibly newly generated id into the caller's parameter collection; without
      // this line the caller would never learn the number assigned to a new entry.
      parameters["@PhoneTypeId"].Value = phoneTypeId;
      return result;
    }

    #endregion

    public int Execute(ref int? PHONETYPEID, string PHONETYPE, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'PHONETYPE'", null, lookupTableId);
      countColumn = new int?(-1);
      // Because of the PHONETYPEID <> 0 condition, an id of 0 can never match an existing row. The
      // insert branch is taken only when the scalar equals -1.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(PHONETYPEID, -1) FROM PHONETYPELOOKUP WHERE PHONETYPEID = @PHONETYPEID AND PHONETYPEID <> 0", new Parameter[] { Parameter.New("@PHONETYPEID", PHONETYPEID), }, countColumn);
      if (countColumn == -1) {
        PHONETYPEID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, PHONETYPEID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PHONETYPELOOKUP] ( [PHONETYPEID], [PHONETYPE]) VALUES ( @PHONETYPEID, @PHONETYPE)",
          new Parameter[] { Parameter.New("@PHONETYPEID", PHONETYPEID), Parameter.New("@PHONETYPE", PHONETYPE), });
        // Reading the counter, inserting with that number and then storing number + 1 must happen
        // in this order: with the counter at 12, the new row gets 12 and the counter becomes 13.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @PHONETYPEID + 1",
          new Parameter[] { Parameter.New("@PHONETYPEID", PHONETYPEID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE PHONETYPELOOKUP SET PHONETYPE = @PHONETYPE WHERE PHONETYPEID = @PHONETYPEID", new Parameter[] { Parameter.New("@PHONETYPE", PHONETYPE), Parameter.New("@PHONETYPEID", PHONETYPEID), });
        // Runs only for an existing entry and removes just the row matching this lookup table,
        // this entry and this user, so the sum returned is 1 or 2 when the update hits one row.
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @PHONETYPEID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@PHONETYPEID", PHONETYPEID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
