/*
 * Defines a Sync Framework server adapter for dbo.LookupTableLookup_SYSTEM, which maps a
 * LookupTableName to a TinyInt LookupTableId. The constructor builds insert, delete and update
 * statements keyed on LookupTableId, a full-table select and the table name. Each write batch sets
 * the @sync_row_count output parameter from @@rowcount, so the sync runtime sees how many rows the
 * statement changed.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
  using System;
  using System.Data;
  using System.Data.Common;
  using System.Data.SqlServerCe;
  using System.Diagnostics;
  using Microsoft.Synchronization;
  using Microsoft.Synchronization.Data;
  using Microsoft.Synchronization.Data.Server;

  public class LookupTableLookup_SYSTEMSyncAdapter : SyncAdapter {

    #region Constructors
    public LookupTableLookup_SYSTEMSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The id is supplied with the row rather than generated, so the same number refers to the
      // table wherever this row is applied.
      this.InsertCommand.CommandText = "INSERT INTO dbo.LookupTableLookup_SYSTEM ([LookupTableName], [LookupTableId]) V" +
        "ALUES (@LookupTableName, @LookupTableId) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableName", SqlDbType.VarChar));
      // TinyInt caps the id at 255, which leaves room for at most 256 distinct ids, 0 through 255.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      System.Data.SqlClient.SqlParameter paramLookupTableLookup_SYSTEMSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableLookup_SYSTEMSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramLookupTableLookup_SYSTEMSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Only the id is matched, so the name in the incoming row plays no part in choosing which
      // row is removed.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.LookupTableLookup_SYSTEM WHERE ([LookupTableId] = @LookupTable" +
        "Id) SET @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      System.Data.SqlClient.SqlParameter paramLookupTableLookup_SYSTEMSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableLookup_SYSTEMSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramLookupTableLookup_SYSTEMSyncRowCountDelete);
      #endregion

      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // Renames the table for an existing id. The id cannot change through this statement because
      // it appears only in the WHERE clause, and an unknown id reports 0.
      this.UpdateCommand.CommandText = "UPDATE dbo.LookupTableLookup_SYSTEM SET [LookupTableName] = @LookupTableName WH" +
        "ERE ([LookupTableId] = @LookupTableId) SET @sync_row_count = @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableName", SqlDbType.VarChar));
      // Named binding means the WHERE parameter can follow the SET parameter without any
      // dependence on position.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      System.Data.SqlClient.SqlParameter paramLookupTableLookup_SYSTEMSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableLookup_SYSTEMSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramLookupTableLookup_SYSTEMSyncRowCountUpdate);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // Every row is selected on each call, with no condition.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.LookupTableLookup_SYSTEM";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// Sync Framework matches the adapter to its table by this name.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "LookupTableLookup_SYSTEM";
    }
    #endregion
  }
}
