#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    ///Represents the synchronization logic for the DataTable "Contact".
    ///</summary>
    public class ContactSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        public ContactSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the Command objects used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.InsertCommand.CommandText = @"INSERT INTO dbo.Contact ([ContactID], [PrefixId], [FirstName], [MiddleName], [LastName], [SuffixId], [DisplayName], [TitleId], [Company], [AddressID], [PhoneID1], [PhoneID2], [PhoneID3], [PhoneID4], [PhoneID5], [EmailID], [UrlID], [ProjectNameId], [ClientNameId], [MeetingPointId], [ContactTypeId], [DateCreated], [DateModified], [Deleted], [Other], [UserID], [IsPublic], [ColumnComments], [Favorite]) VALUES (@ContactID, @PrefixId, @FirstName, @MiddleName, @LastName, @SuffixId, @DisplayName, @TitleId, @Company, @AddressID, @PhoneID1, @PhoneID2, @PhoneID3, @PhoneID4, @PhoneID5, @EmailID, @UrlID, @ProjectNameId, @ClientNameId, @MeetingPointId, @ContactTypeId, @DateCreated, @DateModified, @Deleted, @Other, @UserID, @IsPublic, @ColumnComments, @Favorite) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrefixId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FirstName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiddleName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuffixId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TitleId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Company", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AddressID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID1", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID2", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID3", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID4", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID5", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UrlID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPointId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactTypeId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsPublic", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Favorite", global::System.Data.SqlDbType.Bit));
            global::System.Data.SqlClient.SqlParameter syncInsertRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncInsertRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncInsertRowCountParam);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.DeleteCommand.CommandText = @"DELETE FROM dbo.Contact WHERE ([ContactID] = @ContactID) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncDeleteRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncDeleteRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncDeleteRowCountParam);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.Contact SET [PrefixId] = @PrefixId, [FirstName] = @FirstName, [MiddleName] = @MiddleName, [LastName] = @LastName, [SuffixId] = @SuffixId, [DisplayName] = @DisplayName, [TitleId] = @TitleId, [Company] = @Company, [AddressID] = @AddressID, [PhoneID1] = @PhoneID1, [PhoneID2] = @PhoneID2, [PhoneID3] = @PhoneID3, [PhoneID4] = @PhoneID4, [PhoneID5] = @PhoneID5, [EmailID] = @EmailID, [UrlID] = @UrlID, [ProjectNameId] = @ProjectNameId, [ClientNameId] = @ClientNameId, [MeetingPointId] = @MeetingPointId, [ContactTypeId] = @ContactTypeId, [DateCreated] = @DateCreated, [DateModified] = @DateModified, [Deleted] = @Deleted, [Other] = @Other, [UserID] = @UserID, [IsPublic] = @IsPublic, [ColumnComments] = @ColumnComments, [Favorite] = @Favorite WHERE ([ContactID] = @ContactID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrefixId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FirstName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiddleName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuffixId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TitleId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Company", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AddressID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID1", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID2", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID3", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID4", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneID5", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UrlID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MeetingPointId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactTypeId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Other", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsPublic", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Favorite", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactID", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter syncRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            syncRowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = @"SELECT * FROM dbo.Contact";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Initializes the table name used by this SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "Contact";
        }
    }
}
#pragma warning restore 1591
