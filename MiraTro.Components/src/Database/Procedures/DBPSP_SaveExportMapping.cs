/*
 * Saves one export mapping row as an upsert. The ParameterCollection overload pulls out seven
 * named values and hands them to the typed overload. That overload counts the rows with the given
 * id, then either inserts or updates. The count query and the write are separate calls, so the
 * choice between insert and update rests on the row count read just before.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    class DBPSP_SaveExportMapping : IStoredProcedureReplacementNonQuery 
	{	
		/// <summary>
		/// Executes the procedure with the parameters in the parameter collection.
		/// </summary>
		/// <param name="parameters">The parameter classes that specify order/value.</param>
		/// <returns>Number of rows affected.</returns>
		public int Execute(ParameterCollection parameters)
		{
		        		   	
		    Guid? EXPORTMAPPINGID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExportMappingId"]);
		        		   	
		    string GROUPNAME = DatabaseCalls.GetParameterValue<string>(parameters["@GroupName"], 50);
		        		   	
		    byte? MAPPINGTYPE = DatabaseCalls.GetParameterValue<byte?>(parameters["@MappingType"]);
		        		   	
		    string DESTINATION = DatabaseCalls.GetParameterValue<string>(parameters["@Destination"], 50);
		        		   	
		    int? DESCRIPTORID = DatabaseCalls.GetParameterValue<int?>(parameters["@DescriptorId"]);
		        		   	
		    int? LISTITEMID = DatabaseCalls.GetParameterValue<int?>(parameters["@ListItemId"]);
		        		   	
		    byte? DOCUMENTTYPE = DatabaseCalls.GetParameterValue<byte?>(parameters["@DocumentType"]);
		        
		    // Arguments are passed by position, so their order must match the typed overload's
		    // parameter list.
		    return Execute( EXPORTMAPPINGID, GROUPNAME, MAPPINGTYPE, DESTINATION, DESCRIPTORID, LISTITEMID, DOCUMENTTYPE );
		}

		/// <summary>
		/// Executes the procedure.
		/// </summary>
		/// <returns>Number of rows affected.</returns>
		public int Execute( System.Nullable<System.Guid> EXPORTMAPPINGID, System.String GROUPNAME, System.Nullable<byte> MAPPINGTYPE, System.String DESTINATION, System.Nullable<System.Int32> DESCRIPTORID, System.Nullable<System.Int32> LISTITEMID, System.Nullable<byte> DOCUMENTTYPE )
		{
			int returnValue = 0;
            int count = 0;
            // A null EXPORTMAPPINGID compares as unknown in SQL and matches no row, so the count
            // is 0 and the insert branch runs.
            count = ( int )DatabaseCalls.ExecuteScalar( "SELECT COUNT(*) FROM EXPORTMAPPING WHERE EXPORTMAPPINGID = @EXPORTMAPPINGID" , new Parameter[] { Parameter.New("@EXPORTMAPPINGID", EXPORTMAPPINGID)} , count);
			if(count == 0)
			{
        			// COALESCE is given the caller's id first and a fresh Guid second. A row
        			// inserted without a supplied id still gets a key, while a supplied id is
        			// stored as given.
        			EXPORTMAPPINGID = DatabaseCalls.COALESCE<System.Guid?>( EXPORTMAPPINGID, System.Guid.NewGuid() );
        
		        returnValue += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [EXPORTMAPPING] ( [EXPORTMAPPINGID], [GROUPNAME], [MAPPINGTYPE], [DESTINATION], [DESCRIPTORID], [LISTITEMID], [DOCUMENTTYPE]) VALUES ( @EXPORTMAPPINGID, @GROUPNAME, @MAPPINGTYPE, @DESTINATION, @DESCRIPTORID, @LISTITEMID, @DOCUMENTTYPE)",
 new Parameter[] { Parameter.New( "@EXPORTMAPPINGID", EXPORTMAPPINGID ), Parameter.New( "@GROUPNAME", GROUPNAME ), Parameter.New( "@MAPPINGTYPE", MAPPINGTYPE ), Parameter.New( "@DESTINATION", DESTINATION ), Parameter.New( "@DESCRIPTORID", DESCRIPTORID ), Parameter.New( "@LISTITEMID", LISTITEMID ), Parameter.New( "@DOCUMENTTYPE", DOCUMENTTYPE )});
			}
			else
			{
		        // The update overwrites all six non-key columns with the supplied values, nulls
		        // included, and matches on EXPORTMAPPINGID. The key itself is not changed.
		        returnValue += DatabaseCalls.ExecuteNonQuery( "UPDATE [EXPORTMAPPING] SET [GROUPNAME] = @GROUPNAME, [MAPPINGTYPE] = @MAPPINGTYPE, [DESTINATION] = @DESTINATION, [DESCRIPTORID] = @DESCRIPTORID, [LISTITEMID] = @LISTITEMID, [DOCUMENTTYPE] = @DOCUMENTTYPE WHERE ( [EXPORTMAPPINGID] = @EXPORTMAPPINGID )",
 new Parameter[] { Parameter.New( "@GROUPNAME", GROUPNAME ), Parameter.New( "@MAPPINGTYPE", MAPPINGTYPE ), Parameter.New( "@DESTINATION", DESTINATION ), Parameter.New( "@DESCRIPTORID", DESCRIPTORID ), Parameter.New( "@LISTITEMID", LISTITEMID ), Parameter.New( "@DOCUMENTTYPE", DOCUMENTTYPE ), Parameter.New( "@EXPORTMAPPINGID", EXPORTMAPPINGID )});
			}
			
		    // The result is the row count reported by the single insert or update that ran.
		    return returnValue;
		}
	}
}
