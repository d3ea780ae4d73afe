/*
 * Configures a synchronization adapter for dbo.UserProfile, a wide table whose rows are keyed by
 * the UserProfileId uniqueidentifier. The constructor builds an insert covering all 25 columns, an
 * update that rewrites the other 24 columns by key, a delete by key and a select of the whole
 * table, then sets the table name. The sync runtime fills each parameter by name from the incoming
 * row, so the SQL text and the parameter list must name the same columns. Each write statement
 * reports the rows it touched through @sync_row_count.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    /// <summary>
    /// All Synchronization adapter methods for table UserProfile
    /// </summary>
    public class UserProfileSyncAdapter : SyncAdapter {

#region  Constructor

        /// <summary>
        /// Running both steps here means an instance is complete as soon as it is constructed.
        /// </summary>
        public UserProfileSyncAdapter() {
            InitializeCommands();
            InitializeAdapterProperties();
        }
#endregion

#region Command Initialization
        /// <summary>
        /// Because of this attribute, debuggers with Just My Code enabled step over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            #region Insert Command
            
            this.InsertCommand = new SqlCommand();
            
            // The column list and the VALUES list line up one for one, 25 each. Adding a column
            // means extending both lists and adding a matching parameter below; otherwise SQL
            // Server rejects the batch for an undeclared variable.
            this.InsertCommand.CommandText = @"INSERT INTO dbo.UserProfile ([UserProfileId], [UserId], [FirstName], [LastName], [Phone1], [Phone2], [CellPhone], [FAX], [Email], [Street], [POBox], [City], [StateId], [CountryId], [PostalCode], [Web], [CompanyName], [Title], [GroupId], [LocationNameId], [EmployeeId], [SSN], [MainProfile], [DateCreated], [DateModified]) VALUES (@UserProfileId, @UserId, @FirstName, @LastName, @Phone1, @Phone2, @CellPhone, @FAX, @Email, @Street, @POBox, @City, @StateId, @CountryId, @PostalCode, @Web, @CompanyName, @Title, @GroupId, @LocationNameId, @EmployeeId, @SSN, @MainProfile, @DateCreated, @DateModified) SET @sync_row_count = @@rowcount";
            
            this.InsertCommand.CommandType = CommandType.Text;

            // UserProfileId is the key that the update and delete match on. UserId is an ordinary
            // column here and can change on update.
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserProfileId", SqlDbType.UniqueIdentifier));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
            
            // No VarChar parameter in this method has a size set, so SqlClient derives each size
            // from the value at execution.
            this.InsertCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Phone1", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Phone2", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@CellPhone", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@FAX", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Email", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Street", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@POBox", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@StateId", SqlDbType.Int));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@CountryId", SqlDbType.Int));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@PostalCode", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Web", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@CompanyName", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@Title", SqlDbType.VarChar));
            
            // GroupId is declared VarChar, so its value is passed as text, unlike StateId,
            // CountryId and LocationNameId, which are Int.
            this.InsertCommand.Parameters.Add(new SqlParameter("@GroupId", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@LocationNameId", SqlDbType.Int));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeId", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@SSN", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@MainProfile", SqlDbType.Bit));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@DateModified", SqlDbType.DateTime));
                        
            // The output direction lets the count set inside the batch flow back after execution.
            // Without it, the runtime could not see whether the row was written.
            SqlParameter sp_InsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_InsertsyncRowCount.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(sp_InsertsyncRowCount);
			#endregion

            #region Delete Command
            
            this.DeleteCommand = new SqlCommand();
            
            // The delete matches on UserProfileId only. When no profile has that value, @@rowcount
            // is 0, and that is what the runtime receives.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.UserProfile WHERE ([UserProfileId] = @UserProfileId) SET @sync_r" +
                "ow_count = @@rowcount";
            
            this.DeleteCommand.CommandType = CommandType.Text;

            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserProfileId", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_DeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_DeletesyncRowCount.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(sp_DeletesyncRowCount);
			#endregion

            #region Update Command

            this.UpdateCommand = new SqlCommand();
            // Every non-key column is rewritten, including UserId and DateCreated, so an update
            // replaces the stored row with the incoming values instead of merging them. The key
            // itself never changes.
            this.UpdateCommand.CommandText = @"UPDATE dbo.UserProfile SET [UserId] = @UserId, [FirstName] = @FirstName, [LastName] = @LastName, [Phone1] = @Phone1, [Phone2] = @Phone2, [CellPhone] = @CellPhone, [FAX] = @FAX, [Email] = @Email, [Street] = @Street, [POBox] = @POBox, [City] = @City, [StateId] = @StateId, [CountryId] = @CountryId, [PostalCode] = @PostalCode, [Web] = @Web, [CompanyName] = @CompanyName, [Title] = @Title, [GroupId] = @GroupId, [LocationNameId] = @LocationNameId, [EmployeeId] = @EmployeeId, [SSN] = @SSN, [MainProfile] = @MainProfile, [DateCreated] = @DateCreated, [DateModified] = @DateModified WHERE ([UserProfileId] = @UserProfileId) SET @sync_row_count = @@rowcount";
            
            this.UpdateCommand.CommandType = CommandType.Text;
            
            // Parameter names must match the @ names in the SQL, but their order does not matter,
            // because SqlClient binds text-command parameters by name.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Phone1", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Phone2", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CellPhone", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@FAX", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Email", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Street", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@POBox", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@StateId", SqlDbType.Int));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CountryId", SqlDbType.Int));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PostalCode", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Web", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CompanyName", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Title", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@GroupId", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LocationNameId", SqlDbType.Int));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeId", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@SSN", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@MainProfile", SqlDbType.Bit));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DateModified", SqlDbType.DateTime));
            
            // The key parameter is added last and is used only in the WHERE clause. It must still
            // be declared, or the update fails.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserProfileId", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_UpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_UpdatesyncRowCount.Direction = ParameterDirection.Output;
            UpdateCommand.Parameters.Add(sp_UpdatesyncRowCount);
			#endregion

			#region Select New Rows Command
            SelectIncrementalInsertsCommand = new SqlCommand();
            // Returns all rows of this wide table on every run, with no filter limiting it to rows
            // changed since the last synchronization.
            SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.UserProfile";
            SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            #endregion
        }
	#endregion

        #region Adapter Properties

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The sync runtime uses this name to tie the adapter to the table whose changes it
            // applies.
            this.TableName = "UserProfile";
        }
        #endregion

    }
}
