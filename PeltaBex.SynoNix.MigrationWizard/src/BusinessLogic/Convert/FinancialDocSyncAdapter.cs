/*
 * Supplies a Microsoft Sync Framework run with the SQL for dbo.FinancialDoc, keyed by
 * FinancialDocId. It builds insert, update and delete statements that each apply one row change
 * and a select that returns the rows, then sets the table name at construction. Each write copies
 * @@rowcount into the output parameter @sync_row_count, so the runtime learns whether a row was
 * touched. The commands have no connection; the caller provides it when they run.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// State lives only in the inherited command properties and TableName, which the constructor
    /// fills once.
    /// </summary>
    public class FinancialDocSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        public FinancialDocSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Inserts all seven columns, FinancialDocId and FinancialContainerId included, so both
            // Guids reach the target as given. After a one-row insert the output count is 1.
            this.InsertCommand.CommandText = "INSERT INTO dbo.FinancialDoc ([FinancialDocId], [FinancialContainerId], [UserId]" +
                ", [Deleted], [PaymentTypeId], [DocDate], [DateModified]) VALUES (@FinancialDocId" +
                ", @FinancialContainerId, @UserId, @Deleted, @PaymentTypeId, @DocDate, @DateModif" +
                "ied) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // One parameter per placeholder, bound by name. PaymentTypeId is Int, DocDate and
            // DateModified are DateTime, and the three ids are Guids.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialContainerId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PaymentTypeId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocDate", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // Output parameter the runtime reads after execution; 0 means nothing was inserted.
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Deletes by FinancialDocId alone, with no check of other columns, so a changed target
            // row is removed as well. An absent id deletes nothing and reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.FinancialDoc WHERE ([FinancialDocId] = @FinancialDocId) SET @syn" +
                "c_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Overwrites the six non-key columns, FinancialContainerId among them, so an update
            // can move a document to another container id while FinancialDocId stays fixed. A
            // missing row reports 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.FinancialDoc SET [FinancialContainerId] = @FinancialContainerId, [Use" +
                "rId] = @UserId, [Deleted] = @Deleted, [PaymentTypeId] = @PaymentTypeId, [DocDate" +
                "] = @DocDate, [DateModified] = @DateModified WHERE ([FinancialDocId] = @Financia" +
                "lDocId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialContainerId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UserId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PaymentTypeId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DocDate", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // The key is added last, matching the WHERE clause; without it the statement fails on
            // an undeclared variable.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            // No filter or anchor, so each run returns the whole table, with every row offered as
            // an insert rather than only the new ones.
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.FinancialDoc";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // Pairs the adapter with its table in the sync; the name has no dbo schema, unlike the
            // SQL.
            this.TableName = "FinancialDoc";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
