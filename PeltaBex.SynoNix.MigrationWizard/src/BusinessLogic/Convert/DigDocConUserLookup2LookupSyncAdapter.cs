#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    public class DigDocConUserLookup2LookupSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        public DigDocConUserLookup2LookupSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = "INSERT INTO dbo.DigDocConUserLookup2Lookup ([DigDocConUserLookup2Id], [DigDocCon" +
                "UserLookup2]) VALUES (@DigDocConUserLookup2Id, @DigDocConUserLookup2) SET @sync_" +
                "row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2Id", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = "DELETE FROM dbo.DigDocConUserLookup2Lookup WHERE ([DigDocConUserLookup2Id] = @Di" +
                "gDocConUserLookup2Id) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2Id", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = "UPDATE dbo.DigDocConUserLookup2Lookup SET [DigDocConUserLookup2] = @DigDocConUse" +
                "rLookup2 WHERE ([DigDocConUserLookup2Id] = @DigDocConUserLookup2Id) SET @sync_ro" +
                "w_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DigDocConUserLookup2Id", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigDocConUserLookup2Lookup";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "DigDocConUserLookup2Lookup";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
