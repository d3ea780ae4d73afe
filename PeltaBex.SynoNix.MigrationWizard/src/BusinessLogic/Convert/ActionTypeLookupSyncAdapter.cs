/*
 * Maps dbo.ActionTypeLookup, an Int ActionTypeId paired with its ActionType text, for a Sync
 * Services server provider. The constructor sets up insert, update and delete statements keyed on
 * ActionTypeId and a whole-table select, then names the table.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class ActionTypeLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Builds the commands first and then sets TableName. Neither step depends on the other,
        /// and no connection is set here.
        /// </summary>
        public ActionTypeLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // @sync_row_count receives @@rowcount, so the sync runtime sees 1 for a written row
            // and 0 when nothing was written.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ActionTypeLookup ([ActionTypeId], [ActionType]) VALUES (@ActionTypeId, @ActionType) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            // ActionTypeId is sent as an Int, the same type ActionItem uses for its ActionTypeId
            // column.
            this.InsertCommand.Parameters.Add(new SqlParameter("@ActionTypeId", SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ActionType", SqlDbType.VarChar));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ActionTypeLookup WHERE ([ActionTypeId] = @ActionTypeId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@ActionTypeId", SqlDbType.Int));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Only ActionType is set and the key stays fixed, so an update for an ID that is not
            // in the table reports 0 rows.
            this.UpdateCommand.CommandText = "UPDATE dbo.ActionTypeLookup SET [ActionType] = @ActionType WHERE ([ActionTypeId] = @ActionTypeId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ActionType", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ActionTypeId", SqlDbType.Int));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no WHERE clause, so every sync reads the full lookup table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ActionTypeLookup";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "ActionTypeLookup";
        }
    }
}
