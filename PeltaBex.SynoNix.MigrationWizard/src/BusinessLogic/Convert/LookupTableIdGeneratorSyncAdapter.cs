/*
 * Builds a Sync Framework server adapter for dbo.LookupTableIdGenerator, which stores pairs of Int
 * values, UserListId and SystemListId, with no separate key column. The constructor sets an
 * insert, a delete matched on both columns, a full-table select, and the table name. There is no
 * update statement, so this adapter has no way to change a pair in place.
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

  public class LookupTableIdGeneratorSyncAdapter : SyncAdapter {

    #region Constructors
    public LookupTableIdGeneratorSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // Both values are taken from the incoming row, and this statement does not compute them.
      this.InsertCommand.CommandText = "INSERT INTO dbo.LookupTableIdGenerator ([UserListId], [SystemListId]) VALUES (@" +
        "UserListId, @SystemListId) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserListId", SqlDbType.Int));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SystemListId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramLookupTableIdGeneratorSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableIdGeneratorSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramLookupTableIdGeneratorSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Both columns must match. Deleting UserListId 5 with SystemListId 7 leaves a row holding 5
      // and 8 untouched, and a pair that is not present yields @sync_row_count 0.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.LookupTableIdGenerator WHERE ([UserListId] = @UserListId AND [S" +
        "ystemListId] = @SystemListId) SET @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserListId", SqlDbType.Int));
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SystemListId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramLookupTableIdGeneratorSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableIdGeneratorSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramLookupTableIdGeneratorSyncRowCountDelete);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // A full-table read with no filter, so every stored pair is returned each time.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.LookupTableIdGenerator";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// The sync runtime looks the adapter up by this table name.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "LookupTableIdGenerator";
    }
    #endregion
  }
}
