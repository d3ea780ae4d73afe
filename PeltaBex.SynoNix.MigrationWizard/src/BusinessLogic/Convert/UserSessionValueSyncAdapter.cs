/*
 * Configures a synchronization adapter for dbo.UserSessionValue, keyed by the pair SessionValueId
 * and UserID. The constructor builds insert, update and delete commands and a whole-table select,
 * then sets the table name. The sync runtime binds values by parameter name and executes the
 * commands. Each write statement sets @sync_row_count from @@rowcount immediately after it runs,
 * since any later statement would reset that value.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    /// <summary>
    /// All Synchronization adapter methods for table UserSessionValue
    /// </summary>
    public class UserSessionValueSyncAdapter : SyncAdapter {

#region  Constructor

        /// <summary>
        /// Both setup calls run here, so construction alone gives a configured adapter.
        /// </summary>
        public UserSessionValueSyncAdapter() {
            InitializeCommands();
            InitializeAdapterProperties();
        }
#endregion

#region Command Initialization
        /// <summary>
        /// The attribute makes debuggers with Just My Code enabled step over this setup method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            #region Insert Command
            
            this.InsertCommand = new SqlCommand();
            
            // The three adjoining string pieces form one batch. A split inside a word, such as
            // @@row and count, is only line wrapping and does not change the SQL.
            this.InsertCommand.CommandText = "INSERT INTO dbo.UserSessionValue ([SessionValueId], [SessionValue], [UserID]) V" +
                "ALUES (@SessionValueId, @SessionValue, @UserID) SET @sync_row_count = @@row" +
                "count";
            
            this.InsertCommand.CommandType = CommandType.Text;

            this.InsertCommand.Parameters.Add(new SqlParameter("@SessionValueId", SqlDbType.Int));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@SessionValue", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_InsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_InsertsyncRowCount.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(sp_InsertsyncRowCount);
			#endregion

            #region Delete Command
            
            this.DeleteCommand = new SqlCommand();
            
            // Both key parts are needed. With rows (3, user A) and (3, user B), a delete for
            // SessionValueId 3 and user B removes one row and reports 1, while (3, user C) reports
            // 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.UserSessionValue WHERE ([SessionValueId] = @SessionValueId AND" +
                " [UserID] = @UserID) SET @sync_row_count = @@rowcount";
            
            this.DeleteCommand.CommandType = CommandType.Text;

            this.DeleteCommand.Parameters.Add(new SqlParameter("@SessionValueId", SqlDbType.Int));
            
            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_DeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_DeletesyncRowCount.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(sp_DeletesyncRowCount);
			#endregion

            #region Update Command

            this.UpdateCommand = new SqlCommand();
            // Rewrites SessionValue only. Neither key column is touched, so the row keeps its
            // identity.
            this.UpdateCommand.CommandText = "UPDATE dbo.UserSessionValue SET [SessionValue] = @SessionValue WHERE ([SessionV" +
                "alueId] = @SessionValueId AND [UserID] = @UserID) SET @sync_row_count = @@ro" +
                "wcount";
            
            this.UpdateCommand.CommandType = CommandType.Text;
            
            // This VarChar has no size set, so SqlClient sizes it from each value passed in.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@SessionValue", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@SessionValueId", SqlDbType.Int));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_UpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_UpdatesyncRowCount.Direction = ParameterDirection.Output;
            UpdateCommand.Parameters.Add(sp_UpdatesyncRowCount);
			#endregion

			#region Select New Rows Command
            SelectIncrementalInsertsCommand = new SqlCommand();
            // Returns every row on each run; nothing limits it to rows changed since the last
            // synchronization.
            SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.UserSessionValue";
            SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            #endregion
        }
	#endregion

        #region Adapter Properties

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "UserSessionValue";
        }
        #endregion

    }
}
