/*
 * Sets up a Sync Framework server adapter for dbo.MeetingPointLookup, a lookup of MeetingPoint
 * text values keyed by an Int MeetingPointId. The constructor creates insert, delete and update
 * text commands bound by parameter name, plus a select of every row, and then assigns the table
 * name. Each write batch reports its affected-row count through @sync_row_count, so the runtime
 * can tell whether a row was written.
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

  public class MeetingPointLookupSyncAdapter : SyncAdapter {

    #region Constructors
    public MeetingPointLookupSyncAdapter() {
      this.InitializeCommands();
      this.InitializeAdapterProperties();
    }
    #endregion

    #region Initializers
    [DebuggerNonUserCode()]
    private void InitializeCommands() {
      #region InsertCommand
      this.InsertCommand = new System.Data.SqlClient.SqlCommand();
      // The id is passed in explicitly with the row rather than produced by this statement.
      this.InsertCommand.CommandText = "INSERT INTO dbo.MeetingPointLookup ([MeetingPointId], [MeetingPoint]) VALUES (@" +
        "MeetingPointId, @MeetingPoint) SET @sync_row_count = @@rowcount";
      this.InsertCommand.CommandType = CommandType.Text;
      // MeetingPointId is an Int, so it spans the 32-bit signed range, unlike the TinyInt ids used
      // by some other lookups in this namespace.
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPointId", SqlDbType.Int));
      this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPoint", SqlDbType.VarChar));
      System.Data.SqlClient.SqlParameter paramMeetingPointLookupSyncRowCountInsert = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMeetingPointLookupSyncRowCountInsert.Direction = ParameterDirection.Output;
      this.InsertCommand.Parameters.Add(paramMeetingPointLookupSyncRowCountInsert);
      #endregion

      #region DeleteCommand
      this.DeleteCommand = new System.Data.SqlClient.SqlCommand();
      // Removes by id alone. If no row has that id, the count reported is 0.
      this.DeleteCommand.CommandText = "DELETE FROM dbo.MeetingPointLookup WHERE ([MeetingPointId] = @MeetingPointId) S" +
        "ET @sync_row_count = @@rowcount";
      this.DeleteCommand.CommandType = CommandType.Text;
      this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPointId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramMeetingPointLookupSyncRowCountDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMeetingPointLookupSyncRowCountDelete.Direction = ParameterDirection.Output;
      this.DeleteCommand.Parameters.Add(paramMeetingPointLookupSyncRowCountDelete);
      #endregion

      #region UpdateCommand
      this.UpdateCommand = new System.Data.SqlClient.SqlCommand();
      // Only the text column changes. An id that matches no row writes nothing and gives a count
      // of 0.
      this.UpdateCommand.CommandText = "UPDATE dbo.MeetingPointLookup SET [MeetingPoint] = @MeetingPoint WHERE ([Meeti" +
        "ngPointId] = @MeetingPointId) SET @sync_row_count = @@rowcount";
      this.UpdateCommand.CommandType = CommandType.Text;
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPoint", SqlDbType.VarChar));
      // Binding is by name, so placing the id after the text parameter is harmless.
      this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPointId", SqlDbType.Int));
      System.Data.SqlClient.SqlParameter paramMeetingPointLookupSyncRowCountUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
      paramMeetingPointLookupSyncRowCountUpdate.Direction = ParameterDirection.Output;
      this.UpdateCommand.Parameters.Add(paramMeetingPointLookupSyncRowCountUpdate);
      #endregion

      #region SelectIncrementalInsertsCommand
      this.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
      // Reads the entire lookup on every call.
      this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.MeetingPointLookup";
      this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
      #endregion

    }

    /// <summary>
    /// Sync Framework pairs the adapter with its table by this name.
    /// </summary>
    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties() {
      // Runtime
      this.TableName = "MeetingPointLookup";
    }
    #endregion
  }
}
