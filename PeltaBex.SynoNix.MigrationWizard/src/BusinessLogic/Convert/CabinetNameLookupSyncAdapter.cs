/*
 * Maps dbo.CabinetNameLookup, an Int CabinetNameId with its CabinetName text, for a Sync Services
 * server provider. Insert, update and delete are keyed on CabinetNameId and report their row
 * counts through @sync_row_count, and a whole-table select supplies outgoing rows.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class CabinetNameLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Builds the commands, then names the table. No connection is set here.
        /// </summary>
        public CabinetNameLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // @@rowcount is copied into the output parameter, so the runtime reads 1 on success
            // and 0 when no row was written.
            this.InsertCommand.CommandText = "INSERT INTO dbo.CabinetNameLookup ([CabinetNameId], [CabinetName]) VALUES (@CabinetNameId, @CabinetName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@CabinetNameId", SqlDbType.Int));
            // The parameter name equals the column name, which is how the runtime finds the value
            // to bind.
            this.InsertCommand.Parameters.Add(new SqlParameter("@CabinetName", SqlDbType.VarChar));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.CabinetNameLookup WHERE ([CabinetNameId] = @CabinetNameId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            // The key alone identifies the row to remove. If it is already gone, the count is 0.
            this.DeleteCommand.Parameters.Add(new SqlParameter("@CabinetNameId", SqlDbType.Int));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Rewrites only CabinetName. An update for an ID that is not present reports 0 rows.
            this.UpdateCommand.CommandText = "UPDATE dbo.CabinetNameLookup SET [CabinetName] = @CabinetName WHERE ([CabinetNameId] = @CabinetNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CabinetName", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CabinetNameId", SqlDbType.Int));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // Has no filter, so each sync reads every cabinet name.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.CabinetNameLookup";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Must match the name of the sync table this adapter serves.
            this.TableName = "CabinetNameLookup";
        }
    }
}
