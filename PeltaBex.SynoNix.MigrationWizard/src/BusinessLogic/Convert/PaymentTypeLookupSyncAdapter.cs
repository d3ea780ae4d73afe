/*
 * Builds a Sync Framework server adapter for dbo.PaymentTypeLookup, which holds PaymentType text
 * keyed by an Int PaymentTypeId. The constructor prepares insert, delete and update batches
 * matched on that id, an unfiltered select, and the table name. Parameters are filled by name from
 * the row being applied. Every write batch sets @sync_row_count from @@rowcount so the sync
 * runtime learns the number of affected rows.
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

  public class PaymentTypeLookupSyncAdapter : SyncAdapter {

    #region Constructors
    public PaymentTypeLookupSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The id comes in with the row, so the same PaymentTypeId identifies the entry wherever it
      // is applied.
      this.InsertCommand.CommandText = "INSERT INTO dbo.PaymentTypeLookup ([PaymentTypeId], [PaymentType]) VALUES (@Pay" +
        "mentTypeId, @PaymentType) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      // An Int key, covering the full 32-bit signed range.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PaymentTypeId", SqlDbType.Int));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PaymentType", SqlDbType.VarChar));
      System.Data.SqlClient.SqlParameter paramPaymentTypeLookupSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramPaymentTypeLookupSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramPaymentTypeLookupSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Matches the id only. The PaymentType text has no effect on which row is deleted, and a
      // missing id reports 0.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.PaymentTypeLookup WHERE ([PaymentTypeId] = @PaymentTypeId) SET" +
        " @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PaymentTypeId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramPaymentTypeLookupSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramPaymentTypeLookupSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramPaymentTypeLookupSyncRowCountDelete);
      #endregion

      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // Replaces the text for an existing id. The id sits only in the WHERE clause, so it is never
      // changed here.
      this.UpdateCommand.CommandText = "UPDATE dbo.PaymentTypeLookup SET [PaymentType] = @PaymentType WHERE ([PaymentT" +
        "ypeId] = @PaymentTypeId) SET @sync_row_count = @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PaymentType", SqlDbType.VarChar));
      // The order of parameter addition does not affect binding, because SqlClient matches
      // parameters by name.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PaymentTypeId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramPaymentTypeLookupSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramPaymentTypeLookupSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramPaymentTypeLookupSyncRowCountUpdate);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // Selects the whole table each time, with no condition.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.PaymentTypeLookup";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// This name links the adapter to its table in the sync runtime.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "PaymentTypeLookup";
    }
    #endregion
  }
}
