/*
 * Maps dbo.ExcelMap rows for the Sync Framework: the constructor builds four SQL commands and
 * names the table they serve. Insert carries all eleven columns and update rewrites the ten that
 * are not the key. Delete and update find the row by the ExcelMapID GUID alone, so an update never
 * changes that key. Each write ends by copying @@rowcount into the output parameter
 * @sync_row_count, which the framework reads to learn whether a row was touched; the select hands
 * the whole table out.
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
	public class ExcelMapSyncAdapter : SyncAdapter
	{
        public ExcelMapSyncAdapter()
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
			// The column list and the VALUES list run in the same order. A new column must go into
			// both lists at the same position, and it also needs its own SqlParameter below.
			this.InsertCommand.CommandText = "INSERT INTO dbo.ExcelMap ([ExcelMapID], [GroupName], [TemplateName], [ElRecShee" +
				"tID], [ImageSheetID], [CommentSheetID], [IncludeColumnHeaders], [StartingRow], [" +
				"ImageSize], [ImagesPerRow], [IncludeRowNumbers]) VALUES (@ExcelMapID, @GroupName" +
				", @TemplateName, @ElRecSheetID, @ImageSheetID, @CommentSheetID, @IncludeColumnHe" +
				"aders, @StartingRow, @ImageSize, @ImagesPerRow, @IncludeRowNumbers) SET @sync_ro" +
				"w_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			// SqlClient binds text-command parameters by name, so the order of these Add calls
			// does not have to follow the SQL text, but every name must match a placeholder
			// exactly.
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExcelMapID", SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new SqlParameter("@GroupName", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@TemplateName", SqlDbType.VarChar));
			// The three sheet ids are sent as VarChar text, not as numbers. Because no size is
			// set, each value's length is taken from the value itself.
			this.InsertCommand.Parameters.Add(new SqlParameter("@ElRecSheetID", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ImageSheetID", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@CommentSheetID", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IncludeColumnHeaders", SqlDbType.Bit));
			this.InsertCommand.Parameters.Add(new SqlParameter("@StartingRow", SqlDbType.Int));
			// TinyInt holds only 0 to 255, so an ImageSize of 300 fails conversion when the
			// command executes, and no row is written.
			this.InsertCommand.Parameters.Add(new SqlParameter("@ImageSize", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ImagesPerRow", SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IncludeRowNumbers", SqlDbType.Bit));
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// Only the key is compared; no other column is checked, so the row is removed even if
			// its other values differ from the caller's copy.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.ExcelMap WHERE ([ExcelMapID] = @ExcelMapID) SET @sync_row_count" +
				" = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ExcelMapID", SqlDbType.UniqueIdentifier));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			// All ten non-key columns are overwritten from the incoming values, and only
			// ExcelMapID picks the target. An id that is absent updates nothing and reports 0 in
			// @sync_row_count.
			this.UpdateCommand.CommandText = "UPDATE dbo.ExcelMap SET [GroupName] = @GroupName, [TemplateName] = @TemplateName" +
				", [ElRecSheetID] = @ElRecSheetID, [ImageSheetID] = @ImageSheetID, [CommentSheet" +
				"ID] = @CommentSheetID, [IncludeColumnHeaders] = @IncludeColumnHeaders, [Starting" +
				"Row] = @StartingRow, [ImageSize] = @ImageSize, [ImagesPerRow] = @ImagesPerRow, [" +
				"IncludeRowNumbers] = @IncludeRowNumbers WHERE ([ExcelMapID] = @ExcelMapID) SET @" +
				"sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@GroupName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@TemplateName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ElRecSheetID", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ImageSheetID", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@CommentSheetID", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IncludeColumnHeaders", SqlDbType.Bit));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@StartingRow", SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ImageSize", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ImagesPerRow", SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IncludeRowNumbers", SqlDbType.Bit));
			// The key is added last to mirror its place in the WHERE clause. Since binding is by
			// name, this position is not required.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExcelMapID", SqlDbType.UniqueIdentifier));
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// The query is unfiltered, so every pass returns the full table and each row counts as
			// an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ExcelMap";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// Ties this adapter to the ExcelMap table, which is the table every command above
			// targets.
			this.TableName = "ExcelMap";
		}
    }
}
