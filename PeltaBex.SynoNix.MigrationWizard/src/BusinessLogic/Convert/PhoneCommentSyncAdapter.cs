/*
 * Tells the synchronization runtime how to read and write rows of dbo.PhoneComment on a SQL Server
 * peer. The constructor fills in the insert, delete, update and select commands and then sets the
 * table name, so a new instance needs no further calls. Each write statement returns its
 * affected-row count through the @sync_row_count output, which lets the runtime see whether a
 * change was applied. Every command finds rows by PhoneCommentId alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class PhoneCommentSyncAdapter : SyncAdapter
    {
        /// <summary>
        /// Both initializers only assign properties, so the adapter is fully set up as soon as the
        /// constructor returns.
        /// </summary>
        public PhoneCommentSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method when it is set to debug
        /// only user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The key is written from the incoming row along with the other four columns, so this
            // statement does not create the GUID itself.
            this.InsertCommand.CommandText = "INSERT INTO dbo.PhoneComment ([PhoneCommentId], [LineItemId], [StartDate], [EndDate], [Other]) VALUES (@PhoneCommentId, @LineItemId, @StartDate, @EndDate, @Other) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@PhoneCommentId", System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new SqlParameter("@LineItemId", System.Data.SqlDbType.UniqueIdentifier));
            // SmallDateTime keeps only whole minutes and covers 1900-01-01 through 2079-06-06, so
            // a start time of 10:15:42 is stored as 10:16, and a date in 2080 makes the insert
            // fail.
            this.InsertCommand.Parameters.Add(new SqlParameter("@StartDate", System.Data.SqlDbType.SmallDateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@EndDate", System.Data.SqlDbType.SmallDateTime));
            this.InsertCommand.Parameters.Add(new SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            // The runtime reads this output after the statement runs; the SET must come straight
            // after the DML, because any statement in between would reset @@rowcount.
            SqlParameter parameter24 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter24.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter24);
            this.DeleteCommand = new SqlCommand();
            // The delete matches on the key only, so the row goes even if its other columns have
            // changed; if no row has that key, the count comes back as 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.PhoneComment WHERE ([PhoneCommentId] = @PhoneCommentId) SET @sync" +
                "_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@PhoneCommentId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter25 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter25.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter25);
            this.UpdateCommand = new SqlCommand();
            // Every non-key column is overwritten, and the key is used only to find the row, so
            // this command cannot change PhoneCommentId.
            this.UpdateCommand.CommandText = @"UPDATE dbo.PhoneComment SET [LineItemId] = @LineItemId, [StartDate] = @StartDate, [EndDate] = @EndDate, [Other] = @Other WHERE ([PhoneCommentId] = @PhoneCommentId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@LineItemId", System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@StartDate", System.Data.SqlDbType.SmallDateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@EndDate", System.Data.SqlDbType.SmallDateTime));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Other", System.Data.SqlDbType.VarChar));
            // SqlCommand binds parameters by name, so the key being added last does not tie it to
            // a position in the statement.
            this.UpdateCommand.Parameters.Add(new SqlParameter("@PhoneCommentId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter26 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter26.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter26);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // There is no WHERE clause and no anchor parameter, so each pass returns every row in
            // the table.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.PhoneComment";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "PhoneComment";
        }
    }
}
