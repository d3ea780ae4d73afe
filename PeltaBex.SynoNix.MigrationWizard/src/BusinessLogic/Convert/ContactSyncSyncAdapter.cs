#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Carries no fields: all configuration lives in properties inherited from SyncAdapter, which
    /// the sync runtime executes.
    /// </summary>
    public class ContactSyncSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// Commands and TableName are independent, so the two calls could be swapped without
        /// effect.
        /// </summary>
        public ContactSyncSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// The debugger treats this as non-user code and steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Six columns pair with six VALUES by position. Each parameter name equals its column
            // name, which lets the runtime bind values from the row being applied. @@rowcount is
            // taken right after the INSERT.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ContactSync ([ContactSyncID], [ContactID], [ExternalID], [Contact" +
                "SyncProductId], [Deleted], [LastSyncDate]) VALUES (@ContactSyncID, @ContactID, @" +
                "ExternalID, @ContactSyncProductId, @Deleted, @LastSyncDate) SET @sync_row_coun" +
                "t = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The row key: the delete and update commands find the row by this GUID alone.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            // ExternalID has no declared size, so SqlClient sizes it from each value.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExternalID", global::System.Data.SqlDbType.VarChar));
            // SmallInt, matching the id type of the ContactSyncProductLookup_SYSTEM adapter, with
            // a range of -32768 to 32767.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductId", global::System.Data.SqlDbType.SmallInt));
            // Bit carries the deleted flag as true or false.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            // SQL datetime rounds times to steps of about 3 ms, so a value read back can differ
            // slightly from the one sent.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastSyncDate", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            // Output, so the SET inside the batch fills this parameter after execution.
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Deletes only the row with this key; an unknown GUID yields @sync_row_count 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ContactSync WHERE ([ContactSyncID] = @ContactSyncID) SET @sync_r" +
                "ow_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Replaces all five non-key columns at once, so any column left unset in the
            // parameters is written as whatever value the parameter holds.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactSync SET [ContactID] = @ContactID, [ExternalID] = @ExternalID, [ContactSyncProductId] = @ContactSyncProductId, [Deleted] = @Deleted, [LastSyncDate] = @LastSyncDate WHERE ([ContactSyncID] = @ContactSyncID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExternalID", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncProductId", global::System.Data.SqlDbType.SmallInt));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastSyncDate", global::System.Data.SqlDbType.DateTime));
            // The key goes last here, but binding is by name, so the order of parameters does not
            // change the SQL.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactSyncID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Has no filter, so every run returns every row in the table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ContactSync";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must match the table's configured name for the runtime to route ContactSync changes
            // to this adapter.
            this.TableName = "ContactSync";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
