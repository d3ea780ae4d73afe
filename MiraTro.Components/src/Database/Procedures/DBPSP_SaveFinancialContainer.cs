/*
 * Saves a financial container row as an upsert and, when an existing container's DELETED flag
 * changes, pushes the new flag down to its documents and their line items. The ParameterCollection
 * overload extracts seventeen named values and forwards them to the typed overload. The typed
 * overload first counts rows with the id and reads the stored DELETED value, then inserts or
 * updates. Only the update path stamps DateModified and can cascade. The stored flag must be read
 * before the update, since afterwards it would equal the new value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    class DBPSP_SaveFinancialContainer : IStoredProcedureReplacementNonQuery 
	{	
		/// <summary>
		/// Executes the procedure with the parameters in the parameter collection.
		/// </summary>
		/// <param name="parameters">The parameter classes that specify order/value.</param>
		/// <returns>Number of rows affected.</returns>
		public int Execute(ParameterCollection parameters)
		{
		        		   	
		    Guid? FINANCIALCONTAINERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@FinancialContainerId"]);
		        		   	
		    Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
		        		   	
		    Guid? USERPROFILEID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserProfileId"]);
		        		   	
		    byte? DELETED = DatabaseCalls.GetParameterValue<byte?>(parameters["@Deleted"]);
		        		   	
		    int? PROJECTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ProjectNameId"]);
		        		   	
		    int? CLIENTNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@ClientNameId"]);
		        		   	
		    int? LOCATIONNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@LocationNameId"]);
		        		   	
		    int? PURPOSENAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@PurposeNameId"]);
		        		   	
		    DateTime? STARTPERIOD = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@StartPeriod"]);
		        		   	
		    DateTime? ENDPERIOD = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@EndPeriod"]);
		        		   	
		    DateTime? DATESUBMITTED = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@DateSubmitted"]);
		        		   	
		    string ERNAME = DatabaseCalls.GetParameterValue<string>(parameters["@ERName"], 25);
		        		   	
		    DateTime? LASTTIMEVIEWED = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@LastTimeViewed"]);
		        		   	
		    string COLUMNCOMMENTS = DatabaseCalls.GetParameterValue<string>(parameters["@ColumnComments"], 128);
		        		   	
		    int? CABINETNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@CabinetNameId"]);
		        		   	
		    int? DRAWERNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@DrawerNameId"]);
		        		   	
		    // CreationDate is read here but reaches the database only on insert, where it fills
		    // the DATECREATED column. Updates leave that column alone.
		    DateTime? CREATIONDATE = DatabaseCalls.GetParameterValue<DateTime?>(parameters["@CreationDate"]);
		        
		    // Arguments go by position and match the typed signature, where ERNAME precedes
		    // LASTTIMEVIEWED. The insert SQL lists those two the other way round, which does not
		    // matter because each value is passed with its own @ name.
		    return Execute( FINANCIALCONTAINERID, USERID, USERPROFILEID, DELETED, PROJECTNAMEID, CLIENTNAMEID, LOCATIONNAMEID, PURPOSENAMEID, STARTPERIOD, ENDPERIOD, DATESUBMITTED, ERNAME, LASTTIMEVIEWED, COLUMNCOMMENTS, CABINETNAMEID, DRAWERNAMEID, CREATIONDATE );
		}

		/// <summary>
		/// Executes the procedure.
		/// </summary>
		/// <returns>Number of rows affected.</returns>
		public int Execute( System.Nullable<System.Guid> FINANCIALCONTAINERID, System.Nullable<System.Guid> USERID, System.Nullable<System.Guid> USERPROFILEID, System.Nullable<byte> DELETED, System.Nullable<System.Int32> PROJECTNAMEID, System.Nullable<System.Int32> CLIENTNAMEID, System.Nullable<System.Int32> LOCATIONNAMEID, System.Nullable<System.Int32> PURPOSENAMEID, System.Nullable<System.DateTime> STARTPERIOD, System.Nullable<System.DateTime> ENDPERIOD, System.Nullable<System.DateTime> DATESUBMITTED, System.String ERNAME, System.Nullable<System.DateTime> LASTTIMEVIEWED, System.String COLUMNCOMMENTS, System.Nullable<System.Int32> CABINETNAMEID, System.Nullable<System.Int32> DRAWERNAMEID, System.Nullable<System.DateTime> CREATIONDATE )
		{
			int returnValue = 0;
            int count = 0;
            // A null FINANCIALCONTAINERID matches no row, so the count is 0 and the insert branch
            // runs with the id exactly as passed.
            count = ( int )DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINERID = @FINANCIALCONTAINERID" , new Parameter[] { Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID)} , count);
			// currentdeleted starts at 0, and that 0 is what GetValueOrDefault supplies as the
			// third argument of the following ExecuteScalar call.
			byte? currentdeleted = new byte?((byte)0);
            
		    // The stored flag is read before the UPDATE below. If it were read afterwards, it
		    // would already equal DELETED and the cascade check would never fire.
		    currentdeleted =
                ( byte? )
                    DatabaseCalls.ExecuteScalar( "SELECT FINANCIALCONTAINER.DELETED FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINER.FINANCIALCONTAINERID = @FINANCIALCONTAINERID", new Parameter[] { Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID)} , currentdeleted.GetValueOrDefault());
			if(count == 0)
			{
		        // The insert stores every value as given, generates no id and sets no
		        // DateModified. CREATIONDATE goes into the DATECREATED column.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [FINANCIALCONTAINER] ( [FINANCIALCONTAINERID], [USERID], [USERPROFILEID], [DELETED], [PROJECTNAMEID], [CLIENTNAMEID], [LOCATIONNAMEID], [PURPOSENAMEID], [STARTPERIOD], [ENDPERIOD], [DATESUBMITTED], [LASTTIMEVIEWED], [ERNAME], COLUMNCOMMENTS, CABINETNAMEID, DRAWERNAMEID, DATECREATED) VALUES ( @FINANCIALCONTAINERID, @USERID, @USERPROFILEID, @DELETED, @PROJECTNAMEID, @CLIENTNAMEID, @LOCATIONNAMEID, @PURPOSENAMEID, @STARTPERIOD, @ENDPERIOD, @DATESUBMITTED, @LASTTIMEVIEWED, @ERNAME, @COLUMNCOMMENTS, @CABINETNAMEID, @DRAWERNAMEID, @CREATIONDATE)",
 new Parameter[] { Parameter.New( "@FINANCIALCONTAINERID", FINANCIALCONTAINERID ), Parameter.New( "@USERID", USERID ), Parameter.New( "@USERPROFILEID", USERPROFILEID ), Parameter.New( "@DELETED", DELETED ), Parameter.New( "@PROJECTNAMEID", PROJECTNAMEID ), Parameter.New( "@CLIENTNAMEID", CLIENTNAMEID ), Parameter.New( "@LOCATIONNAMEID", LOCATIONNAMEID ), Parameter.New( "@PURPOSENAMEID", PURPOSENAMEID ), Parameter.New( "@STARTPERIOD", STARTPERIOD ), Parameter.New( "@ENDPERIOD", ENDPERIOD ), Parameter.New( "@DATESUBMITTED", DATESUBMITTED ), Parameter.New( "@LASTTIMEVIEWED", LASTTIMEVIEWED ), Parameter.New( "@ERNAME", ERNAME ), Parameter.New( "@COLUMNCOMMENTS", COLUMNCOMMENTS ), Parameter.New( "@CABINETNAMEID", CABINETNAMEID ), Parameter.New( "@DRAWERNAMEID", DRAWERNAMEID ), Parameter.New( "@CREATIONDATE", CREATIONDATE )});
			}
			else
			{
		        // Every mutable column is overwritten, nulls included, and DateModified is stamped
		        // with getdate(). DATECREATED and the key stay untouched.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [FINANCIALCONTAINER] SET DateModified = getdate(), [USERID] = @USERID, [USERPROFILEID] = @USERPROFILEID, [DELETED] = @DELETED, [PROJECTNAMEID] = @PROJECTNAMEID, [CLIENTNAMEID] = @CLIENTNAMEID, [LOCATIONNAMEID] = @LOCATIONNAMEID, [PURPOSENAMEID] = @PURPOSENAMEID, [STARTPERIOD] = @STARTPERIOD, [ENDPERIOD] = @ENDPERIOD, [DATESUBMITTED] = @DATESUBMITTED, [ERNAME] = @ERNAME, [LASTTIMEVIEWED] = @LASTTIMEVIEWED, COLUMNCOMMENTS = @COLUMNCOMMENTS, CABINETNAMEID = @CABINETNAMEID, DRAWERNAMEID = @DRAWERNAMEID WHERE ( [FINANCIALCONTAINERID] = @FINANCIALCONTAINERID)",
 new Parameter[] { Parameter.New( "@USERID", USERID ), Parameter.New( "@USERPROFILEID", USERPROFILEID ), Parameter.New( "@DELETED", DELETED ), Parameter.New( "@PROJECTNAMEID", PROJECTNAMEID ), Parameter.New( "@CLIENTNAMEID", CLIENTNAMEID ), Parameter.New( "@LOCATIONNAMEID", LOCATIONNAMEID ), Parameter.New( "@PURPOSENAMEID", PURPOSENAMEID ), Parameter.New( "@STARTPERIOD", STARTPERIOD ), Parameter.New( "@ENDPERIOD", ENDPERIOD ), Parameter.New( "@DATESUBMITTED", DATESUBMITTED ), Parameter.New( "@ERNAME", ERNAME ), Parameter.New( "@LASTTIMEVIEWED", LASTTIMEVIEWED ), Parameter.New( "@COLUMNCOMMENTS", COLUMNCOMMENTS ), Parameter.New( "@CABINETNAMEID", CABINETNAMEID ), Parameter.New( "@DRAWERNAMEID", DRAWERNAMEID ), Parameter.New( "@FINANCIALCONTAINERID", FINANCIALCONTAINERID)});
			
				// The lifted != on byte? treats null as different from any value. A stored 0 with
				// a new 1 cascades, a stored 1 with a new 1 does not, and a stored 1 with a null
				// DELETED also cascades.
				if(currentdeleted != DELETED)
				{
	        		// Every document in the container gets the container's new DELETED value and a
	        		// fresh DateModified, and the number of documents updated is added to the
	        		// result.
	        		returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE FINANCIALDOC SET DateModified = getdate(), FINANCIALDOC.DELETED = @DELETED WHERE FINANCIALDOC.FINANCIALCONTAINERID = @FINANCIALCONTAINERID", new Parameter[] { Parameter.New("@DELETED", DELETED), Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID)});
        
        		// Line items are reached through their documents' FINANCIALCONTAINERID. This count
        		// is not added to returnValue, so the result covers only the container and
        		// document updates.
        		DatabaseCalls.ExecuteNonQuery( "UPDATE FinancialDocLineItem SET DateModified = getdate(), DELETED = @DELETED WHERE FinancialDocId IN (SELECT FinancialDocId FROM FinancialDoc WHERE FINANCIALCONTAINERID = @FINANCIALCONTAINERID)", new Parameter[] { Parameter.New("@DELETED", DELETED), Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID)});
        
		    	}
	        }
		    // Example: an existing container with three documents whose flag goes from 0 to 1
		    // returns 1 + 3 = 4, however many line items those documents hold.
		    return returnValue;
		}
	}
}
