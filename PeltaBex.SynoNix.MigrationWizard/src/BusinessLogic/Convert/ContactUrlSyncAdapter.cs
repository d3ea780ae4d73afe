#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Only sets SyncAdapter properties; the commands are executed by the sync runtime.
    /// </summary>
    public class ContactUrlSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The calls set unrelated properties, so either order works.
        /// </summary>
        public ContactUrlSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// The debugger steps over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Column and parameter names match, so the runtime can fill the parameters from the
            // row being applied. @@rowcount is read directly after the INSERT.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ContactUrl ([ContactUrlID], [Url]) VALUES (@ContactUrlID, @Url) " +
                "SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactUrlID", global::System.Data.SqlDbType.UniqueIdentifier));
            // Without a size, SqlClient takes the parameter length from each URL assigned to it.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Url", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output, so the batch's SET lands in this parameter after execution.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Deletes by GUID only; a GUID with no row gives @sync_row_count 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ContactUrl WHERE ([ContactUrlID] = @ContactUrlID) SET @sync_row" +
                "_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactUrlID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Replaces the URL of the matching row. A missing key reports 0 rows.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactUrl SET [Url] = @Url WHERE ([ContactUrlID] = @ContactUrlID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Url", global::System.Data.SqlDbType.VarChar));
            // The key is added after @Url; SqlClient binds by name, so the order has no effect.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactUrlID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Unfiltered, so each run returns all rows.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ContactUrl";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must match the table's configured name for the runtime to pair this adapter with it.
            this.TableName = "ContactUrl";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
