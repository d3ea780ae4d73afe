#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Fills inherited SyncAdapter properties only; the sync runtime executes the commands.
    /// </summary>
    public class ContactTypeLookupSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The two calls set separate properties, so their order is free.
        /// </summary>
        public ContactTypeLookupSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// Hidden from stepping in the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Parameter names match the column names so the runtime can bind values from the row
            // being applied. The batch stores 1 in @sync_row_count after a successful insert.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ContactTypeLookup ([ContactTypeId], [ContactType]) VALUES (@Conta" +
                "ctTypeId, @ContactType) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactTypeId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactType", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output direction returns the batch's SET value to this parameter after the command
            // runs.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Matches by id alone. Deleting id 7 when no row 7 exists reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ContactTypeLookup WHERE ([ContactTypeId] = @ContactTypeId) SET @" +
                "sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactTypeId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Changes only the name column; a missing id affects 0 rows and reports 0.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactTypeLookup SET [ContactType] = @ContactType WHERE ([ContactTypeId] = @ContactTypeId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactType", global::System.Data.SqlDbType.VarChar));
            // Listed after @ContactType, which is harmless because SqlClient matches parameters by
            // name.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactTypeId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // No WHERE clause, so each execution returns the whole table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ContactTypeLookup";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must equal the table's configured name, since the runtime pairs the adapter with its
            // table through it.
            this.TableName = "ContactTypeLookup";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
