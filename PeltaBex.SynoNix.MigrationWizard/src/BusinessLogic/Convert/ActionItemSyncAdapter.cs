/*
 * Maps the dbo.ActionItem table for a Sync Services server provider. The constructor builds
 * parameterized insert, update and delete statements keyed on ActionItemID, plus a select that
 * feeds rows outward, and then names the table the adapter serves. Each write statement reports
 * its affected-row count back through an output parameter, so the sync runtime can tell an applied
 * change from one that matched nothing.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class ActionItemSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Both initializers run here. The commands carry no connection; the owning server provider
        /// supplies one when it executes them.
        /// </summary>
        public ActionItemSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The trailing SET copies @@rowcount into the output parameter. A count of 0 tells the
            // sync runtime that no row was written, for example when a delete's ActionItemID is
            // already gone.
            this.InsertCommand.CommandText = "INSERT INTO dbo.ActionItem ([ActionItemID], [DocID], [ActionTypeId], [ActionDate], [Other], [IsCompleted]) VALUES (@ActionItemID, @DocID, @ActionTypeId, @ActionDate, @Other, @IsCompleted) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            // Each parameter name matches a column name because the runtime fills every parameter
            // from the same-named column of the changed row.
            this.InsertCommand.Parameters.Add(new SqlParameter("@ActionItemID", SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@DocID", SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ActionTypeId", SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ActionDate", SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new SqlParameter("@IsCompleted", SqlDbType.Bit));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.ActionItem WHERE ([ActionItemID] = @ActionItemID) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@ActionItemID", SqlDbType.UniqueIdentifier));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            this.UpdateCommand.CommandText = "UPDATE dbo.ActionItem SET [DocID] = @DocID, [ActionTypeId] = @ActionTypeId, [ActionDate] = @ActionDate, [Other] = @Other, [IsCompleted] = @IsCompleted WHERE ([ActionItemID] = @ActionItemID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@DocID", SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ActionTypeId", SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ActionDate", SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Other", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@IsCompleted", SqlDbType.Bit));
            // ActionItemID appears only in the WHERE clause, so an update never changes the key
            // itself. If no row has that ID, the reported count is 0.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@ActionItemID", SqlDbType.UniqueIdentifier));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // With no filter, this returns every row on each sync, so all rows are offered as
            // inserts every time.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ActionItem";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // TableName links this adapter to the sync table of the same name, so it must match
            // the client-side table.
            this.TableName = "ActionItem";
        }
    }
}
