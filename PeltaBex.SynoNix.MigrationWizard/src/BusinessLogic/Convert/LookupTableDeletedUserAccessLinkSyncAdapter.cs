/*
 * Provides a Sync Framework server adapter for dbo.LookupTableDeletedUserAccessLink, whose rows
 * are identified by LookupTableId, LookupNameId and UserId taken together. The constructor sets an
 * insert, a delete, a full-table select and the table name. It sets no update statement. The
 * delete matches on all three columns the insert writes, so a given combination is either present
 * or absent. Each write batch reports its affected-row count through @sync_row_count.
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

  public class LookupTableDeletedUserAccessLinkSyncAdapter : SyncAdapter {

    #region Constructors
    public LookupTableDeletedUserAccessLinkSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // All three values come from the incoming row, and a successful insert reports a count of 1.
      this.InsertCommand.CommandText = "INSERT INTO dbo.LookupTableDeletedUserAccessLink ([LookupTableId], [LookupNameI" +
        "d], [UserId]) VALUES (@LookupTableId, @LookupNameId, @UserId) SET @sync_row_cou" +
        "nt = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      // TinyInt limits LookupTableId to 0 to 255, the same type used for it by the other lookup
      // adapters here.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupNameId", SqlDbType.Int));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLookupTableDeletedUserAccessLinkSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableDeletedUserAccessLinkSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramLookupTableDeletedUserAccessLinkSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // All three conditions must hold, so only the exact combination is removed. For example,
      // LookupTableId 3, LookupNameId 12 and one UserId delete that single link and leave other
      // users' links to name 12 in place.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.LookupTableDeletedUserAccessLink WHERE ([LookupTableId] = @Look" +
        "upTableId AND [LookupNameId] = @LookupNameId AND [UserId] = @UserId) SET @sync_" +
        "row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupNameId", SqlDbType.Int));
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLookupTableDeletedUserAccessLinkSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupTableDeletedUserAccessLinkSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramLookupTableDeletedUserAccessLinkSyncRowCountDelete);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // Returns every link row on each call. No change-tracking column is read.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.LookupTableDeletedUserAccessLink";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// This name is what ties the adapter to its table in the sync runtime.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "LookupTableDeletedUserAccessLink";
    }
    #endregion
  }
}
