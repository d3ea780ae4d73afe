/*
 * Tells the Sync Framework how to read and write dbo.DrawerNameLookup through parameterized SQL.
 * The constructor first builds insert, delete and update statements keyed on DrawerNameId, plus a
 * select that hands rows out, and then sets the table name the adapter answers for. The framework
 * runs these commands itself, binding each named parameter from a row's values and reading
 * @sync_row_count back after every write.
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
    public class DrawerNameLookupSyncAdapter : SyncAdapter
    {
        
        public DrawerNameLookupSyncAdapter()
        {
            // Commands are built before the table name is set, but neither step reads what the
            // other writes, so swapping the two calls would change nothing.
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
			// @@rowcount is copied straight after the INSERT, before any later statement can reset
			// it, so a newly inserted row reports 1 in @sync_row_count.
			this.InsertCommand.CommandText = "INSERT INTO dbo.DrawerNameLookup ([DrawerNameId], [DrawerName]) VALUES (@Drawer" +
				"NameId, @DrawerName) SET @sync_row_count = @@rowcount";
			this.InsertCommand.CommandType = CommandType.Text;
			this.InsertCommand.Parameters.Add(new SqlParameter("@DrawerNameId", SqlDbType.Int));
			// No size is given, so SqlClient sizes this VarChar from each value bound at run time.
			this.InsertCommand.Parameters.Add(new SqlParameter("@DrawerName", SqlDbType.VarChar));
			SqlParameter paramInsertsyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramInsertsyncRowCount.Direction = ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(paramInsertsyncRowCount);
			// 
			// DeleteCommand
			// 
			this.DeleteCommand = new SqlCommand();
			// Deleting an id that is not in the table matches nothing: with @DrawerNameId = 7 and
			// no row 7, @@rowcount is 0 and that 0 comes back in @sync_row_count rather than as an
			// error.
			this.DeleteCommand.CommandText = "DELETE FROM dbo.DrawerNameLookup WHERE ([DrawerNameId] = @DrawerNameId) SET @sy" +
				"nc_row_count = @@rowcount";
			this.DeleteCommand.CommandType = CommandType.Text;
			this.DeleteCommand.Parameters.Add(new SqlParameter("@DrawerNameId", SqlDbType.Int));
			SqlParameter paramDeletesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramDeletesyncRowCount.Direction = ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(paramDeletesyncRowCount);
			// 
			// UpdateCommand
			// 
			this.UpdateCommand = new SqlCommand();
			this.UpdateCommand.CommandText = "UPDATE dbo.DrawerNameLookup SET [DrawerName] = @DrawerName WHERE ([DrawerNameId" +
				"] = @DrawerNameId) SET @sync_row_count = @@rowcount";
			this.UpdateCommand.CommandType = CommandType.Text;
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DrawerName", SqlDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@DrawerNameId", SqlDbType.Int));
			SqlParameter paramUpdatesyncRowCount = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramUpdatesyncRowCount.Direction = ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(paramUpdatesyncRowCount);
			// 
			// SelectIncrementalInserts
			// 
			this.SelectIncrementalInsertsCommand = new SqlCommand();
			// There is no WHERE clause, so each run returns every row of the table, and each one
			// is offered as an insert.
			this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.DrawerNameLookup";
			this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
		}
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
			// Names the table this adapter handles, matching the table the commands above write
			// to.
			this.TableName = "DrawerNameLookup";
		}
    }
}
