/*
 * Configures a SyncAdapter for DescriptorTypeLookup_SYSTEM, a lookup of varchar DescriptorTypeName
 * values keyed by a tinyint DescriptorTypeId. The constructor first builds the commands and then
 * sets TableName, so the adapter is ready once constructed. Each insert, delete and update command
 * writes @@rowcount to @sync_row_count. This gives the sync runtime 1 for a row applied and 0 for
 * none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DescriptorTypeLookup_SYSTEMSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DescriptorTypeLookup_SYSTEMSyncAdapter()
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
			
			// The name comes before the id in both the column list and VALUES, so the two lists
			// line up by position.
			this.InsertCommand.CommandText = "INSERT INTO dbo.DescriptorTypeLookup_SYSTEM ([DescriptorTypeName], [Descript" +
			"orTypeId]) VALUES (@DescriptorTypeName, @DescriptorTypeId) SET @sync_row_co" +
			"unt = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorTypeName", SqlDbType.VarChar));
			// TinyInt limits the id to 0 through 255; a value such as 256 does not fit.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorTypeId", SqlDbType.TinyInt));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// A delete for an id that is not present leaves the table unchanged and reports 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DescriptorTypeLookup_SYSTEM WHERE ([DescriptorTypeId] = @Des" +
			"criptorTypeId) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DescriptorTypeId", SqlDbType.TinyInt));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// Only the name is rewritten; the id never changes through this command, and a missing
			// id yields 0.
			this.UpdateCommand.CommandText = "UPDATE dbo.DescriptorTypeLookup_SYSTEM SET [DescriptorTypeName] = @Descripto" +
			"rTypeName WHERE ([DescriptorTypeId] = @DescriptorTypeId) SET @sync_row_coun" +
			"t = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorTypeName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorTypeId", SqlDbType.TinyInt));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// There is no anchor filter, so the whole lookup comes back as inserts each time.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DescriptorTypeLookup_SYSTEM";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// The runtime looks up the adapter by this name, which must match its sync table.
			this.TableName = "DescriptorTypeLookup_SYSTEM";
		}
		
		#endregion
		
	}
}
