/*
 * Sets up a Sync Framework server adapter that writes rows of dbo.LookupSynonyms. The constructor
 * fills in insert, delete and update statements keyed on LookupSynonymID, a full-table select, and
 * the table name. Parameters are bound by name from the row being applied. Every write batch ends
 * by copying @@rowcount into the @sync_row_count output parameter, so the runtime learns how many
 * rows changed.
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

  /// <summary>
  /// Each instance builds its own command objects in the constructor, and nothing is shared between
  /// adapters.
  /// </summary>
  public class LookupSynonymsSyncAdapter : SyncAdapter {

    #region Constructors
    public LookupSynonymsSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The synonym GUID comes from the incoming row rather than being generated by the server, so
      // the same value identifies the row wherever it is applied.
      this.InsertCommand.CommandText = "INSERT INTO dbo.LookupSynonyms ([LookupSynonymID], [LookupTableId], [LookupItem" +
        "Id], [LookupSynonym]) VALUES (@LookupSynonymID, @LookupTableId, @LookupItemId, " +
        "@LookupSynonym) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupSynonymID", SqlDbType.UniqueIdentifier));
      // TinyInt allows only 0 to 255 here, while LookupItemId below is an Int, so the table id has
      // the narrower range.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupItemId", SqlDbType.Int));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupSynonym", SqlDbType.VarChar));
      System.Data.SqlClient.SqlParameter paramLookupSynonymsSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupSynonymsSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramLookupSynonymsSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Matches on the GUID alone. When no row has that ID, nothing is deleted and @sync_row_count
      // comes back as 0.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.LookupSynonyms WHERE ([LookupSynonymID] = @LookupSynonymID) SET" +
        " @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupSynonymID", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLookupSynonymsSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupSynonymsSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramLookupSynonymsSyncRowCountDelete);
      #endregion

      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // All three data columns are replaced together. If the row no longer exists, the count is 0
      // rather than an error.
      this.UpdateCommand.CommandText = "UPDATE dbo.LookupSynonyms SET [LookupTableId] = @LookupTableId, [LookupItemId] " +
        "= @LookupItemId, [LookupSynonym] = @LookupSynonym WHERE ([LookupSynonymID] = @L" +
        "ookupSynonymID) SET @sync_row_count = @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupTableId", SqlDbType.TinyInt));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupItemId", SqlDbType.Int));
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupSynonym", SqlDbType.VarChar));
      // The key parameter comes after the data parameters, but binding is by name, so this order
      // does not matter.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LookupSynonymID", SqlDbType.UniqueIdentifier));
      System.Data.SqlClient.SqlParameter paramLookupSynonymsSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramLookupSynonymsSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramLookupSynonymsSyncRowCountUpdate);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // An unfiltered select, so every call returns the whole table no matter what changed since
      // an earlier pass.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.LookupSynonyms";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// At runtime the adapter is paired with its sync table through this name.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "LookupSynonyms";
    }
    #endregion
  }
}
