/*
 * Gives a Microsoft Sync Framework run the SQL for dbo.FinancialDocLineItem rows, keyed by
 * LineItemId. The constructor creates insert, update and delete statements that each apply one row
 * change, a select that supplies the rows, and then the table name. Every write ends with SET
 * @sync_row_count = @@rowcount, returned through an output parameter, so the runtime can tell a
 * written row from one that was not found or not written. Rows carry amounts as Decimal, five
 * yes/no flags as Bit and two Guid columns besides the key. No connection is attached; the
 * executor provides it.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    
    
    /// <summary>
    /// Adds no fields or overrides. The four command properties and TableName inherited from
    /// SyncAdapter hold everything, and the constructor sets them once.
    /// </summary>
    public class FinancialDocLineItemSyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {
        /// <summary>
        /// Runs both setup steps at construction so the adapter is usable immediately. The steps
        /// set separate properties, so their order does not matter.
        /// </summary>
        public FinancialDocLineItemSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        #pragma warning disable 0109
        
        /// <summary>
        /// The debugger skips this method when stepping, as the attribute says; behaviour at run
        /// time is unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // Created as a SqlCommand but stored through IDbCommand, the type the inherited
            // property uses. Only SqlClient parameters are added to it below.
            this.InsertCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Writes all twenty-three columns, LineItemId included, so a line item keeps its Guid
            // in the target. FinancialDocId and SplitId carry the incoming Guids exactly as given.
            this.InsertCommand.CommandText = "INSERT INTO dbo.FinancialDocLineItem ([LineItemId], [FinancialDocId], [Deleted]," +
                " [TotalAmount], [VendorNameId], [ExpenseCategoryId], [ClientNameId], [ProjectNam" +
                "eId], [TaxScheduleId], [TransactionId], [Personal], [Reimbursable], [Billable], " +
                "[PaidByCo], [Taxable], [ColumnComments], [SplitId], [VisibleSplitId], [SalesTax]" +
                ", [GST], [PST], [DateCreated], [DateModified]) VALUES (@LineItemId, @FinancialDo" +
                "cId, @Deleted, @TotalAmount, @VendorNameId, @ExpenseCategoryId, @ClientNameId, @" +
                "ProjectNameId, @TaxScheduleId, @TransactionId, @Personal, @Reimbursable, @Billab" +
                "le, @PaidByCo, @Taxable, @ColumnComments, @SplitId, @VisibleSplitId, @SalesTax, " +
                "@GST, @PST, @DateCreated, @DateModified) SET @sync_row_count = @@rowcount";
            this.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters follow the VALUES order and are bound by name. If any @name in the text
            // has no matching parameter, the command fails when it runs.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            // Decimal parameters get no Precision or Scale here, so SqlClient derives them from
            // each value. The column's own scale then decides how the stored amount is rounded.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TotalAmount", global::System.Data.SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VendorNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExpenseCategoryId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
            // TransactionId and VisibleSplitId are VarChar while SplitId is UniqueIdentifier. No
            // Size is set, so the text values are sent with lengths taken from each value.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TransactionId", global::System.Data.SqlDbType.VarChar));
            // Personal, Reimbursable, Billable, PaidByCo and Taxable are Bit, so each takes a bool
            // or DBNull.
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Personal", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reimbursable", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Billable", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PaidByCo", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Taxable", global::System.Data.SqlDbType.Bit));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SplitId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VisibleSplitId", global::System.Data.SqlDbType.VarChar));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SalesTax", global::System.Data.SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GST", global::System.Data.SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PST", global::System.Data.SqlDbType.Decimal));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // Output only: the batch assigns it and the runtime reads it after execution. A value
            // of 1 means the inserted row was written.
            global::System.Data.SqlClient.SqlParameter InsertCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            InsertCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParameter);
            this.DeleteCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Deletes the single row with the given LineItemId and looks at no other column, so
            // the delete applies even if the target row changed. An unknown id yields
            // @sync_row_count 0.
            this.DeleteCommand.CommandText = "DELETE FROM dbo.FinancialDocLineItem WHERE ([LineItemId] = @LineItemId) SET @syn" +
                "c_row_count = @@rowcount";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // LineItemId is the only input, matching the one placeholder in the WHERE clause.
            this.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter DeleteCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            DeleteCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParameter);
            this.UpdateCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // Overwrites the twenty-two non-key columns, FinancialDocId among them. An update can
            // therefore move a line item to a different FinancialDocId, but it never changes
            // LineItemId itself. A missing row leaves the count at 0.
            this.UpdateCommand.CommandText = "UPDATE dbo.FinancialDocLineItem SET [FinancialDocId] = @FinancialDocId, [Deleted" +
                "] = @Deleted, [TotalAmount] = @TotalAmount, [VendorNameId] = @VendorNameId, [Exp" +
                "enseCategoryId] = @ExpenseCategoryId, [ClientNameId] = @ClientNameId, [ProjectNa" +
                "meId] = @ProjectNameId, [TaxScheduleId] = @TaxScheduleId, [TransactionId] = @Tra" +
                "nsactionId, [Personal] = @Personal, [Reimbursable] = @Reimbursable, [Billable] =" +
                " @Billable, [PaidByCo] = @PaidByCo, [Taxable] = @Taxable, [ColumnComments] = @Co" +
                "lumnComments, [SplitId] = @SplitId, [VisibleSplitId] = @VisibleSplitId, [SalesTa" +
                "x] = @SalesTax, [GST] = @GST, [PST] = @PST, [DateCreated] = @DateCreated, [DateM" +
                "odified] = @DateModified WHERE ([LineItemId] = @LineItemId) SET @sync_row_count " +
                "= @@rowcount";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FinancialDocId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Deleted", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TotalAmount", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VendorNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExpenseCategoryId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClientNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ProjectNameId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TaxScheduleId", global::System.Data.SqlDbType.Int));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TransactionId", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Personal", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reimbursable", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Billable", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PaidByCo", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Taxable", global::System.Data.SqlDbType.Bit));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ColumnComments", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SplitId", global::System.Data.SqlDbType.UniqueIdentifier));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VisibleSplitId", global::System.Data.SqlDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SalesTax", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@GST", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PST", global::System.Data.SqlDbType.Decimal));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateCreated", global::System.Data.SqlDbType.DateTime));
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateModified", global::System.Data.SqlDbType.DateTime));
            // The key parameter comes last, mirroring the WHERE clause. Without it, SqlClient
            // would raise an undeclared-variable error.
            this.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LineItemId", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter UpdateCommand_sync_row_countParameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            UpdateCommand_sync_row_countParameter.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParameter);
            // Selects every row of the table with no filter, so each run reads the full table and
            // hands every row to the insert path, not only new rows.
            this.SelectIncrementalInsertsCommand = ((global::System.Data.IDbCommand)(new global::System.Data.SqlClient.SqlCommand()));
            // With SELECT * the result follows the table's current columns, so a column added
            // later is read even though no write parameter covers it.
            this.SelectIncrementalInsertsCommand.CommandText = "SELECT * FROM dbo.FinancialDocLineItem";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The sync pairs the adapter with its table by this name, which leaves out the dbo
            // schema used in the SQL.
            this.TableName = "FinancialDocLineItem";
        }
        #pragma warning restore 0109
    }
}

#pragma warning restore 1591
