/*
 * Saves one entry in the DIGDOCUSERLOOKUP2LOOKUP table, creating it with a generated ID or
 * renaming the existing row. Execute(ParameterCollection) reads @DigDocUserLookup2Id, the text and
 * @UserId, delegates to the typed Execute with the ID by ref, and puts the final ID back into the
 * collection. The typed Execute fetches this table's LOOKUPTABLEID by name, probes for the row,
 * and then either inserts and advances the shared USERLISTID counter in LOOKUPTABLEIDGENERATOR, or
 * updates the text and deletes the user's link row.
 */
namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save DIGDOCUSERLOOKUP2LOOKUP

    // Arguments
    // 1	@DIGDOCUSERLOOKUP2ID		INT  	IN_OUT  	
    // 2	@DIGDOCUSERLOOKUP2		VARCHAR	IN      	
    // 3	@USERID	 	uniqueidentifier	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    internal class DBPSP_SaveDigDocUserLookup2Lookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int32? DIGDOCUSERLOOKUP2ID = DatabaseCalls.GetParameterValue<Int32?>( parameters[ "@DigDocUserLookup2Id" ] );
            String DIGDOCUSERLOOKUP2 = DatabaseCalls.GetParameterValue<String>( parameters[ "@DigDocUserLookup2" ], 50 );
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters[ "@UserId" ] );

            // The ID goes by ref so that an insert can return the newly generated value.
            int retVal = Execute( ref DIGDOCUSERLOOKUP2ID, DIGDOCUSERLOOKUP2, USERID );

            // This carries the generated ID, or the unchanged existing one, back to the caller.
            parameters[ "@DigDocUserLookup2Id" ].Value = DIGDOCUSERLOOKUP2ID;

            return retVal;
        }

        public int Execute( ref Int32? DIGDOCUSERLOOKUP2ID, String DIGDOCUSERLOOKUP2, Guid? USERID )
        {
            int result = 0; // OK
            byte? LOOKUPTABLEID = 0;
            int? ExistingDIGDOCUSERLOOKUP2ID = 0;


            LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGDOCUSERLOOKUP2'", null, LOOKUPTABLEID );
            ExistingDIGDOCUSERLOOKUP2ID = -1;
            // The query finds no row for ID 0 or for an unknown ID. The -1 set above is passed as
            // the third argument, and a -1 result leads to the insert.
            ExistingDIGDOCUSERLOOKUP2ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(DIGDOCUSERLOOKUP2ID, -1) FROM DIGDOCUSERLOOKUP2LOOKUP WHERE DIGDOCUSERLOOKUP2ID = @DIGDOCUSERLOOKUP2ID AND DIGDOCUSERLOOKUP2ID <> 0", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID )}, ExistingDIGDOCUSERLOOKUP2ID );

            if (ExistingDIGDOCUSERLOOKUP2ID == -1)
            {
                // Example: USERLISTID = 300 yields a new row with ID 300, and the next UPDATE
                // stores 301. This read must stay ahead of that update.
                DIGDOCUSERLOOKUP2ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGDOCUSERLOOKUP2ID );
                result += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [DIGDOCUSERLOOKUP2LOOKUP] ( [DIGDOCUSERLOOKUP2ID], [DIGDOCUSERLOOKUP2]) VALUES ( @DIGDOCUSERLOOKUP2ID, @DIGDOCUSERLOOKUP2)", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID ),Parameter.New( "@DIGDOCUSERLOOKUP2", DIGDOCUSERLOOKUP2 )} );
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGDOCUSERLOOKUP2ID + 1", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID )} );
            }
            else
            {
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE DIGDOCUSERLOOKUP2LOOKUP SET DIGDOCUSERLOOKUP2 = @DIGDOCUSERLOOKUP2 WHERE DIGDOCUSERLOOKUP2ID = @DIGDOCUSERLOOKUP2ID", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP2", DIGDOCUSERLOOKUP2 ),Parameter.New( "@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID )} );
                // This runs only for an existing row. LOOKUPTABLEID scopes the delete to this
                // table, along with the item ID and USERID.
                result += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGDOCUSERLOOKUP2ID AND USERID = @USERID", new Parameter[]{Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID ),Parameter.New( "@DIGDOCUSERLOOKUP2ID", DIGDOCUSERLOOKUP2ID ),Parameter.New( "@USERID", USERID )} );
            }


            // This is the summed ExecuteNonQuery results, where the header treats 0 as OK.
            return result;
        }
    }
}
