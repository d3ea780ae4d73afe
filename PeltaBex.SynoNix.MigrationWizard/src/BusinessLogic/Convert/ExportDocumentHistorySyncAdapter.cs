/*
 * Lets the Sync Framework write and read dbo.ExportDocumentHistory, whose rows are keyed by the
 * HistoryId GUID. The constructor first builds four parameterized commands and then sets the table
 * name. Insert carries all seven columns, update rewrites the six that are not the key, and delete
 * matches on HistoryId alone. Each write copies @@rowcount into the output parameter
 * @sync_row_count, which the framework reads after the command runs. The select hands back the
 * entire table.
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
    public class ExportDocumentHistorySyncAdapter : SyncAdapter
    {
        
        public ExportDocumentHistorySyncAdapter()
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
			// The seven columns and the seven VALUES placeholders are paired by position. A column
			// added to one list must be added to the other at the same place.
			this.InsertCommand.CommandText = @"INSERT INTO dbo.ExportDocumentHistory ([HistoryId], [DocumentId], [DocumentTypeId], [ExportTypeId], [ExportDate], [Note], [UserId]) VALUES (@HistoryId, @DocumentId, @DocumentTypeId, @ExportTypeId, @ExportDate, @Note, @UserId) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@HistoryId", SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DocumentId", SqlDbType.UniqueIdentifier));
			// Both type ids are TinyInt, so each must be 0 to 255; a value such as 256 fails at
			// execution and no history row is written.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DocumentTypeId", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExportTypeId", SqlDbType.TinyInt));
			// DateTime maps to SQL datetime, whose range and precision are narrower than .NET
			// DateTime, so out-of-range values are rejected when the command runs.
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExportDate", SqlDbType.DateTime));
			// No size is set for Note, so SqlClient takes the length from each value it binds.
			this.InsertCommand.Parameters.Add(new SqlParameter("@Note", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// A delete removes a single history entry by its id; other entries for the same
			// DocumentId are left alone.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.ExportDocumentHistory WHERE ([HistoryId] = @HistoryId) SET @syn" +
				"c_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@HistoryId", SqlDbType.UniqueIdentifier));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			// Every non-key column is overwritten, including ExportDate and UserId. If HistoryId
			// is not found, nothing changes and @sync_row_count returns 0.
			this.UpdateCommand.CommandText = "UPDATE dbo.ExportDocumentHistory SET [DocumentId] = @DocumentId, [DocumentTypeI" +
				"d] = @DocumentTypeId, [ExportTypeId] = @ExportTypeId, [ExportDate] = @ExportDate" +
				", [Note] = @Note, [UserId] = @UserId WHERE ([HistoryId] = @HistoryId) SET @sync_" +
				"row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DocumentId", SqlDbType.UniqueIdentifier));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DocumentTypeId", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExportTypeId", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExportDate", SqlDbType.DateTime));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@Note", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@UserId", SqlDbType.UniqueIdentifier));
			// HistoryId is added last, in the same place it takes in the WHERE clause. SqlClient
			// binds by name either way.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@HistoryId", SqlDbType.UniqueIdentifier));
			// Output-only: the SET after the UPDATE fills it, and the framework reads it once the
			// command finishes.
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// Nothing filters this select, so each pass returns every history row as an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ExportDocumentHistory";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// Ties the adapter to ExportDocumentHistory, which is the same table named in every
			// command above.
			this.TableName = "ExportDocumentHistory";
		}
    }
}
