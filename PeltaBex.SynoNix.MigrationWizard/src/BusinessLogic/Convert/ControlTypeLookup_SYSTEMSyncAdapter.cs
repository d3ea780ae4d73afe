#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Holds no state beyond the inherited SyncAdapter properties it sets.
    /// </summary>
    public class ControlTypeLookup_SYSTEMSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The order of the two calls does not matter because they set different properties.
        /// </summary>
        public ControlTypeLookup_SYSTEMSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// Non-user code to the debugger, which steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Parameter names mirror the column names for binding from the row being applied.
            // @@rowcount right after the INSERT is 1 on success.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ControlTypeLookup_SYSTEM ([ControlTypeId], [ControlType]) VALUES" +
                " (@ControlTypeId, @ControlType) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // TinyInt only holds 0 to 255, so an id such as 300 or -1 cannot be sent and fails
            // conversion.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ControlTypeId", global::System.Data.SqlDbType.TinyInt));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ControlType", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output direction returns the batch's SET value after execution.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Matches by id only; an id with no row reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ControlTypeLookup_SYSTEM WHERE ([ControlTypeId] = @ControlTypeI" +
                "d) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ControlTypeId", global::System.Data.SqlDbType.TinyInt));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Updates just the name for the given id; a missing id affects 0 rows.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ControlTypeLookup_SYSTEM SET [ControlType] = @ControlType WHERE ([ControlTypeId] = @ControlTypeId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ControlType", global::System.Data.SqlDbType.VarChar));
            // Declared last but bound by name, so the SQL text decides where it is used.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ControlTypeId", global::System.Data.SqlDbType.TinyInt));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // No filter, so all rows come back on every execution.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ControlTypeLookup_SYSTEM";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must match the configured table name so the runtime links this adapter to the table.
            this.TableName = "ControlTypeLookup_SYSTEM";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
