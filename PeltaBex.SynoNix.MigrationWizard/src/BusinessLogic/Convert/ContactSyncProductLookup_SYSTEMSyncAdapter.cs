#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Only sets inherited SyncAdapter properties; the commands run when the sync runtime executes
    /// them.
    /// </summary>
    public class ContactSyncProductLookup_SYSTEMSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The setup calls touch disjoint properties, so either order gives the same adapter.
        /// </summary>
        public ContactSyncProductLookup_SYSTEMSyncAdapter() {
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
            // Parameter names equal the column names, so the runtime can bind them from the row
            // being applied. SET @sync_row_count after the INSERT captures 1 when the row lands.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ContactSyncProductLookup_SYSTEM ([ContactSyncProductId], [Contact" +
                "SyncProductName]) VALUES (@ContactSyncProductId, @ContactSyncProductName) SET @" +
                "sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // SmallInt holds -32768 to 32767. An id of 40000 cannot be sent through this parameter
            // and fails when converted.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductId", global::System.Data.SqlDbType.SmallInt));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductName", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Marked as output so the value assigned in the batch returns to the parameter after
            // execution.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Removes by id only. An id with no row returns 0 in @sync_row_count.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ContactSyncProductLookup_SYSTEM WHERE ([ContactSyncProductId] = " +
                "@ContactSyncProductId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductId", global::System.Data.SqlDbType.SmallInt));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Rewrites the name for the given id. A missing id updates nothing and reports 0.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactSyncProductLookup_SYSTEM SET [ContactSyncProductName] = @ContactSyncProductName WHERE ([ContactSyncProductId] = @ContactSyncProductId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductName", global::System.Data.SqlDbType.VarChar));
            // Added after the name parameter even though it comes last in the text; SqlClient
            // binds by name, not by position.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductId", global::System.Data.SqlDbType.SmallInt));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Unfiltered, so each execution returns the full table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ContactSyncProductLookup_SYSTEM";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The runtime pairs the adapter with the table through this name, so it must match the
            // configured table name exactly.
            this.TableName = "ContactSyncProductLookup_SYSTEM";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
