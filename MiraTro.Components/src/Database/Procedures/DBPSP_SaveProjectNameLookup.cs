/*
 * Saves one project name entry in PROJECTNAMELOOKUP. It resolves the table's own id from
 * LOOKUPTABLELOOKUP_SYSTEM and then checks whether the given id already has a row. If not, it
 * inserts under the next number from LOOKUPTABLEIDGENERATOR and advances that counter. Otherwise
 * it updates the text and deletes the user's matching row in LOOKUPTABLEDELETEDUSERACCESSLINK. The
 * summed row count is returned, and the collection overload passes the final id back.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SaveProjectNameLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? projectNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@ProjectNameId"]);
      string projectName = DatabaseCalls.GetParameterValue<string>(parameters["@ProjectName"], 50);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref projectNameId, projectName, userId);
      // The collection entry for @ProjectNameId receives the id left by the typed call, which is
      // the generated number whenever a new row was inserted.
      parameters["@ProjectNameId"].Value = projectNameId;
      return result;
    }

    #endregion

    /// <summary>
    /// PROJECTNAMEID is ref so the generated id reaches the caller; USERID is used only on the
    /// update path.
    /// </summary>
    public int Execute(ref int? PROJECTNAMEID, string PROJECTNAME, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'PROJECTNAME'", null, lookupTableId);
      countColumn = new int?(-1);
      // With the PROJECTNAMEID <> 0 condition, id 0 never finds a row. Control takes the insert
      // branch only when the returned value is -1.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(PROJECTNAMEID, -1) FROM PROJECTNAMELOOKUP WHERE PROJECTNAMEID = @PROJECTNAMEID AND PROJECTNAMEID <> 0", new Parameter[] { Parameter.New("@PROJECTNAMEID", PROJECTNAMEID), }, countColumn);
      if (countColumn == -1) {
        PROJECTNAMEID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, PROJECTNAMEID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PROJECTNAMELOOKUP] ( [PROJECTNAMEID], [PROJECTNAME]) VALUES ( @PROJECTNAMEID, @PROJECTNAME)",
          new Parameter[] { Parameter.New("@PROJECTNAMEID", PROJECTNAMEID), Parameter.New("@PROJECTNAME", PROJECTNAME), });
        // The counter update must follow the insert: if the counter reads 7, the new row is stored
        // with 7 and the counter is set to 8 for the next save.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @PROJECTNAMEID + 1",
          new Parameter[] { Parameter.New("@PROJECTNAMEID", PROJECTNAMEID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE PROJECTNAMELOOKUP SET PROJECTNAME = @PROJECTNAME WHERE PROJECTNAMEID = @PROJECTNAMEID", new Parameter[] { Parameter.New("@PROJECTNAME", PROJECTNAME), Parameter.New("@PROJECTNAMEID", PROJECTNAMEID), });
        // Uses lookupTableId from the first query to narrow the delete to this lookup table, this
        // entry and this user.
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @PROJECTNAMEID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@PROJECTNAMEID", PROJECTNAMEID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
