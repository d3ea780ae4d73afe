/*
 * Maps dbo.CityLookup, an Int CityId with its City text, for a Sync Services server provider.
 * Insert, update and delete are keyed on CityId, each reports @@rowcount through @sync_row_count,
 * and a whole-table select supplies outgoing rows.
 */
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert

{
    public class CityLookupSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Builds the commands and then sets TableName. No connection is attached here.
        /// </summary>
        public CityLookupSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            this.InsertCommand = new SqlCommand();
            // The runtime reads @sync_row_count afterwards. 1 means the city row went in, and 0
            // means it did not.
            this.InsertCommand.CommandText = "INSERT INTO dbo.CityLookup ([CityId], [City]) VALUES (@CityId, @City) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@CityId", SqlDbType.Int));
            // The VarChar has no size set, so its length follows each value.
            this.InsertCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.VarChar));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p1);
            this.DeleteCommand = new SqlCommand();
            this.DeleteCommand.CommandText = "DELETE FROM dbo.CityLookup WHERE ([CityId] = @CityId) SET @sync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = CommandType.Text;
            // Removes by key only. An absent CityId gives a count of 0.
            this.DeleteCommand.Parameters.Add(new SqlParameter("@CityId", SqlDbType.Int));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p2);
            this.UpdateCommand = new SqlCommand();
            // Only the City text changes. CityId picks the row and stays the same.
            this.UpdateCommand.CommandText = "UPDATE dbo.CityLookup SET [City] = @City WHERE ([CityId] = @CityId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@CityId", SqlDbType.Int));
            SqlParameter p3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p3);
            this.SelectIncrementalInsertsCommand = new SqlCommand();
            // Has no filter, so every sync returns all cities.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.CityLookup";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Links this adapter to the CityLookup sync table.
            this.TableName = "CityLookup";
        }
    }
}
