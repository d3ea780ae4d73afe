#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Holds no state of its own: it only fills in properties inherited from SyncAdapter, and the
    /// sync runtime that holds the adapter executes them.
    /// </summary>
    public class ContactPhoneSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// The two setup calls set separate properties, so their order does not matter. After both,
        /// the adapter carries four commands and a TableName.
        /// </summary>
        public ContactPhoneSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// Makes the debugger step over this setup code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // The base properties are typed IDbCommand. No connection or transaction is set, and a
            // SqlCommand needs one before it can execute.
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Columns and VALUES pair by position. Parameter names mirror column names, which lets
            // the runtime fill them from the row being applied. @@rowcount is read right after the
            // INSERT, so a successful insert yields 1.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ContactPhone ([ContactPhoneID], [PhoneTypeId], [SimpleNumber]) VAL" +
                "UES (@ContactPhoneID, @PhoneTypeId, @SimpleNumber) SET @sync_row_count = @@rowcoun" +
                "t";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactPhoneID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PhoneTypeId", global::System.Data.SqlDbType.Int));
            // No size is given, so SqlClient sizes the parameter from each value assigned to it.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SimpleNumber", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Output direction makes the value SET inside the batch readable from this parameter
            // once the command has run.
            InsertCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter1);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Matches on the key alone. A GUID with no row leaves @sync_row_count at 0, while a
            // matching GUID gives the number of rows removed, for example 1.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ContactPhone WHERE ([ContactPhoneID] = @ContactPhoneID) SET @syn" +
                "c_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactPhoneID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter1);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Overwrites both non-key columns of the row whose ContactPhoneID matches. The
            // parameters are added in a different order than they appear in the text, which is
            // harmless because SqlClient binds them by name.
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactPhone SET [PhoneTypeId] = @PhoneTypeId, [SimpleNumber] = @SimpleNumber WHERE ([ContactPhoneID] = @ContactPhoneID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PhoneTypeId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SimpleNumber", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ContactPhoneID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter1.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter1);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // There is no WHERE clause, so every run returns every row and column of the table,
            // whatever was sent before.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ContactPhone";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Must equal the name the table is registered under in the sync configuration, or this
            // adapter is not paired with it.
            this.TableName = "ContactPhone";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
