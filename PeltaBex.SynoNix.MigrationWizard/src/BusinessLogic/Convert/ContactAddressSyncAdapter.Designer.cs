#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Represents the synchronization logic for the DataTable "ContactAddress".
    ///</summary>
    public class ContactAddressSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public ContactAddressSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the Command objects used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = @"INSERT INTO dbo.ContactAddress ([ContactAddressID], [Street1], [Street2], [CityId], [StateId], [CountryId], [ZIP]) VALUES (@ContactAddressID, @Street1, @Street2, @CityId, @StateId, @CountryId, @ZIP) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactAddressID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Street1", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Street2", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CityId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CountryId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ZIP", global::System.Data.SqlDbType.VarChar));
            global::System.Data.SqlClient.SqlParameter syncInsertRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncInsertRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncInsertRowCountParam);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.ContactAddress WHERE ([ContactAddressID] = @ContactAddressID) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactAddressID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncDeleteRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncDeleteRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncDeleteRowCountParam);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.ContactAddress SET [Street1] = @Street1, [Street2] = @Street2, [CityId] = @CityId, [StateId] = @StateId, [CountryId] = @CountryId, [ZIP] = @ZIP WHERE ([ContactAddressID] = @ContactAddressID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Street1", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Street2", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CityId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CountryId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ZIP", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactAddressID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.ContactAddress";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Initializes the table name used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "ContactAddress";
        }
    }
}
#pragma warning restore 1591
