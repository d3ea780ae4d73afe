/*
 * Lets the Sync Framework copy the DigDocConUserLookup1Lookup table, an int DigDocConUserLookup1Id
 * key with a varchar DigDocConUserLookup1 value. InitializeCommands creates the insert, delete and
 * update statements and an unfiltered select for incremental inserts. InitializeAdapterProperties
 * then records the table name. Each change statement returns its affected row count through the
 * output @sync_row_count, which the runtime reads to judge whether the row was applied.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DigDocConUserLookup1LookupSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DigDocConUserLookup1LookupSyncAdapter()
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
			
			// The split literals join without extra spaces, so "SE" + "T" becomes SET. Edits must
			// keep that.
			this.InsertCommand.CommandText = "INSERT INTO dbo.DigDocConUserLookup1Lookup ([DigDocConUserLookup1Id], [DigDo" +
			"cConUserLookup1]) VALUES (@DigDocConUserLookup1Id, @DigDocConUserLookup1) SE" +
			"T @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			// The key is an int, so ids range up to 2147483647, wider than the tinyint and
			// smallint keys of the other lookups.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DigDocConUserLookup1Id", SqlDbType.Int));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DigDocConUserLookup1", SqlDbType.VarChar));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Removes a row by id only; a missing id gives @sync_row_count 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DigDocConUserLookup1Lookup WHERE ([DigDocConUserLookup1Id] =" +
			" @DigDocConUserLookup1Id) SET @sync_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DigDocConUserLookup1Id", SqlDbType.Int));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// Written as one literal, unlike the split insert and delete texts, but it runs the
			// same way.
			this.UpdateCommand.CommandText = "UPDATE dbo.DigDocConUserLookup1Lookup SET [DigDocConUserLookup1] = @DigDocConUserLookup1 WHERE ([DigDocConUserLookup1Id] = @DigDocConUserLookup1Id) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DigDocConUserLookup1", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DigDocConUserLookup1Id", SqlDbType.Int));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// Selects all rows with no WHERE clause, so each sync treats the whole table as
			// inserts.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DigDocConUserLookup1Lookup";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// Pairs the adapter with the sync table of this name.
			this.TableName = "DigDocConUserLookup1Lookup";
		}
		
		#endregion
		
	}
}
