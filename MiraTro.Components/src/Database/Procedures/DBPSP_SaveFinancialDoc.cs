/*
 * Saves a financial document row as an upsert keyed on FINANCIALDOCID. It is reached either
 * through the ParameterCollection overload, which extracts six named values, or directly through
 * the typed overload. After counting rows with the id, it inserts or updates. Only the update path
 * stamps DateModified and copies the document's DELETED flag to all of its line items.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    class DBPSP_SaveFinancialDoc : IStoredProcedureReplacementNonQuery 
	{	
		/// <summary>
		/// Executes the procedure with the parameters in the parameter collection.
		/// </summary>
		/// <param name="parameters">The parameter classes that specify order/value.</param>
		/// <returns>Number of rows affected.</returns>
		public int Execute(ParameterCollection parameters)
		{
		        		   	
		    Guid? FINANCIALDOCID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialDocId"]);
		        		   	
		    Guid? FINANCIALCONTAINERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialContainerId"]);
		        		   	
		    Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
		        		   	
		    byte? DELETED = DatabaseCalls.GetParameterValue<byte?>(parameters["@Deleted"]);
		        		   	
		    int? PAYMENTTYPEID = DatabaseCalls.GetParameterValue<int?>(parameters["@PaymentTypeId"]);
		        		   	
		    DateTime? DOCDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DocDate"]);
		        
		    return Execute( FINANCIALDOCID, FINANCIALCONTAINERID, USERID, DELETED, PAYMENTTYPEID, DOCDATE );
		}


		/// <summary>
		/// Executes the procedure.
		/// </summary>
		/// <returns>Number of rows affected.</returns>
		public int Execute(System.Nullable<System.Guid> FINANCIALDOCID, System.Nullable<System.Guid> FINANCIALCONTAINERID, System.Nullable<System.Guid> USERID, System.Nullable<byte> DELETED, System.Nullable<System.Int32> PAYMENTTYPEID, System.Nullable<System.DateTime> DOCDATE)
		{
			int returnValue = 0;
            int count = 0;
            // A null FINANCIALDOCID matches no row, so the count is 0 and the insert branch runs
            // with the id as given.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM FINANCIALDOC WHERE FINANCIALDOCID = @FINANCIALDOCID", new Parameter[] { Parameter.New("@FINANCIALDOCID", FINANCIALDOCID) }, count);
			if(count == 0)
			{
		        // The insert writes only the document row. Line items are not touched and no id is
		        // generated.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [FINANCIALDOC] ( [FINANCIALDOCID], [FINANCIALCONTAINERID], [USERID], [DELETED], PAYMENTTYPEID, [DOCDATE]) VALUES ( @FINANCIALDOCID, @FINANCIALCONTAINERID, @USERID, @DELETED, @PAYMENTTYPEID, @DOCDATE)",
 new Parameter[] { Parameter.New( "@FINANCIALDOCID", FINANCIALDOCID ), Parameter.New( "@FINANCIALCONTAINERID", FINANCIALCONTAINERID ), Parameter.New( "@USERID", USERID ), Parameter.New( "@DELETED", DELETED ), Parameter.New( "@PAYMENTTYPEID", PAYMENTTYPEID ), Parameter.New( "@DOCDATE", DOCDATE )});
			}
			else
			{
		        // All five non-key columns are overwritten, nulls included, so this update can
		        // also move the document to another container by changing FINANCIALCONTAINERID.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [FINANCIALDOC] SET DateModified = getdate(), [FINANCIALCONTAINERID] = @FINANCIALCONTAINERID, [USERID] = @USERID, [DELETED] = @DELETED, PAYMENTTYPEID = @PAYMENTTYPEID, [DOCDATE] = @DOCDATE WHERE ( [FINANCIALDOCID] = @FINANCIALDOCID)",
 new Parameter[] { Parameter.New( "@FINANCIALCONTAINERID", FINANCIALCONTAINERID ), Parameter.New( "@USERID", USERID ), Parameter.New( "@DELETED", DELETED ), Parameter.New( "@PAYMENTTYPEID", PAYMENTTYPEID ), Parameter.New( "@DOCDATE", DOCDATE ), Parameter.New( "@FINANCIALDOCID", FINANCIALDOCID)});
				
				// Unlike the container save, this runs on every update, not only when the flag
				// changes, so it restamps DATEMODIFIED on each line item every time. Its row count
				// is not added to returnValue.
				DatabaseCalls.ExecuteNonQuery( "UPDATE FinancialDocLineItem SET DATEMODIFIED = GETDATE(), DELETED = @DELETED WHERE FINANCIALDOCID = @FINANCIALDOCID",
 new Parameter[] { Parameter.New( "@DELETED", DELETED ), Parameter.New( "@FINANCIALDOCID", FINANCIALDOCID)});
				
			}
			
		    // Example: updating a document that has five line items returns 1, not 6, because only
		    // the document update is counted.
		    return returnValue;
		}
	}
}
