/*
 * Lets the Sync Framework move rows of the Descriptor table, keyed by a smallint DescriptorId and
 * carrying a field name, several lookup ids, a field length and bit flags. The constructor creates
 * the insert, delete and update commands and the incremental-insert select through
 * InitializeCommands, then sets TableName. The id parameters use the same SQL types as the keys in
 * the other adapters here: DBDataTypeId and DescriptorNameId are smallint, and DataTypeId is
 * tinyint. Each change command reports @@rowcount through @sync_row_count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public class DescriptorSyncAdapter : SyncAdapter
	{
		
		#region Constructor
		
		public DescriptorSyncAdapter()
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
			
			// Twelve columns and twelve values appear in the same order. Adding a column means
			// editing both lists and the parameter list below.
			this.InsertCommand.CommandText = "INSERT INTO dbo.Descriptor ([FieldName], [TableNameId], [DBDataTypeId], [Rea" +
			"dOnly], [FieldLength], [ControlTypeId], [DataTypeId], [IsPrintable], [IsLis" +
			"t], [DescriptorNameId], [DescriptorId], [IsSistem]) VALUES (@FieldName, @Ta" +
			"bleNameId, @DBDataTypeId, @ReadOnly, @FieldLength, @ControlTypeId, @DataTyp" +
			"eId, @IsPrintable, @IsList, @DescriptorNameId, @DescriptorId, @IsSistem) SE" +
			"T @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@FieldName", SqlDbType.VarChar));
			// TinyInt covers only 0 to 255, so TableNameId, ControlTypeId and DataTypeId cannot
			// carry larger values.
			this.InsertCommand.Parameters.Add(new SqlParameter("@TableNameId", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DBDataTypeId", SqlDbType.SmallInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ReadOnly", SqlDbType.Bit));
			// SmallInt holds -32768 to 32767, which bounds FieldLength as well as the smallint
			// ids.
			this.InsertCommand.Parameters.Add(new SqlParameter("@FieldLength", SqlDbType.SmallInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@ControlTypeId", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DataTypeId", SqlDbType.TinyInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IsPrintable", SqlDbType.Bit));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IsList", SqlDbType.Bit));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorNameId", SqlDbType.SmallInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@DescriptorId", SqlDbType.SmallInt));
			this.InsertCommand.Parameters.Add(new SqlParameter("@IsSistem", SqlDbType.Bit));
			SqlParameter InsertCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			InsertCommandParameters2.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(InsertCommandParameters2);
			this.DeleteCommand = new SqlCommand();
			
			// Only DescriptorId identifies the row, so deleting an id absent on the target yields
			// a row count of 0.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.Descriptor WHERE ([DescriptorId] = @DescriptorId) SET @sync_" +
			"row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DescriptorId", SqlDbType.SmallInt));
			SqlParameter DeleteCommandParameters2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			DeleteCommandParameters2.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(DeleteCommandParameters2);
			this.UpdateCommand = new SqlCommand();
			
			// Sets eleven columns, every one except the key DescriptorId, which stays in the WHERE
			// clause. A change to a descriptor's id therefore cannot arrive as an update.
			this.UpdateCommand.CommandText = "UPDATE dbo.Descriptor SET [FieldName] = @FieldName, [TableNameId] = @TableNa" +
			"meId, [DBDataTypeId] = @DBDataTypeId, [ReadOnly] = @ReadOnly, [FieldLength]" +
			" = @FieldLength, [ControlTypeId] = @ControlTypeId, [DataTypeId] = @DataType" +
			"Id, [IsPrintable] = @IsPrintable, [IsList] = @IsList, [DescriptorNameId] = @" +
			"DescriptorNameId, [IsSistem] = @IsSistem WHERE ([DescriptorId] = @Descripto" +
			"rId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@FieldName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@TableNameId", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DBDataTypeId", SqlDbType.SmallInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ReadOnly", SqlDbType.Bit));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@FieldLength", SqlDbType.SmallInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ControlTypeId", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DataTypeId", SqlDbType.TinyInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IsPrintable", SqlDbType.Bit));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IsList", SqlDbType.Bit));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorNameId", SqlDbType.SmallInt));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@IsSistem", SqlDbType.Bit));
			// Parameters are bound by name, so the key's position after the data parameters does
			// not matter.
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DescriptorId", SqlDbType.SmallInt));
			SqlParameter UpdateCommandParameters3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			UpdateCommandParameters3.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(UpdateCommandParameters3);
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			
			// Returns every descriptor on every run, since no WHERE clause or anchor is present.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.Descriptor";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			// The runtime pairs the adapter with the sync table of this exact name.
			this.TableName = "Descriptor";
		}
		
		#endregion
		
	}
}
