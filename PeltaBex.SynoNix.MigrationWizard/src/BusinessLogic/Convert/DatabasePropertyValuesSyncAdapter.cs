/*
 * Exposes the DatabasePropertyValues table, an int PropertyId mapped to a varchar PropertyValue,
 * to the Sync Framework as a SyncAdapter. The constructor builds the four commands and then sets
 * TableName. The insert, delete and update commands all end with SET @sync_row_count = @@rowcount.
 * The runtime therefore sees 1 when the row was written and 0 when nothing matched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DatabasePropertyValuesSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DatabasePropertyValuesSyncAdapter()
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
			
			this.InsertCommand.CommandText = "INSERT INTO dbo.DatabasePropertyValues ([PropertyId], [PropertyValue]) VALUE" +
			"S (@PropertyId, @PropertyValue) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@PropertyId", SqlDbType.Int));
			// VarChar is given no size, so SqlClient sizes the parameter from each value it
			// receives, for example 12 for a 12-character string.
			this.InsertCommand.Parameters.Add(new SqlParameter("@PropertyValue", SqlDbType.VarChar));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Keyed on PropertyId only, so a second delete of the same id affects 0 rows.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DatabasePropertyValues WHERE ([PropertyId] = @PropertyId) SE" +
			"T @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@PropertyId", SqlDbType.Int));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// The WHERE on PropertyId means an update for a property missing on the target changes
			// nothing and reports 0 rather than inserting the row.
			this.UpdateCommand.CommandText = @"UPDATE dbo.DatabasePropertyValues SET [PropertyValue] = @PropertyValue WHERE ([PropertyId] = @PropertyId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@PropertyValue", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@PropertyId", SqlDbType.Int));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// This select is unfiltered, so every sync enumerates all properties as inserts.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DatabasePropertyValues";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// The sync runtime pairs this adapter with a sync table of this exact name.
			this.TableName = "DatabasePropertyValues";
		}
		
		#endregion
		
	}
}
