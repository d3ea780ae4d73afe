#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Represents the synchronization logic for the DataTable "ClientNameLookup".
    ///</summary>
    public class ClientNameLookupSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public ClientNameLookupSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the Command objects used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = @"INSERT INTO dbo.ClientNameLookup ([ClientNameId], [ClientName]) VALUES (@ClientNameId, @ClientName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientName", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter syncInsertRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncInsertRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncInsertRowCountParam);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.ClientNameLookup WHERE ([ClientNameId] = @ClientNameId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter syncDeleteRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncDeleteRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncDeleteRowCountParam);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.ClientNameLookup SET [ClientName] = @ClientName WHERE ([ClientNameId] = @ClientNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            global::System.Data.SqlClient.SqlParameter syncRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.ClientNameLookup";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Initializes the table name used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "ClientNameLookup";
        }
    }
}
#pragma warning restore 1591
