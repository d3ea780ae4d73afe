/*
 * Maps dbo.AuthorLookup, an Int AuthorId with its Author text, for a Sync Services server
 * provider. It sets up parameterized insert, update and delete statements keyed on AuthorId, a
 * whole-table select, and the table name.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class AuthorLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Sets up the commands and then TableName. No connection is assigned; the server provider
        /// supplies it at sync time.
        /// </summary>
        public AuthorLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The trailing SET hands @@rowcount to the runtime, so 1 means the author row was
            // inserted.
            this.InsertCommand.CommandText = "INSERT INTO dbo.AuthorLookup ([AuthorId], [Author]) VALUES (@AuthorId, @Author) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@AuthorId", SqlDbType.Int));
            // No size is given for this VarChar, so SqlClient takes the length from each value
            // when the command runs.
            this.InsertCommand.Parameters.Add(new SqlParameter("@Author", SqlDbType.VarChar));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.AuthorLookup WHERE ([AuthorId] = @AuthorId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            // A delete needs only the key. A missing AuthorId yields a @sync_row_count of 0.
            this.DeleteCommand.Parameters.Add(new SqlParameter("@AuthorId", SqlDbType.Int));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Only the Author text changes. AuthorId selects the row and is never rewritten.
            this.UpdateCommand.CommandText = "UPDATE dbo.AuthorLookup SET [Author] = @Author WHERE ([AuthorId] = @AuthorId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@Author", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@AuthorId", SqlDbType.Int));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // The unfiltered select returns the whole table on every sync.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.AuthorLookup";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Links the adapter to the AuthorLookup sync table.
            this.TableName = "AuthorLookup";
        }
    }
}
