/*
 * Stores one per-user display setting for a form as an upsert keyed on the FORMID and USERID pair.
 * The ParameterCollection overload reads the three values, and the typed overload counts matching
 * rows, then either inserts a new row or updates DISPLAY on the existing one.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    class DBPSP_SaveFormTipsUserSettings : IStoredProcedureReplacementNonQuery 
	{	
		/// <summary>
		/// Executes the procedure with the parameters in the parameter collection.
		/// </summary>
		/// <param name="parameters">The parameter classes that specify order/value.</param>
		/// <returns>Number of rows affected.</returns>
		public int Execute(ParameterCollection parameters)
		{
		        		   	
		    Guid? FORMID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FormId"]);
		        		   	
		    Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
		        		   	
		    byte? DISPLAY = DatabaseCalls.GetParameterValue<byte?>(parameters["@display"]);
		        
		    return Execute( FORMID, USERID, DISPLAY );
		}

		/// <summary>
		/// Executes the procedure.
		/// </summary>
		/// <returns>Number of rows affected.</returns>
		public int Execute( System.Nullable<System.Guid> FORMID, System.Nullable<System.Guid> USERID, System.Nullable<byte> DISPLAY )
		{
			int returnValue = 0;
            int count = 0;
            // Both keys must match. A null in either one compares as unknown and matches no row,
            // so the count is 0 and a new row is inserted.
            count = ( int )DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM FORMTIPSUSERSETTINGS WHERE FORMID = @FORMID AND USERID = @USERID" , new Parameter[] { Parameter.New("@FORMID", FORMID), Parameter.New("@USERID", USERID)} , count);
			if(count == 0)
			{
		        returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [FORMTIPSUSERSETTINGS] ( [FORMID], [USERID], [DISPLAY]) VALUES ( @FORMID, @USERID, @DISPLAY)",
 new Parameter[] { Parameter.New( "@FORMID", FORMID ), Parameter.New( "@USERID", USERID ), Parameter.New( "@DISPLAY", DISPLAY )});
			}
			else
			{
		        // Only DISPLAY changes here. The FORMID and USERID pair identifies the row and is
		        // left as is.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [FORMTIPSUSERSETTINGS] SET [DISPLAY] = @DISPLAY WHERE ( [FORMID] = @FORMID AND [USERID] = @USERID)",
 new Parameter[] { Parameter.New( "@DISPLAY", DISPLAY ), Parameter.New( "@FORMID", FORMID ), Parameter.New( "@USERID", USERID )});
			}
			
		    // Returns the row count reported by whichever insert or update ran, with no other
		    // statements counted.
		    return returnValue;
		}
	}
}
