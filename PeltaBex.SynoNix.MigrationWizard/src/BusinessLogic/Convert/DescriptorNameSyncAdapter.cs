/*
 * Builds the SyncAdapter for DescriptorName, whose rows hold a default name, a custom name, two
 * bit flags and a smallint DescriptorNameId key. InitializeCommands prepares the insert, delete
 * and update commands and the full-table select, and InitializeAdapterProperties names the table;
 * the constructor runs both. Each change command returns its row count through @sync_row_count, so
 * the sync runtime can tell applied rows from missed ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DescriptorNameSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DescriptorNameSyncAdapter()
		{
			
			this.InitializeCommands();
			this.InitializeAdapterProperties();
			
		}
		
		#endregion
		
		#region SyncAdapter Initializer
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			this.InsertCommand = new SqlCommand();
			
			// The key is listed last here, after the four data columns. VALUES uses the same
			// order, so column and value positions match one for one.
			this.InsertCommand.CommandText = "INSERT INTO dbo.DescriptorName ([DefaultName], [CustomName], [UseDefault], [" +
			"IsEditable], [DescriptorNameId]) VALUES (@DefaultName, @CustomName, @UseDef" +
			"ault, @IsEditable, @DescriptorNameId) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@DefaultName", SqlDbType.VarChar));
			this.InsertCommand.Parameters.Add(new SqlParameter("@CustomName", SqlDbType.VarChar));
			// Bit parameters take booleans: true is sent as 1 and false as 0.
			this.InsertCommand.Parameters.Add(new SqlParameter("@UseDefault", SqlDbType.Bit));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IsEditable", SqlDbType.Bit));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorNameId", SqlDbType.SmallInt));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Deletes by DescriptorNameId alone; the name and flag values play no part in finding
			// the row.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DescriptorName WHERE ([DescriptorNameId] = @DescriptorNameId" +
			") SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DescriptorNameId", SqlDbType.SmallInt));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// All four data columns are overwritten at once, so an update must carry every one of
			// them, not only the changed field.
			this.UpdateCommand.CommandText = "UPDATE dbo.DescriptorName SET [DefaultName] = @DefaultName, [CustomName] = @" +
			"CustomName, [UseDefault] = @UseDefault, [IsEditable] = @IsEditable WHERE ([" +
			"DescriptorNameId] = @DescriptorNameId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DefaultName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@CustomName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@UseDefault", SqlDbType.Bit));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IsEditable", SqlDbType.Bit));
			// The key is added last to match the WHERE clause. SqlClient binds by name, so this
			// position is not required.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorNameId", SqlDbType.SmallInt));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// No filter is applied, so every row is returned as an insert on each run.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DescriptorName";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			this.TableName = "DescriptorName";
		}
		
		#endregion
		
	}
}
