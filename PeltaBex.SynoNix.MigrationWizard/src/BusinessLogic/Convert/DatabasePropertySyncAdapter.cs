#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Has no fields; it only fills properties inherited from SyncAdapter for the sync runtime to
    /// use.
    /// </summary>
    public class DatabasePropertySyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The two calls set separate properties, so they can run in either order.
        /// </summary>
        public DatabasePropertySyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// Marked so the debugger steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Parameter names equal the column names, allowing the runtime to fill them from the
            // row being applied. @@rowcount after the INSERT is 1 when the row is added.
            this.InsertCommand.CommandText = "INSERT INTO dbo.DatabaseProperty ([PropertyId], [PropertyName]) VALUES (@Propert" +
                "yId, @PropertyName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PropertyId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PropertyName", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output, so the value SET in the batch returns to this parameter.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Deletes by PropertyId alone; an id with no row reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.DatabaseProperty WHERE ([PropertyId] = @PropertyId) SET @sync_r" +
                "ow_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PropertyId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Changes only the name for the matching id. For example, PropertyId 5 with no row
            // affects 0 rows and reports 0.
            this.UpdateCommand.CommandText = @"UPDATE dbo.DatabaseProperty SET [PropertyName] = @PropertyName WHERE ([PropertyId] = @PropertyId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PropertyName", global::System.Data.SqlDbType.VarChar));
            // Listed after @PropertyName but bound by name, so the order does not matter.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PropertyId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // No filter, so every execution returns every row of the table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DatabaseProperty";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must match the configured table name for the runtime to pair this adapter with
            // dbo.DatabaseProperty.
            this.TableName = "DatabaseProperty";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
