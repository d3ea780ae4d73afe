/*
 * Creates or updates a single line-item row. The ParameterCollection overload reads each named
 * parameter into a nullable local and passes them by position to the typed overload. The typed
 * overload counts rows with the given LINEITEMID, then either inserts every column or updates all
 * of them except the key and the parent receipt id. Only that one insert or update touches the
 * database, so nothing cascades to other tables, unlike the receipt and container saves, and the
 * result is the row count of that single statement.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// Saves one FINANCIALDOCLINEITEM row keyed by LINEITEMID; insert when the id is unknown,
    /// otherwise overwrite every column except the key and parent.
    /// </summary>
    class DBPSP_SaveFinancialDocLineItem : IStoredProcedureReplacementNonQuery 
	{	
		/// <summary>
		/// Executes the procedure with the parameters in the parameter collection.
		/// </summary>
		/// <param name="parameters">The parameter classes that specify order/value.</param>
		/// <returns>Number of rows affected.</returns>
		public int Execute(ParameterCollection parameters)
		{
		        		   	
		    // The parent receipt id is written only when the row is first inserted, so a new line
		    // item must be saved with its receipt's id from the start; a later save with another
		    // id leaves the stored parent unchanged.
		    Guid? FINANCIALDOCID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialDocId"]);
		        		   	
		    // LINEITEMID alone decides between insert and update. Unlike the export mapping save,
		    // no Guid is generated when it is null: a null id never equals any stored value, so
		    // the count is zero and a row is inserted with a null key.
		    Guid? LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
		        		   	
		    // DELETED is written only to this row. Saving a receipt overwrites it with the
		    // receipt's flag, so a value set here does not survive the next save of its parent
		    // receipt.
		    byte? DELETED = DatabaseCalls.GetParameterValue<byte?>(parameters["@Deleted"]);
		        		   	
		    // TOTALAMOUNT, SALESTAX, GST and PST are separate nullable decimals, each stored as
		    // given, with no arithmetic linking them in this code.
		    decimal? TOTALAMOUNT = DatabaseCalls.GetParameterValue<decimal?>(parameters["@TotalAmount"]);
		        		   	
		    int? VENDORNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
		        		   	
		    int? EXPENSECATEGORYID = DatabaseCalls.GetParameterValue<int?>(parameters["@ExpenseCategoryId"]);
		        		   	
		    int? CLIENTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ClientNameId"]);
		        		   	
		    int? PROJECTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ProjectNameId"]);
		        		   	
		    int? TAXSCHEDULEID = DatabaseCalls.GetParameterValue<int?>(parameters["@TaxScheduleId"]);
		        		   	
		    // TRANSACTIONID and VISIBLESPLITID are limited to 25 characters and COLUMNCOMMENTS to
		    // 128.
		    string TRANSACTIONID = DatabaseCalls.GetParameterValue<string>(parameters["@TransactionId"], 25);
		        		   	
		    // PERSONAL, REIMBURSABLE, BILLABLE, PAIDBYCO and TAXABLE pass through unchanged, so
		    // any byte value or null reaches the table without being mapped to 0 or 1.
		    byte? PERSONAL = DatabaseCalls.GetParameterValue<byte?>(parameters["@Personal"]);
		        		   	
		    byte? REIMBURSABLE = DatabaseCalls.GetParameterValue<byte?>(parameters["@Reimbursable"]);
		        		   	
		    byte? BILLABLE = DatabaseCalls.GetParameterValue<byte?>(parameters["@Billable"]);
		        		   	
		    byte? PAIDBYCO = DatabaseCalls.GetParameterValue<byte?>(parameters["@PaidByCo"]);
		        		   	
		    byte? TAXABLE = DatabaseCalls.GetParameterValue<byte?>(parameters["@Taxable"]);
		        		   	
		    string COLUMNCOMMENTS = DatabaseCalls.GetParameterValue<string>(parameters["@ColumnComments"], 128);
		        		   	
		    // SPLITID and VISIBLESPLITID are stored independently; neither is derived from the
		    // other here.
		    Guid? SPLITID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@SplitId"]);
		        		   	
		    string VISIBLESPLITID = DatabaseCalls.GetParameterValue<string>(parameters["@VisibleSplitId"], 25);
		        		   	
		    decimal? SALESTAX = DatabaseCalls.GetParameterValue<decimal?>(parameters["@SalesTax"]);
		        		   	
		    decimal? GST = DatabaseCalls.GetParameterValue<decimal?>(parameters["@GST"]);
		        		   	
		    decimal? PST = DatabaseCalls.GetParameterValue<decimal?>(parameters["@PST"]);
		        		   	
		    // A null value gives a new row a null DATECREATED, because this code supplies no
		    // default.
		    DateTime? CREATIONDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@CreationDate"]);
		        
		    // The order must match the typed overload's parameters. FINANCIALDOCID comes before
		    // LINEITEMID and both are Guid?, so swapping them would still compile and save the
		    // line item under the wrong key and parent.
		    return Execute( FINANCIALDOCID, LINEITEMID, DELETED, TOTALAMOUNT, VENDORNAMEID, EXPENSECATEGORYID, CLIENTNAMEID, PROJECTNAMEID, TAXSCHEDULEID, TRANSACTIONID, PERSONAL, REIMBURSABLE, BILLABLE, PAIDBYCO, TAXABLE, COLUMNCOMMENTS, SPLITID, VISIBLESPLITID, SALESTAX, GST, PST, CREATIONDATE );
		}


		/// <summary>
		/// Executes the procedure.
		/// </summary>
		/// <returns>Number of rows affected.</returns>
		public int Execute(System.Nullable<System.Guid> FINANCIALDOCID, System.Nullable<System.Guid> LINEITEMID, System.Nullable<byte> DELETED, System.Nullable<decimal> TOTALAMOUNT, System.Nullable<System.Int32> VENDORNAMEID, System.Nullable<System.Int32> EXPENSECATEGORYID, System.Nullable<System.Int32> CLIENTNAMEID, System.Nullable<System.Int32> PROJECTNAMEID, System.Nullable<System.Int32> TAXSCHEDULEID, System.String TRANSACTIONID, System.Nullable<byte> PERSONAL, System.Nullable<byte> REIMBURSABLE, System.Nullable<byte> BILLABLE, System.Nullable<byte> PAIDBYCO, System.Nullable<byte> TAXABLE, System.String COLUMNCOMMENTS, System.Nullable<System.Guid> SPLITID, System.String VISIBLESPLITID, System.Nullable<decimal> SALESTAX, System.Nullable<decimal> GST, System.Nullable<decimal> PST, System.Nullable<System.DateTime> CREATIONDATE)
		{
			// Only the insert or the update adds to this total, so a caller sees the number of
			// line-item rows written and nothing else.
			int returnValue = 0;
            int count = 0;
            // Existence is checked on LINEITEMID alone, so the same id sent with a different
            // FINANCIALDOCID updates the existing row in place.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM FINANCIALDOCLINEITEM WHERE LINEITEMID = @LINEITEMID", new Parameter[] { Parameter.New("@LINEITEMID", LINEITEMID) }, count);
			// Any count above zero takes the update branch. If two rows ever shared a LINEITEMID,
			// the update's WHERE clause would match and rewrite both, and the total would reflect
			// each of them.
			if(count == 0)
			{
		        // DATECREATED is taken from the caller's CREATIONDATE here and only here.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [FINANCIALDOCLINEITEM] ( [LINEITEMID], [FINANCIALDOCID], [DELETED], [TOTALAMOUNT], [VENDORNAMEID], [EXPENSECATEGORYID], [CLIENTNAMEID], [PROJECTNAMEID], [TAXSCHEDULEID], [TRANSACTIONID], [PERSONAL], [REIMBURSABLE], [BILLABLE], [PAIDBYCO], [TAXABLE], COLUMNCOMMENTS, SPLITID, VISIBLESPLITID, SALESTAX, GST, PST, [DATECREATED]) VALUES ( @LINEITEMID, @FINANCIALDOCID, @DELETED, @TOTALAMOUNT, @VENDORNAMEID, @EXPENSECATEGORYID, @CLIENTNAMEID, @PROJECTNAMEID, @TAXSCHEDULEID, @TRANSACTIONID, @PERSONAL, @REIMBURSABLE, @BILLABLE, @PAIDBYCO, @TAXABLE, @COLUMNCOMMENTS, @SPLITID, @VISIBLESPLITID, @SALESTAX, @GST, @PST, @CREATIONDATE)",
 new Parameter[] { Parameter.New( "@LINEITEMID", LINEITEMID ), Parameter.New( "@FINANCIALDOCID", FINANCIALDOCID ), Parameter.New( "@DELETED", DELETED ), Parameter.New( "@TOTALAMOUNT", TOTALAMOUNT ), Parameter.New( "@VENDORNAMEID", VENDORNAMEID ), Parameter.New( "@EXPENSECATEGORYID", EXPENSECATEGORYID ), Parameter.New( "@CLIENTNAMEID", CLIENTNAMEID ), Parameter.New( "@PROJECTNAMEID", PROJECTNAMEID ), Parameter.New( "@TAXSCHEDULEID", TAXSCHEDULEID ), Parameter.New( "@TRANSACTIONID", TRANSACTIONID ), Parameter.New( "@PERSONAL", PERSONAL ), Parameter.New( "@REIMBURSABLE", REIMBURSABLE ), Parameter.New( "@BILLABLE", BILLABLE ), Parameter.New( "@PAIDBYCO", PAIDBYCO ), Parameter.New( "@TAXABLE", TAXABLE ), Parameter.New( "@COLUMNCOMMENTS", COLUMNCOMMENTS ), Parameter.New( "@SPLITID", SPLITID ), Parameter.New( "@VISIBLESPLITID", VISIBLESPLITID ), Parameter.New( "@SALESTAX", SALESTAX ), Parameter.New( "@GST", GST ), Parameter.New( "@PST", PST ), Parameter.New( "@CREATIONDATE", CREATIONDATE )});
			}
			else
			{
		        // FINANCIALDOCID is not among the SET columns, so an existing line item can never
		        // be moved to another receipt through this call. DATECREATED is also kept and
		        // DateModified set to the server time.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [FINANCIALDOCLINEITEM] SET DateModified = getdate(), [DELETED] = @DELETED, [TOTALAMOUNT] = @TOTALAMOUNT, [VENDORNAMEID] = @VENDORNAMEID, [EXPENSECATEGORYID] = @EXPENSECATEGORYID, [CLIENTNAMEID] = @CLIENTNAMEID, [PROJECTNAMEID] = @PROJECTNAMEID, [TAXSCHEDULEID] = @TAXSCHEDULEID, [TRANSACTIONID] = @TRANSACTIONID, [PERSONAL] = @PERSONAL, [REIMBURSABLE] = @REIMBURSABLE, [BILLABLE] = @BILLABLE, [PAIDBYCO] = @PAIDBYCO, [TAXABLE] = @TAXABLE, COLUMNCOMMENTS = @COLUMNCOMMENTS, SPLITID = @SPLITID, VISIBLESPLITID = @VISIBLESPLITID, SALESTAX = @SALESTAX, GST = @GST, PST = @PST WHERE ( [LINEITEMID] = @LINEITEMID)",
 new Parameter[] { Parameter.New( "@DELETED", DELETED ), Parameter.New( "@TOTALAMOUNT", TOTALAMOUNT ), Parameter.New( "@VENDORNAMEID", VENDORNAMEID ), Parameter.New( "@EXPENSECATEGORYID", EXPENSECATEGORYID ), Parameter.New( "@CLIENTNAMEID", CLIENTNAMEID ), Parameter.New( "@PROJECTNAMEID", PROJECTNAMEID ), Parameter.New( "@TAXSCHEDULEID", TAXSCHEDULEID ), Parameter.New( "@TRANSACTIONID", TRANSACTIONID ), Parameter.New( "@PERSONAL", PERSONAL ), Parameter.New( "@REIMBURSABLE", REIMBURSABLE ), Parameter.New( "@BILLABLE", BILLABLE ), Parameter.New( "@PAIDBYCO", PAIDBYCO ), Parameter.New( "@TAXABLE", TAXABLE ), Parameter.New( "@COLUMNCOMMENTS", COLUMNCOMMENTS ), Parameter.New( "@SPLITID", SPLITID ), Parameter.New( "@VISIBLESPLITID", VISIBLESPLITID ), Parameter.New( "@SALESTAX", SALESTAX ), Parameter.New( "@GST", GST ), Parameter.New( "@PST", PST ), Parameter.New( "@LINEITEMID", LINEITEMID)});
			}
			
		    // Gives 1 when the row was inserted or updated.
		    return returnValue;
		}
	}
}
