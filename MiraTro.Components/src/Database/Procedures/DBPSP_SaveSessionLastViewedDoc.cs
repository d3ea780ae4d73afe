/*
 * Records that a user viewed a document of a given type. A row is added to SESSIONLASTVIEWEDDOC
 * only when the same document, type and user triple is not already there. The collection-based
 * Execute just unpacks the three named parameters and forwards them.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SaveSessionLastViewedDoc : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      Guid? docId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DocId"]);
      byte? documentTypeId = DatabaseCalls.GetParameterValue<byte?>(parameters["@DocumentTypeId"]);
      Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
      return Execute(docId, documentTypeId, userId);
    }

    #endregion

    public int Execute(Guid? DOCID, byte? DOCUMENTTYPEID, Guid? USERID) {
      int result = 0;
      int? countColumn = new int?(0);
      countColumn =
      (int?)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM SESSIONLASTVIEWEDDOC WHERE DOCID = @DOCID AND DOCUMENTTYPEID = @DOCUMENTTYPEID AND USERID = @USERID", new Parameter[] { Parameter.New("@DOCID", DOCID), Parameter.New("@DOCUMENTTYPEID", DOCUMENTTYPEID), Parameter.New("@USERID", USERID), }, countColumn);
      // There is no update branch. When the triple already exists, nothing is written and the
      // method returns 0, so repeating the call adds no further rows.
      if (countColumn == 0) {
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO SESSIONLASTVIEWEDDOC (DOCID, DOCUMENTTYPEID, USERID) VALUES (@DOCID, @DOCUMENTTYPEID, @USERID)",
          new Parameter[] { Parameter.New("@DOCID", DOCID), Parameter.New("@DOCUMENTTYPEID", DOCUMENTTYPEID), Parameter.New("@USERID", USERID), });
      }
      return result;
    }
  }
}
