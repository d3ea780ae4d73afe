/*
 * Supplies the Sync Framework with SQL for dbo.ExpenseReportComment rows, each identified by the
 * ExpenseReportCommentId GUID. The constructor builds insert, delete and update statements plus an
 * unfiltered select, and then names the table. Every write copies @@rowcount into @sync_row_count
 * straight away, so the framework can tell a write that touched one row from one that matched
 * nothing. An update may also move a comment to another FinancialContainerId, because that column
 * is among those it overwrites.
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
    public class ExpenseReportCommentSyncAdapter : SyncAdapter
    {
        
        public ExpenseReportCommentSyncAdapter()
        {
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
			// A verbatim string holds the whole INSERT on one line. The four columns and four
			// VALUES placeholders line up one to one.
			this.InsertCommand.CommandText = @"INSERT INTO dbo.ExpenseReportComment ([ExpenseReportCommentId], [FinancialContainerId], [ExpenseReportComment], [DescriptorId]) VALUES (@ExpenseReportCommentId, @FinancialContainerId, @ExpenseReportComment, @DescriptorId) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExpenseReportCommentId", SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new SqlParameter("@FinancialContainerId", SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExpenseReportComment", SqlDbType.VarChar));
			// SmallInt accepts -32768 to 32767, so a DescriptorId outside that range fails
			// conversion and the insert does not run.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorId", SqlDbType.SmallInt));
			// This parameter is declared Output and is not fed from row data. The SET at the end
			// of each statement fills it.
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// Only the comment's own GUID is matched. Removing a comment never touches its
			// container or any other row.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.ExpenseReportComment WHERE ([ExpenseReportCommentId] = @Expense" +
				"ReportCommentId) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ExpenseReportCommentId", SqlDbType.UniqueIdentifier));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			// The three non-key columns are all rewritten, including FinancialContainerId. For
			// example, an update carrying a new container GUID reassigns the comment, and
			// @sync_row_count still reports 1.
			this.UpdateCommand.CommandText = "UPDATE dbo.ExpenseReportComment SET [FinancialContainerId] = @FinancialContaine" +
				"rId, [ExpenseReportComment] = @ExpenseReportComment, [DescriptorId] = @Descripto" +
				"rId WHERE ([ExpenseReportCommentId] = @ExpenseReportCommentId) SET @sync_row_cou" +
				"nt = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@FinancialContainerId", SqlDbType.UniqueIdentifier));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExpenseReportComment", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorId", SqlDbType.SmallInt));
			// The key parameter comes last, as in the WHERE clause. SqlClient resolves
			// placeholders by name, so this order is kept for readability only.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExpenseReportCommentId", SqlDbType.UniqueIdentifier));
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// The select has no WHERE clause, so each call yields every comment and treats each as
			// an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ExpenseReportComment";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// Sets the table this adapter serves, matching dbo.ExpenseReportComment in the
			// commands above.
			this.TableName = "ExpenseReportComment";
		}
    }
}
