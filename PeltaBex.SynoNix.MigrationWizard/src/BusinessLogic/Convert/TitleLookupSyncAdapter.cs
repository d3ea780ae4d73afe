/*
 * Configures a synchronization adapter that applies row changes to dbo.TitleLookup, where rows are
 * keyed by the integer TitleId. The constructor builds parameterized insert, update and delete
 * statements and a select of every row, then sets the table name. The sync runtime supplies the
 * parameter values by name and runs these commands itself. Each write statement reports its
 * affected row count through an output parameter.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    /// <summary>
    /// All Synchronization adapter methods for table TitleLookup
    /// </summary>
    public class TitleLookupSyncAdapter : SyncAdapter {

#region  Constructor

        /// <summary>
        /// Both setup steps run here, so every instance has its commands and table name before any
        /// synchronization uses it.
        /// </summary>
        public TitleLookupSyncAdapter() {
            InitializeCommands();
            InitializeAdapterProperties();
        }
#endregion

#region Command Initialization
        /// <summary>
        /// Because of this attribute, a debugger with Just My Code enabled steps over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            #region Insert Command
            
            this.InsertCommand = new SqlCommand();
            
            // The SET must come directly after the INSERT, because any statement in between would
            // reset @@rowcount. A 1 means the row was written, and a 0 tells the sync runtime that
            // nothing was applied.
            this.InsertCommand.CommandText = "INSERT INTO dbo.TitleLookup ([TitleId], [Title]) VALUES (@TitleId, @Title) SET @" +
                "sync_row_count = @@rowcount";
            
            this.InsertCommand.CommandType = CommandType.Text;

            this.InsertCommand.Parameters.Add(new SqlParameter("@TitleId", SqlDbType.Int));
            
            // No size is set, so SqlClient sizes this VarChar from each value it receives.
            this.InsertCommand.Parameters.Add(new SqlParameter("@Title", SqlDbType.VarChar));
                        
            SqlParameter sp_InsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_InsertsyncRowCount.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(sp_InsertsyncRowCount);
			#endregion

            #region Delete Command
            
            this.DeleteCommand = new SqlCommand();
            
            this.DeleteCommand.CommandText = "DELETE FROM dbo.TitleLookup WHERE ([TitleId] = @TitleId) SET @sync_row_count = " +
                "@@rowcount";
            
            this.DeleteCommand.CommandType = CommandType.Text;

            this.DeleteCommand.Parameters.Add(new SqlParameter("@TitleId", SqlDbType.Int));
                        
            SqlParameter sp_DeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_DeletesyncRowCount.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(sp_DeletesyncRowCount);
			#endregion

            #region Update Command

            this.UpdateCommand = new SqlCommand();
            // Only Title changes, and TitleId is the match key. Updating TitleId 7 when no such
            // row exists affects 0 rows and reports 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.TitleLookup SET [Title] = @Title WHERE ([TitleId] = @TitleId) SET @sy" +
                "nc_row_count = @@rowcount";
            
            this.UpdateCommand.CommandType = CommandType.Text;
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Title", SqlDbType.VarChar));
            
            this.UpdateCommand.Parameters.Add(new SqlParameter("@TitleId", SqlDbType.Int));
                        
            SqlParameter sp_UpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            sp_UpdatesyncRowCount.Direction = ParameterDirection.Output;
            UpdateCommand.Parameters.Add(sp_UpdatesyncRowCount);
			#endregion

			#region Select New Rows Command
            SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no change-tracking filter, so every run returns the whole table and each
            // existing row comes back as a new row.
            SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.TitleLookup";
            SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            #endregion
        }
	#endregion

        #region Adapter Properties

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "TitleLookup";
        }
        #endregion

    }
}
