using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;


namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    /// Provides the bidirectional synchronization logic for VendorNameLookup
    /// </summary>
    public class VendorNameLookupSyncAdapter : SyncAdapter {
        
        #region Constructor
        public VendorNameLookupSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();        
        }
        #endregion
        #region InitializeCommand
        [DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            
            // InsertCommand
            this.InsertCommand = ((IDbCommand)(new SqlCommand()));
            this.InsertCommand.CommandText = "INSERT INTO dbo.VendorNameLookup ([VendorNameId], [VendorName]) VALUES (@Vendor" +
                "NameId, @VendorName) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@VendorName", System.Data.SqlDbType.VarChar));
            SqlParameter InsertCommand_SyncCountParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            InsertCommand_SyncCountParameter1.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_SyncCountParameter1);
            
            // DeleteCommand
            this.DeleteCommand = ((IDbCommand)(new SqlCommand()));
            this.DeleteCommand.CommandText = "DELETE FROM dbo.VendorNameLookup WHERE ([VendorNameId] = @VendorNameId) SET @s" +
                "ync_row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            SqlParameter DeleteCommand_SyncCountParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            DeleteCommand_SyncCountParameter2.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_SyncCountParameter2);
            
            // UpdateCommand
            this.UpdateCommand = ((IDbCommand)(new SqlCommand()));
            this.UpdateCommand.CommandText = @"UPDATE dbo.VendorNameLookup SET [VendorName] = @VendorName WHERE ([VendorNameId] = @VendorNameId) SET @sync_row_count = @@rowcount";
            this.UpdateCommand.CommandType = System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new SqlParameter("@VendorName", System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            SqlParameter UpdateCommand_SyncCountParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            UpdateCommand_SyncCountParameter3.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_SyncCountParameter3);
            
            // SelectIncrementalInsertsCommand
            this.SelectIncrementalInsertsCommand = ((IDbCommand)(new SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.VendorNameLookup";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }
        #endregion
        #region InitializeAdapterProperties
        [DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "VendorNameLookup";
        }
        #endregion
    }
}
