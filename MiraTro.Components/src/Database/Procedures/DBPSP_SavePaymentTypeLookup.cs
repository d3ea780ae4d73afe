/*
 * Saves one payment type entry. An id not found in PAYMENTTYPELOOKUP gets the next number from the
 * shared LOOKUPTABLEIDGENERATOR counter and a new row. A found id has its text rewritten, and the
 * user's row for it in LOOKUPTABLEDELETEDUSERACCESSLINK is removed. The collection-based Execute
 * unpacks the named parameters, runs the typed overload and copies the final id back. The return
 * value is the summed count of affected rows.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SavePaymentTypeLookup : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      int? paymentTypeId = DatabaseCalls.GetParameterValue<int?>(parameters["@PaymentTypeId"]);
      string paymentType = DatabaseCalls.GetParameterValue<string>(parameters["@PaymentType"], 50);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      int result = Execute(ref paymentTypeId, paymentType, userId);
      // Writes back the id the typed overload may have replaced, so a caller reading
      // @PaymentTypeId afterwards sees the newly assigned number.
      parameters["@PaymentTypeId"].Value = paymentTypeId;
      return result;
    }

    #endregion

    /// <summary>
    /// PAYMENTTYPEID is passed by ref so the insert branch can hand the generated id back; on the
    /// update branch it is returned unchanged.
    /// </summary>
    public int Execute(ref int? PAYMENTTYPEID, string PAYMENTTYPE, Guid? USERID) {
      int result = 0;
      byte? lookupTableId = new byte?((byte)0);
      int? countColumn = new int?(0);
      lookupTableId =
      (byte?)DatabaseCalls.ExecuteScalar("SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'PAYMENTTYPE'", null, lookupTableId);
      countColumn = new int?(-1);
      // The filter excludes zero, so id 0 never counts as an existing row. The insert branch runs
      // only when the value that comes back equals the -1 preset.
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(PAYMENTTYPEID, -1) FROM PAYMENTTYPELOOKUP WHERE PAYMENTTYPEID = @PAYMENTTYPEID AND PAYMENTTYPEID <> 0", new Parameter[] { Parameter.New("@PAYMENTTYPEID", PAYMENTTYPEID), }, countColumn);
      if (countColumn == -1) {
        PAYMENTTYPEID =
        (int?)DatabaseCalls.ExecuteScalar("SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, PAYMENTTYPEID);
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PAYMENTTYPELOOKUP] ( [PAYMENTTYPEID], [PAYMENTTYPE]) VALUES ( @PAYMENTTYPEID, @PAYMENTTYPE)",
          new Parameter[] { Parameter.New("@PAYMENTTYPEID", PAYMENTTYPEID), Parameter.New("@PAYMENTTYPE", PAYMENTTYPE), });
        // The counter is advanced after the insert so the next save does not reuse the number:
        // with the counter at 57, the row gets 57 and the counter becomes 58.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @PAYMENTTYPEID + 1",
          new Parameter[] { Parameter.New("@PAYMENTTYPEID", PAYMENTTYPEID), });
      }
      else {
        result += DatabaseCalls.ExecuteNonQuery("UPDATE PAYMENTTYPELOOKUP SET PAYMENTTYPE = @PAYMENTTYPE WHERE PAYMENTTYPEID = @PAYMENTTYPEID", new Parameter[] { Parameter.New("@PAYMENTTYPE", PAYMENTTYPE), Parameter.New("@PAYMENTTYPEID", PAYMENTTYPEID), });
        // lookupTableId from the first query is used only here, together with USERID, so the user
        // id has no effect when a new entry is inserted.
        result += DatabaseCalls.ExecuteNonQuery("DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @PAYMENTTYPEID AND USERID = @USERID",
          new Parameter[] { Parameter.New("@LOOKUPTABLEID", lookupTableId), Parameter.New("@PAYMENTTYPEID", PAYMENTTYPEID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
