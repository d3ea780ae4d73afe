/*
 * Configures a Sync Framework server adapter for dbo.MealsComment rows, which are keyed by the
 * MealsCommentId GUID and tied to a line item through LineItemId. The constructor builds
 * parameterized insert, delete and update batches, a select over the whole table, and the table
 * name. Each write batch hands its affected-row count back through the @sync_row_count output
 * parameter, and all values are bound by parameter name from the row being applied.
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

  public class MealsCommentSyncAdapter : SyncAdapter {

    #region Constructors
    public MealsCommentSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The verbatim literal keeps the whole statement on one line. The trailing SET reads
      // @@rowcount immediately after the INSERT, so it reflects only that insert.
      this.InsertCommand.CommandText =
        @"INSERT INTO dbo.MealsComment ([MealsCommentId], [LineItemId], [MealType], [Parties], [Other]) VALUES (@MealsCommentId, @LineItemId, @MealType, @Parties, @Other) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MealsCommentId", SqlDbType.UniqueIdentifier));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
      // MealType is a TinyInt, so only codes from 0 to 255 can be bound.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MealType", SqlDbType.TinyInt));
      // Parties and Other are VarChar, so their text is sent as non-Unicode characters.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Parties", SqlDbType.VarChar));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", SqlDbType.VarChar));
      System.Data.SqlClient.SqlParameter paramMealsCommentSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMealsCommentSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramMealsCommentSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Deletes by GUID only. An ID with no matching row gives @sync_row_count 0.
      this.DeleteCommand.CommandText =
        "DELETE FROM dbo.MealsComment WHERE ([MealsCommentId] = @MealsCommentId) SET @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MealsCommentId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramMealsCommentSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMealsCommentSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramMealsCommentSyncRowCountDelete);
      #endregion

      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // LineItemId is one of the updated columns, so an update can move a comment to a different
      // line item. MealsCommentId stays fixed in the WHERE clause.
      this.UpdateCommand.CommandText =
        @"UPDATE dbo.MealsComment SET [LineItemId] = @LineItemId, [MealType] = @MealType, [Parties] = @Parties, [Other] = @Other WHERE ([MealsCommentId] = @MealsCommentId) SET @sync_row_count = @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineItemId", SqlDbType.UniqueIdentifier));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MealType", SqlDbType.TinyInt));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Parties", SqlDbType.VarChar));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", SqlDbType.VarChar));
      // The key is bound by name, so its position after the data parameters does not matter.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MealsCommentId", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramMealsCommentSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMealsCommentSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramMealsCommentSyncRowCountUpdate);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // Returns all rows each time, with no change filter.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.MealsComment";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// This table name is what the sync runtime uses to pair the adapter with its table.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "MealsComment";
    }
    #endregion
  }
}
