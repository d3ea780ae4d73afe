/*
 * Inserts or updates one SPLITCOMMENT row keyed by SPLITID. A COUNT(*) on the key picks between an
 * insert of all five columns and an update of the other four. The collection-based Execute unpacks
 * the named parameters and forwards them without writing anything back. The result is the
 * affected-row count of that single statement.
 */
using System;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
  internal class DBPSP_SaveSplitComment : IStoredProcedureReplacementNonQuery {

    #region IStoredProcedureReplacementNonQuery Members

    public int Execute(ParameterCollection parameters) {
      Guid? splitId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@SplitId"]);
      decimal? originalAmount = DatabaseCalls.GetParameterValue<decimal?>(parameters["@OriginalAmount"]);
      DateTime? dateOfSplit = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DateOfSplit"]);
      byte? numberOfSplits = DatabaseCalls.GetParameterValue<byte?>(parameters["@NumberOfSplits"]);
      string other = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);
      return Execute(splitId, originalAmount, dateOfSplit, numberOfSplits, other);
    }

    #endregion

    public int Execute(Guid? SPLITID, decimal? ORIGINALAMOUNT, DateTime? DATEOFSPLIT, byte? NUMBEROFSPLITS, string OTHER) {
      int result = 0;
      int countColumn = 0;
      countColumn =
      (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM SPLITCOMMENT WHERE SPLITID = @SPLITID", new Parameter[] { Parameter.New("@SPLITID", SPLITID), }, countColumn);
      // A count of 0 means no comment exists for this split yet, so the full row is inserted; any
      // other count goes to the update.
      if (countColumn == 0) {
        result += DatabaseCalls.ExecuteNonQuery("INSERT INTO [SPLITCOMMENT] ( [SPLITID], [ORIGINALAMOUNT], [DATEOFSPLIT], [NUMBEROFSPLITS], [OTHER]) VALUES ( @SPLITID, @ORIGINALAMOUNT, @DATEOFSPLIT, @NUMBEROFSPLITS, @OTHER)",
          new Parameter[] { Parameter.New("@SPLITID", SPLITID), Parameter.New("@ORIGINALAMOUNT", ORIGINALAMOUNT), Parameter.New("@DATEOFSPLIT", DATEOFSPLIT), Parameter.New("@NUMBEROFSPLITS", NUMBEROFSPLITS), Parameter.New("@OTHER", OTHER), });
      }
      else {
        // Every column except SPLITID is overwritten with the passed values, so the update needs
        // all four values, not just the changed ones.
        result += DatabaseCalls.ExecuteNonQuery("UPDATE [SPLITCOMMENT] SET [ORIGINALAMOUNT] = @ORIGINALAMOUNT, [DATEOFSPLIT] = @DATEOFSPLIT, [NUMBEROFSPLITS] = @NUMBEROFSPLITS, [OTHER] = @OTHER WHERE ( [SPLITID] = @SPLITID)",
          new Parameter[] { Parameter.New("@ORIGINALAMOUNT", ORIGINALAMOUNT), Parameter.New("@DATEOFSPLIT", DATEOFSPLIT), Parameter.New("@NUMBEROFSPLITS", NUMBEROFSPLITS), Parameter.New("@OTHER", OTHER), Parameter.New("@SPLITID", SPLITID), });
      }
      return result;
    }
  }
}
