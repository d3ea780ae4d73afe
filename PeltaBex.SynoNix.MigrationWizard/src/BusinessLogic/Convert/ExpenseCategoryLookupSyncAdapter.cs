/*
 * Gives the Sync Framework parameterized SQL to insert, delete, update and read rows of
 * dbo.ExpenseCategoryLookup. The constructor fills all four commands and then sets the adapter's
 * table name. Writes locate a row by the integer ExpenseCategoryId. Each write returns its
 * affected-row count through the output parameter @sync_row_count, which the framework reads once
 * the command has run.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System;
using System.Data;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class ExpenseCategoryLookupSyncAdapter : SyncAdapter
    {
        
        public ExpenseCategoryLookupSyncAdapter()
        {
            // Both steps only assign properties on this instance, so the adapter is fully set up
            // once the constructor returns.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [DebuggerNonUserCode()]
        private void InitializeCommands()
        {
			// 
			// InsertCommand
			// 
			this.InsertCommand = new SqlCommand();
			// The trailing SET copies @@rowcount before anything else can reset it, so
			// @sync_row_count is 1 when the insert succeeds.
			this.InsertCommand.CommandText = "INSERT INTO dbo.ExpenseCategoryLookup ([ExpenseCategoryId], [ExpenseCategory]) " +
				"VALUES (@ExpenseCategoryId, @ExpenseCategory) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			// Int maps to a 32-bit SQL int, so ids must lie in its signed range. A larger value
			// fails at execution time.
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExpenseCategoryId", SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExpenseCategory", SqlDbType.VarChar));
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// When no row has the given id, @@rowcount is 0, so @sync_row_count reports 0 instead
			// of raising an error.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.ExpenseCategoryLookup WHERE ([ExpenseCategoryId] = @ExpenseCate" +
				"goryId) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ExpenseCategoryId", SqlDbType.Int));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			// Only the category text changes; the id in the WHERE clause picks the row and is
			// never rewritten.
			this.UpdateCommand.CommandText = "UPDATE dbo.ExpenseCategoryLookup SET [ExpenseCategory] = @ExpenseCategory WHERE" +
				" ([ExpenseCategoryId] = @ExpenseCategoryId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			// The text parameter is added before the id, the same order as in the SQL, although
			// SqlClient matches by name.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExpenseCategory", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExpenseCategoryId", SqlDbType.Int));
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// Without a filter, every row in the table comes back on each pass, and each is
			// offered as an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ExpenseCategoryLookup";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// This is the table name the adapter reports, and it matches the table used in every
			// command above.
			this.TableName = "ExpenseCategoryLookup";
		}
    }
}
