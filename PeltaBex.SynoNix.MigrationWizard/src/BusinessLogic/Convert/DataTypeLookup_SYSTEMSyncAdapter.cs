/*
 * Gives the Sync Framework the SQL it needs to copy rows of DataTypeLookup_SYSTEM, whose tinyint
 * DataTypeId keys a varchar DataType. InitializeCommands fills the insert, delete and update
 * commands and the incremental-insert select, and InitializeAdapterProperties then names the
 * table. Both run in the constructor, so an instance is complete as soon as it exists. Each change
 * command reports the affected row count through @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DataTypeLookup_SYSTEMSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DataTypeLookup_SYSTEMSyncAdapter()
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
			
			this.InsertCommand.CommandText = "INSERT INTO dbo.DataTypeLookup_SYSTEM ([DataTypeId], [DataType]) VALUES (@Da" +
			"taTypeId, @DataType) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			// TinyInt holds 0 to 255, so a source id of 300 cannot be sent through this parameter.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DataTypeId", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DataType", SqlDbType.VarChar));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Deleting an id with no matching row leaves @@rowcount, and so @sync_row_count, at 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DataTypeLookup_SYSTEM WHERE ([DataTypeId] = @DataTypeId) SET" +
			" @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DataTypeId", SqlDbType.TinyInt));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// Only DataType is rewritten, and DataTypeId stays the key in the WHERE clause, so a
			// change of id cannot travel as an update.
			this.UpdateCommand.CommandText = @"UPDATE dbo.DataTypeLookup_SYSTEM SET [DataType] = @DataType WHERE ([DataTypeId] = @DataTypeId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DataType", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DataTypeId", SqlDbType.TinyInt));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// Reads every row with no filter, so each run offers the full table as inserts.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DataTypeLookup_SYSTEM";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			this.TableName = "DataTypeLookup_SYSTEM";
		}
		
		#endregion
		
	}
}
