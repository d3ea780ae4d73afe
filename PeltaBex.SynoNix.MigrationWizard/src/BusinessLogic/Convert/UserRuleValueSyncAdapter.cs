/*
 * Configures a synchronization adapter for dbo.UserRuleValue, whose rows are identified by the
 * pair RuleValueId and UserID rather than by a single column. The constructor builds insert,
 * update and delete commands and a whole-table select, then names the table. The sync runtime
 * supplies parameter values by name and runs the commands. Each write reports its affected-row
 * count through @sync_row_count.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    /// <summary>
    /// All Synchronization adapter methods for table UserRuleValue
    /// </summary>
    public class UserRuleValueSyncAdapter : SyncAdapter {

#region  Constructor

        /// <summary>
        /// The constructor does all setup, so the instance is ready for use once it is built.
        /// </summary>
        public UserRuleValueSyncAdapter() {
            InitializeCommands();
            InitializeAdapterProperties();
        }
#endregion

#region Command Initialization
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            #region Insert Command
            
            this.InsertCommand = new SqlCommand();
            
            // All three columns are inserted. RuleValueId is Int and UserID is uniqueidentifier,
            // matching the parameters declared below.
            this.InsertCommand.CommandText = "INSERT INTO dbo.UserRuleValue ([RuleValueId], [RuleValue], [UserID]) VALUES (@Ru" +
                "leValueId, @RuleValue, @UserID) SET @sync_row_count = @@rowcount";
            
            this.InsertCommand.CommandType = CommandType.Text;

            this.InsertCommand.Parameters.Add(new SqlParameter("@RuleValueId", SqlDbType.Int));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@RuleValue", SqlDbType.VarChar));
            
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_InsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_InsertsyncRowCount.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(sp_InsertsyncRowCount);
			#endregion

            #region Delete Command
            
            this.DeleteCommand = new SqlCommand();
            
            // Both key parts must match. With rows (5, user A) and (5, user B), deleting
            // RuleValueId 5 for user A removes only the first row and reports 1.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.UserRuleValue WHERE ([RuleValueId] = @RuleValueId AND [UserID]" +
                " = @UserID) SET @sync_row_count = @@rowcount";
            
            this.DeleteCommand.CommandType = CommandType.Text;

            this.DeleteCommand.Parameters.Add(new SqlParameter("@RuleValueId", SqlDbType.Int));
            
            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            SqlParameter sp_DeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_DeletesyncRowCount.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(sp_DeletesyncRowCount);
			#endregion

            #region Update Command

            this.UpdateCommand = new SqlCommand();
            // Only RuleValue changes and the composite key stays fixed, so moving a value to
            // another user takes a delete and an insert rather than this update.
            this.UpdateCommand.CommandText = @"UPDATE dbo.UserRuleValue SET [RuleValue] = @RuleValue WHERE ([RuleValueId] = @RuleValueId AND [UserID] = @UserID) SET @sync_row_count = @@rowcount";
            
            this.UpdateCommand.CommandType = CommandType.Text;
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@RuleValue", SqlDbType.VarChar));
            
            // The key parameters come after the SET value here, which works because binding is by
            // name.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@RuleValueId", SqlDbType.Int));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier));
                        
            // The output direction returns the count captured in the batch. A 0 shows that no row
            // had that key pair.
            SqlParameter sp_UpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_UpdatesyncRowCount.Direction = ParameterDirection.Output;
            UpdateCommand.Parameters.Add(sp_UpdatesyncRowCount);
			#endregion

			#region Select New Rows Command
            SelectIncrementalInsertsCommand = new SqlCommand();
            // Selects the full table on every run, with no change filter.
            SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.UserRuleValue";
            SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            #endregion
        }
	#endregion

        #region Adapter Properties

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "UserRuleValue";
        }
        #endregion

    }
}
