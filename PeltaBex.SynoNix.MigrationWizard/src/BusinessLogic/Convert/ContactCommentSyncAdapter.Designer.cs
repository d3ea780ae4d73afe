#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Represents the synchronization logic for the DataTable "ContactComment".
    ///</summary>
    public class ContactCommentSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public ContactCommentSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the Command objects used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = @"INSERT INTO dbo.ContactComment ([ContactCommentID], [ContactID], [Other], [DescriptorId]) VALUES (@ContactCommentID, @ContactID, @Other, @DescriptorId) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            global::System.Data.SqlClient.SqlParameter syncInsertRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncInsertRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncInsertRowCountParam);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.ContactComment WHERE ([ContactCommentID] = @ContactCommentID) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncDeleteRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncDeleteRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncDeleteRowCountParam);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactComment SET [ContactID] = @ContactID, [Other] = @Other, [DescriptorId] = @DescriptorId WHERE ([ContactCommentID] = @ContactCommentID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DescriptorId", global::System.Data.SqlDbType.SmallInt));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactCommentID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.ContactComment";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Initializes the table name used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "ContactComment";
        }
    }
}
#pragma warning restore 1591
