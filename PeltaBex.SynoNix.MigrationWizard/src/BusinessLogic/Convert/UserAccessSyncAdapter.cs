/*
 * Configures a synchronization adapter for dbo.UserAccess, whose rows are keyed by the UserId
 * uniqueidentifier. The constructor fills in insert, update and delete commands and a full-table
 * select, then names the table. The sync runtime binds each parameter by name to the matching
 * column of the incoming row and executes the command. Every write statement returns its
 * affected-row count through the @sync_row_count output parameter.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    /// <summary>
    /// All Synchronization adapter methods for table UserAccess
    /// </summary>
    public class UserAccessSyncAdapter : SyncAdapter {

#region  Constructor

        /// <summary>
        /// Setup runs in the constructor, so no separate initialization call is needed before the
        /// adapter is used.
        /// </summary>
        public UserAccessSyncAdapter() {
            InitializeCommands();
            InitializeAdapterProperties();
        }
#endregion

#region Command Initialization
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            #region Insert Command
            
            this.InsertCommand = new SqlCommand();
            
            // All three columns are written. @@rowcount is captured right after the INSERT, before
            // another statement could reset it.
            this.InsertCommand.CommandText = "INSERT INTO dbo.UserAccess ([UserId], [LoginName], [DateCreated]) VALUES (@UserId" +
                ", @LoginName, @DateCreated) SET @sync_row_count = @@rowcount";
            
            this.InsertCommand.CommandType = CommandType.Text;

            this.InsertCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@LoginName", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime));
                        
            SqlParameter sp_InsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_InsertsyncRowCount.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(sp_InsertsyncRowCount);
			#endregion

            #region Delete Command
            
            this.DeleteCommand = new SqlCommand();
            
            // The delete matches on UserId alone. A GUID with no matching row gives a count of 0,
            // which the sync runtime reads as a change that was not applied.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.UserAccess WHERE ([UserId] = @UserId) SET @sync_row_count = @@r" +
                "owcount";
            
            this.DeleteCommand.CommandType = CommandType.Text;

            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_DeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_DeletesyncRowCount.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(sp_DeletesyncRowCount);
			#endregion

            #region Update Command

            this.UpdateCommand = new SqlCommand();
            // Both LoginName and DateCreated are overwritten from the incoming row, so the stored
            // creation date follows the source instead of being kept.
            this.UpdateCommand.CommandText = "UPDATE dbo.UserAccess SET [LoginName] = @LoginName, [DateCreated] = @DateCreate" +
                "d WHERE ([UserId] = @UserId) SET @sync_row_count = @@rowcount";
            
            this.UpdateCommand.CommandType = CommandType.Text;
            
            // Parameters bind by name, so the order of these Add calls need not follow the column
            // order in the SQL text.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LoginName", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_UpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_UpdatesyncRowCount.Direction = ParameterDirection.Output;
            UpdateCommand.Parameters.Add(sp_UpdatesyncRowCount);
			#endregion

			#region Select New Rows Command
            SelectIncrementalInsertsCommand = new SqlCommand();
            // Returns every row and column on each run, with no filter on what changed since the
            // last run.
            SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.UserAccess";
            SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            #endregion
        }
	#endregion

        #region Adapter Properties

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "UserAccess";
        }
        #endregion

    }
}
