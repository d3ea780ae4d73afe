using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;


namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    /// <summary>
    /// Provides the bidirectional synchronization logic for VendorExpenseCategoryLink
    /// </summary>
    public class VendorExpenseCategoryLinkSyncAdapter : SyncAdapter {
        
        #region Constructor
        public VendorExpenseCategoryLinkSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();        
        }
        #endregion
        #region InitializeCommand
        [DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            
            // InsertCommand
            this.InsertCommand = ((IDbCommand)(new SqlCommand()));
            this.InsertCommand.CommandText = "INSERT INTO dbo.VendorExpenseCategoryLink ([VendorNameId], [ExpenseCategoryId], " +
                "[UserId]) VALUES (@VendorNameId, @ExpenseCategoryId, @UserId) SET @sync_row_c" +
                "ount = @@rowcount";
            this.InsertCommand.CommandType = System.Data.CommandType.Text;
            this.InsertCommand.Parameters.Add(new SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@ExpenseCategoryId", System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter InsertCommand_SyncCountParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            InsertCommand_SyncCountParameter1.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_SyncCountParameter1);
            
            // DeleteCommand
            this.DeleteCommand = ((IDbCommand)(new SqlCommand()));
            this.DeleteCommand.CommandText = "DELETE FROM dbo.VendorExpenseCategoryLink WHERE ([VendorNameId] = @VendorNameId " +
                "AND [ExpenseCategoryId] = @ExpenseCategoryId AND [UserId] = @UserId) SET @sync_" +
                "row_count = @@rowcount";
            this.DeleteCommand.CommandType = System.Data.CommandType.Text;
            this.DeleteCommand.Parameters.Add(new SqlParameter("@VendorNameId", System.Data.SqlDbType.Int));
            this.DeleteCommand.Parameters.Add(new SqlParameter("@ExpenseCategoryId", System.Data.SqlDbType.Int));
            this.DeleteCommand.Parameters.Add(new SqlParameter("@UserId", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter DeleteCommand_SyncCountParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            DeleteCommand_SyncCountParameter2.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_SyncCountParameter2);
            
            // SelectIncrementalInsertsCommand
            this.SelectIncrementalInsertsCommand = ((IDbCommand)(new SqlCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.VendorExpenseCategoryLink";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
        }
        #endregion
        #region InitializeAdapterProperties
        [DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            this.TableName = "VendorExpenseCategoryLink";
        }
        #endregion
    }
}
