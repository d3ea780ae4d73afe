/*
 * Configures a Sync Framework server adapter for the dbo.LodgingComment table, keyed by the
 * LodgingCommentId GUID. The constructor builds parameterized SQL Server text commands for insert,
 * delete, update and select, then sets the table name the adapter serves. Values are bound by
 * parameter name, so each @name must match a column of the row being applied. Each write batch
 * copies @@rowcount into the @sync_row_count output parameter, which lets the sync runtime see
 * whether the statement touched a row.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert  {
  using System;
  using System.Data;
  using System.Data.Common;
  using System.Data.SqlServerCe;
  using System.Diagnostics;
  using Microsoft.Synchronization;
  using Microsoft.Synchronization.Data;
  using Microsoft.Synchronization.Data.Server;
  
  /// <summary>
  /// Holds no state of its own beyond the commands and table name inherited from SyncAdapter, and
  /// all of them are set once in the constructor.
  /// </summary>
  public class LodgingCommentSyncAdapter : SyncAdapter  {
    
    #region Constructors
    public LodgingCommentSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion
    
    #region Initializers
    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over this setup. No Connection is assigned to
    /// any command in this class.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The SET runs in the same batch directly after the INSERT, so @@rowcount still holds that
      // statement's count: 1 when the row is added.
      this.InsertCommand.CommandText = "INSERT INTO dbo.LodgingComment ([LodgingCommentId], [LineItemId], [NightlyRate]" +
        ", [NumberNights], [Other], [OtherCharges]) VALUES (@LodgingCommentId, @LineItemId" +
        ", @NightlyRate, @NumberNights, @Other, @OtherCharges) SET @sync_row_count = @@r" +
        "owcount";
      this.InsertCommand.CommandType = CommandType.Text;
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LodgingCommentId", SqlDbType.UniqueIdentifier));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NightlyRate", SqlDbType.Decimal));
      // TinyInt holds 0 to 255, so a night count such as 300 cannot be bound to this parameter.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumberNights", SqlDbType.TinyInt));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", SqlDbType.VarChar));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OtherCharges", SqlDbType.Decimal));
      // Output direction lets the value set inside the batch come back to the caller after
      // execution. Without it, the count would never leave the server.
      System.Data.SqlClient.SqlParameter paramLodgingCommentSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLodgingCommentSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramLodgingCommentSyncRowCountInsert);
      #endregion
      
      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Matches on the key only, so the row is removed even if its other columns differ. A key
      // with no row deletes nothing and reports 0.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.LodgingComment WHERE ([LodgingCommentId] = @LodgingCommentId) S" +
        "ET @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LodgingCommentId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLodgingCommentSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLodgingCommentSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramLodgingCommentSyncRowCountDelete);
      #endregion
      
      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // Every non-key column is overwritten from the incoming row. LodgingCommentId appears only
      // in the WHERE clause, so this statement never changes the key.
      this.UpdateCommand.CommandText = "UPDATE dbo.LodgingComment SET [LineItemId] = @LineItemId, [NightlyRate] = @Nigh" +
        "tlyRate, [NumberNights] = @NumberNights, [Other] = @Other, [OtherCharges] = @Ot" +
        "herCharges WHERE ([LodgingCommentId] = @LodgingCommentId) SET @sync_row_count =" +
        " @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NightlyRate", SqlDbType.Decimal));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumberNights", SqlDbType.TinyInt));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", SqlDbType.VarChar));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OtherCharges", SqlDbType.Decimal));
      // SqlClient binds by name, so adding the key parameter after the SET parameters has no
      // effect on the SQL.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LodgingCommentId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLodgingCommentSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLodgingCommentSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramLodgingCommentSyncRowCountUpdate);
      #endregion
      
      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // No filter or anchor is applied, so each call returns every row of the table.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.LodgingComment";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion
      
    }

    /// <summary>
    /// Sync Framework pairs this adapter with the table being synchronized by its TableName.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "LodgingComment";
    }
    #endregion
  }
}
