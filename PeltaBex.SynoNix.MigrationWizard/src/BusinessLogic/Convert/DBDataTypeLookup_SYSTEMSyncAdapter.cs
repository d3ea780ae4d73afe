/*
 * Maps the DBDataTypeLookup_SYSTEM table, a smallint DBDataTypeId key with a varchar
 * DBDataTypeName, onto a Sync Framework SyncAdapter. The constructor builds insert, delete and
 * update commands and a select for incremental inserts, then sets the table name. Each change
 * command copies @@rowcount into the output @sync_row_count, which the sync runtime reads to learn
 * whether the row was applied.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DBDataTypeLookup_SYSTEMSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DBDataTypeLookup_SYSTEMSyncAdapter()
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
			
			// The literals join with no added space, so "V" + "ALUES" gives VALUES. Any edit must
			// keep the spaces inside the pieces exactly where they are.
			this.InsertCommand.CommandText = "INSERT INTO dbo.DBDataTypeLookup_SYSTEM ([DBDataTypeId], [DBDataTypeName]) V" +
			"ALUES (@DBDataTypeId, @DBDataTypeName) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@DBDataTypeId", SqlDbType.SmallInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DBDataTypeName", SqlDbType.VarChar));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Matches on the key alone, so deleting an id that is already gone sets
			// @sync_row_count to 0 instead of failing in SQL.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DBDataTypeLookup_SYSTEM WHERE ([DBDataTypeId] = @DBDataTypeI" +
			"d) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DBDataTypeId", SqlDbType.SmallInt));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			this.UpdateCommand.CommandText = "UPDATE dbo.DBDataTypeLookup_SYSTEM SET [DBDataTypeName] = @DBDataTypeName WHE" +
			"RE ([DBDataTypeId] = @DBDataTypeId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			// SqlClient binds parameters by name, so listing the value before the key does not
			// have to follow their order in the SQL text.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DBDataTypeName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DBDataTypeId", SqlDbType.SmallInt));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// There is no WHERE clause and no anchor parameter, so every sync returns the whole
			// table as inserts.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DBDataTypeLookup_SYSTEM";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			this.TableName = "DBDataTypeLookup_SYSTEM";
		}
		
		#endregion
		
	}
}
