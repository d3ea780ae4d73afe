using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  /// <summary>
  /// Inserts or updates the PHONECOMMENT row keyed by PHONECOMMENTID.
  /// </summary>
  internal class DBPSP_SavePhoneComment : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      Guid? phoneCommentId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@PhoneCommentId"]);
      Guid? lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
      DateTime? startDate = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@StartDate"]);
      DateTime? endDate = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@EndDate"]);
      string other = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
      return Execute(phoneCommentId, lineItemId, startDate, endDate, other);
    }

    #endregion

    public int Execute(Guid? PHONECOMMENTID, Guid? LINEITEMID, DateTime? STARTDATE, DateTime? ENDDATE, string OTHER) {
      int result = 0;
      int countColumn = 0;
      // A count of zero means the id is new; a null id matches no row and so always takes the
      // insert path.
      countColumn =
      (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM PHONECOMMENT WHERE PHONECOMMENTID = @PHONECOMMENTID", new Parameter[] { Parameter.New("@PHONECOMMENTID", PHONECOMMENTID), }, countColumn);
      if (countColumn == 0) {
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [PHONECOMMENT] ( [PHONECOMMENTID], [LINEITEMID], [STARTDATE], [ENDDATE], [OTHER]) VALUES ( @PHONECOMMENTID, @LINEITEMID, @STARTDATE, @ENDDATE, @OTHER)",
          new Parameter[] { Parameter.New("@PHONECOMMENTID", PHONECOMMENTID), Parameter.New("@LINEITEMID", LINEITEMID), Parameter.New("@STARTDATE", STARTDATE), Parameter.New("@ENDDATE", ENDDATE), Parameter.New("@OTHER", OTHER), });
      }
      else {
        // LINEITEMID is set only on insert, so an existing comment stays attached to its first
        // line item.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE [PHONECOMMENT] SET [STARTDATE] = @STARTDATE, [ENDDATE] = @ENDDATE, [OTHER] = @OTHER WHERE ( [PHONECOMMENTID] = @PHONECOMMENTID)",
          new Parameter[] { Parameter.New("@STARTDATE", STARTDATE), Parameter.New("@ENDDATE", ENDDATE), Parameter.New("@OTHER", OTHER), Parameter.New("@PHONECOMMENTID", PHONECOMMENTID), });
      }
      // The result is the number of rows the single insert or update touched.
      return result;
    }
  }
}
