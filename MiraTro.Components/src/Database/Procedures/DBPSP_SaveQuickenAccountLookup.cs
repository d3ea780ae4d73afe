/*
 * Saves one Quicken account entry in QUICKENACCOUNTLOOKUP. The table's id is read from
 * LOOKUPTABLELOOKUP_SYSTEM first, and the given id is then tested for an existing row. An unknown
 * id is swapped for the next value of LOOKUPTABLEIDGENERATOR, inserted with the account text, and
 * the counter is incremented. A known id has its text replaced and this user's row in
 * LOOKUPTABLEDELETEDUSERACCESSLINK removed. The collection overload hands the final id back
 * through @QuickenAccountId.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SaveQuickenAccountLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? quickenAccountId = DatabaseCalls.GetParameterValue<int?>(parameters["@QuickenAccountId"]);
      string quickenAccount = DatabaseCalls.GetParameterValue<string>(parameters["@QuickenAccount"], 100);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref quickenAccountId, quickenAccount, userId);
      // Returns the id through the parameter collection, which matters after an insert because the
      // typed call replaced it with a generated number.
      parameters["@QuickenAccountId"].Value = quickenAccountId;
      return result;
    }

    #endregion

    /// <summary>
    /// QUICKENACCOUNTID is by ref so the generated id flows back. USERID matters only when an
    /// existing entry is updated.
    /// </summary>
    public int Execute(ref int? QUICKENACCOUNTID, string QUICKENACCOUNT, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'QUICKENACCOUNT'", null, lookupTableId);
      countColumn = new int?(-1);
      // An id of 0 is filtered out and never matches. Only a returned value of -1 leads into the
      // insert branch below.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(QUICKENACCOUNTID, -1) FROM QUICKENACCOUNTLOOKUP WHERE QUICKENACCOUNTID = @QUICKENACCOUNTID AND QUICKENACCOUNTID <> 0", new Parameter[] { Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID), }, countColumn);
      if (countColumn == -1) {
        QUICKENACCOUNTID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, QUICKENACCOUNTID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [QUICKENACCOUNTLOOKUP] ( [QUICKENACCOUNTID], [QUICKENACCOUNT]) VALUES ( @QUICKENACCOUNTID, @QUICKENACCOUNT)",
          new Parameter[] { Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID), Parameter.New("@QUICKENACCOUNT", QUICKENACCOUNT), });
        // Bumping the counter after inserting keeps each new entry's number distinct; with the
        // counter at 3, the row is stored as 3 and the counter becomes 4.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @QUICKENACCOUNTID + 1",
          new Parameter[] { Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE QUICKENACCOUNTLOOKUP SET QUICKENACCOUNT = @QUICKENACCOUNT WHERE QUICKENACCOUNTID = @QUICKENACCOUNTID", new Parameter[] { Parameter.New("@QUICKENACCOUNT", QUICKENACCOUNT), Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID), });
        // Removes just the link row that matches this lookup table's id, this entry and this user,
        // using lookupTableId from the first query.
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @QUICKENACCOUNTID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@QUICKENACCOUNTID", QUICKENACCOUNTID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
