/*
 * Builds the SQL Server commands a Sync Framework server provider uses on dbo.DigitalDocComment,
 * whose rows are keyed by the GUID DigitalDocCommentId and carry a DigitalDocId plus three VarChar
 * text fields. The constructor sets up insert, delete and update statements, a select that returns
 * the whole table, and then TableName. Each write statement ends by copying @@rowcount into the
 * output @sync_row_count, which the provider reads to see whether the row was applied. Every @name
 * in the SQL text needs a parameter of the same name, because values are bound by name from each
 * change row.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    public class DigitalDocCommentSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// Neither initializer depends on the other's result, so the order of these two calls has
        /// no effect in this code.
        /// </summary>
        public DigitalDocCommentSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // The command is created without a connection, which the code that runs it has to
            // attach.
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Five columns are paired with five parameters in the same order; adding a column to
            // one list only breaks the statement. @@rowcount has to be copied right after the
            // INSERT, because any statement in between would reset it.
            this.InsertCommand.CommandText = "INSERT INTO dbo.DigitalDocComment ([DigitalDocCommentId], [DigitalDocId], [Notes" +
                "], [Address], [Attendees]) VALUES (@DigitalDocCommentId, @DigitalDocId, @Notes, " +
                "@Address, @Attendees) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // UniqueIdentifier parameters take Guid values.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            // DigitalDocId has the same name and GUID type as the key that DigitalDocSyncAdapter
            // writes, so a comment row carries the id of a DigitalDoc row.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            // Notes, Address and Attendees are VarChar without a Size, so SqlClient sizes each
            // value as it is sent.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Notes", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Address", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Attendees", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Rows are matched on DigitalDocCommentId alone; an id that is absent deletes nothing
            // and the count comes back as 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.DigitalDocComment WHERE ([DigitalDocCommentId] = @DigitalDocComm" +
                "entId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // All four non-key columns are overwritten and only the key is compared, so the last
            // change applied replaces the whole row; a missing key gives a count of 0 instead of
            // an error.
            this.UpdateCommand.CommandText = "UPDATE dbo.DigitalDocComment SET [DigitalDocId] = @DigitalDocId, [Notes] = @Note" +
                "s, [Address] = @Address, [Attendees] = @Attendees WHERE ([DigitalDocCommentId] =" +
                " @DigitalDocCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Notes", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Address", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Attendees", global::System.Data.SqlDbType.VarChar));
            // The key is added last because it is only used in the WHERE clause; by-name binding
            // makes that order harmless.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigitalDocCommentId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // No anchor condition limits this select, so every call reports the full table as
            // inserts.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigitalDocComment";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This name must equal the sync table's name, since the provider uses it to pick this
            // adapter.
            this.TableName = "DigitalDocComment";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
