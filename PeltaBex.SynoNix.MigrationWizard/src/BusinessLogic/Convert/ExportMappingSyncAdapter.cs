/*
 * Hands the Sync Framework SQL to insert, delete, update and read dbo.ExportMapping rows, each
 * keyed by the ExportMappingID GUID. The constructor builds the four commands first and then
 * records the table name. Insert writes all seven columns, and update overwrites the six that are
 * not the key. Every write reports its affected-row count through the output parameter
 * @sync_row_count, set from @@rowcount right after the statement. The select returns the entire
 * table.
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
	public class ExportMappingSyncAdapter : SyncAdapter
	{
        public ExportMappingSyncAdapter()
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
			// The column list and VALUES list follow the same order. Keeping them aligned is what
			// puts each value into the right column, because SQL pairs the two lists by position.
			this.InsertCommand.CommandText = "INSERT INTO dbo.ExportMapping ([ExportMappingID], [GroupName], [MappingType], [" +
				"Destination], [DescriptorID], [ListItemID], [DocumentType]) VALUES (@ExportMappi" +
				"ngID, @GroupName, @MappingType, @Destination, @DescriptorID, @ListItemID, @Docum" +
				"entType) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@ExportMappingID", SqlDbType.UniqueIdentifier));
			this.InsertCommand.Parameters.Add(new SqlParameter("@GroupName", SqlDbType.VarChar));
			// MappingType and DocumentType are TinyInt, limited to 0 to 255; anything larger fails
			// when the command executes.
			this.InsertCommand.Parameters.Add(new SqlParameter("@MappingType", SqlDbType.TinyInt));
			// Destination is VarChar with no size, so each bound value sets its own length.
			this.InsertCommand.Parameters.Add(new SqlParameter("@Destination", SqlDbType.VarChar));
			// DescriptorID and ListItemID are 32-bit SQL ints, so values beyond that signed range
			// are rejected.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorID", SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ListItemID", SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DocumentType", SqlDbType.TinyInt));
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// Matching is on the key alone. With an id not present, zero rows are deleted and
			// @sync_row_count returns 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.ExportMapping WHERE ([ExportMappingID] = @ExportMappingID) SET" +
				" @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ExportMappingID", SqlDbType.UniqueIdentifier));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			// Six columns are rewritten from the incoming values; the WHERE clause uses only
			// ExportMappingID, so the key itself never changes through this command.
			this.UpdateCommand.CommandText = "UPDATE dbo.ExportMapping SET [GroupName] = @GroupName, [MappingType] = @Mapping" +
				"Type, [Destination] = @Destination, [DescriptorID] = @DescriptorID, [ListItemID" +
				"] = @ListItemID, [DocumentType] = @DocumentType WHERE ([ExportMappingID] = @Expor" +
				"tMappingID) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@GroupName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@MappingType", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@Destination", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorID", SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ListItemID", SqlDbType.Int));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DocumentType", SqlDbType.TinyInt));
			// The key is added last to mirror the SQL text. SqlClient binds by name, so the
			// position is not significant.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ExportMappingID", SqlDbType.UniqueIdentifier));
			// Declared Output so the value set by the trailing SET flows back to the framework
			// after the update.
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// This select carries no filter, so every row is returned on each pass and offered as
			// an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.ExportMapping";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// Names the table this adapter serves, the same ExportMapping table the commands above
			// target.
			this.TableName = "ExportMapping";
		}
	}
}
