/*
 * Builds a Sync Framework server adapter for dbo.SystemSession, whose rows are keyed by the
 * uniqueidentifier UserID and hold backup location, backup date and a done flag. The constructor
 * creates insert, update and delete statements, a select of all rows, and then the table name.
 * Each write statement sets the output parameter @sync_row_count from @@rowcount, so the runtime
 * receives the number of rows the statement touched. No connection is attached to the commands.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    public class SystemSessionSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public SystemSessionSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            this.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // The SET must stay immediately after the INSERT, since any statement in between would
            // replace @@rowcount.
            this.InsertCommand.CommandText = "INSERT INTO dbo.SystemSession ([UserID], [LastDBbackupLocation], [LastDBbackupDat" +
                "e], [DBBackupDone]) VALUES (@UserID, @LastDBbackupLocation, @LastDBbackupDate, @" +
                "DBBackupDone) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastDBbackupLocation", System.Data.SqlDbType.VarChar));
            // SmallDateTime covers 1900-01-01 through 2079-06-06 and rounds to the minute. For
            // example, 10:30:45 is stored as 10:31, and a date in 1899 cannot be stored.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastDBbackupDate", System.Data.SqlDbType.SmallDateTime));
            // Bit holds the flag as 0 or 1.
            this.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DBBackupDone", System.Data.SqlDbType.Bit));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(parameter);
            this.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Rows are deleted by UserID only, and an unknown UserID reports 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.SystemSession WHERE ([UserID] = @UserID) SET @sync_row_count = @@" +
                "rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(parameter1);
            this.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // All three data columns are overwritten for the matching UserID, with no comparison
            // against stored values.
            this.UpdateCommand.CommandText = "UPDATE dbo.SystemSession SET [LastDBbackupLocation] = @LastDBbackupLocation, [Las" +
                "tDBbackupDate] = @LastDBbackupDate, [DBBackupDone] = @DBBackupDone WHERE ([UserI" +
                "D] = @UserID) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastDBbackupLocation", System.Data.SqlDbType.VarChar));
            // This carries the same minute rounding and date range as the insert's date parameter.
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastDBbackupDate", System.Data.SqlDbType.SmallDateTime));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DBBackupDone", System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserID", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(parameter2);
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // There is no change filter, so the full table is returned on each enumeration of
            // inserts.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.SystemSession";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "SystemSession";
        }
    }
}
