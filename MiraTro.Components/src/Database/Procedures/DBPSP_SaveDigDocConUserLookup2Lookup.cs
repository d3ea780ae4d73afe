/*
 * Saves one entry in the DIGDOCCONUSERLOOKUP2LOOKUP table, inserting it under a new ID or renaming
 * the row it already has. The collection-based Execute reads @DigDocConUserLookup2Id, the text and
 * @UserId, calls the typed Execute with the ID by ref, and writes the final ID back to the same
 * parameter. Inside, the table's LOOKUPTABLEID is fetched by name first, then an existence probe
 * decides the branch. New IDs come from the USERLISTID counter in LOOKUPTABLEIDGENERATOR, which
 * the sibling lookup save classes also consume.
 */
namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save DIGDOCCONUSERLOOKUP2LOOKUP

    // Arguments
    // 1	@DIGDOCCONUSERLOOKUP2ID		INT  	IN_OUT  	
    // 2	@DIGDOCCONUSERLOOKUP2		VARCHAR	IN      	
    // 3	@USERID	 	uniqueidentifier	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    internal class DBPSP_SaveDigDocConUserLookup2Lookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int32? DIGDOCCONUSERLOOKUP2ID = DatabaseCalls.GetParameterValue<Int32?>( parameters[ "@DigDocConUserLookup2Id" ] );
            String DIGDOCCONUSERLOOKUP2 = DatabaseCalls.GetParameterValue<String>( parameters[ "@DigDocConUserLookup2" ], 50 );
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters[ "@UserId" ] );

            // The typed overload may overwrite the ID on insert, which is why it goes by ref.
            int retVal = Execute( ref DIGDOCCONUSERLOOKUP2ID, DIGDOCCONUSERLOOKUP2, USERID );

            // This returns the generated ID to the caller through the parameter collection. An
            // existing ID is returned unchanged.
            parameters[ "@DigDocConUserLookup2Id" ].Value = DIGDOCCONUSERLOOKUP2ID;

            return retVal;
        }

        public int Execute( ref Int32? DIGDOCCONUSERLOOKUP2ID, String DIGDOCCONUSERLOOKUP2, Guid? USERID )
        {
            int result = 0; // OK
            byte? LOOKUPTABLEID = 0;
            int? ExistingDIGDOCCONUSERLOOKUP2ID = 0;


            LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGDOCCONUSERLOOKUP2'", null, LOOKUPTABLEID );
            ExistingDIGDOCCONUSERLOOKUP2ID = -1;
            // Nothing matches for ID 0 or for an ID with no row. The third argument carries the -1
            // set just above, and a -1 result sends control to the insert branch.
            ExistingDIGDOCCONUSERLOOKUP2ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(DIGDOCCONUSERLOOKUP2ID, -1) FROM DIGDOCCONUSERLOOKUP2LOOKUP WHERE DIGDOCCONUSERLOOKUP2ID = @DIGDOCCONUSERLOOKUP2ID AND DIGDOCCONUSERLOOKUP2ID <> 0", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID )}, ExistingDIGDOCCONUSERLOOKUP2ID );

            if (ExistingDIGDOCCONUSERLOOKUP2ID == -1)
            {
                // Example: with USERLISTID at 42, the insert uses 42 and the following UPDATE sets
                // USERLISTID to 43. Swapping these steps would change the ID the row receives.
                DIGDOCCONUSERLOOKUP2ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGDOCCONUSERLOOKUP2ID );
                result += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [DIGDOCCONUSERLOOKUP2LOOKUP] ( [DIGDOCCONUSERLOOKUP2ID], [DIGDOCCONUSERLOOKUP2]) VALUES ( @DIGDOCCONUSERLOOKUP2ID, @DIGDOCCONUSERLOOKUP2)", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID ),Parameter.New( "@DIGDOCCONUSERLOOKUP2", DIGDOCCONUSERLOOKUP2 )} );
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGDOCCONUSERLOOKUP2ID + 1", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID )} );
            }
            else
            {
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE DIGDOCCONUSERLOOKUP2LOOKUP SET DIGDOCCONUSERLOOKUP2 = @DIGDOCCONUSERLOOKUP2 WHERE DIGDOCCONUSERLOOKUP2ID = @DIGDOCCONUSERLOOKUP2ID", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP2", DIGDOCCONUSERLOOKUP2 ),Parameter.New( "@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID )} );
                // Only the update path reaches here. The delete is keyed on this table's
                // LOOKUPTABLEID, the item ID and USERID, so it touches at most this user's link
                // rows for this item.
                result += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGDOCCONUSERLOOKUP2ID AND USERID = @USERID", new Parameter[]{Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID ),Parameter.New( "@DIGDOCCONUSERLOOKUP2ID", DIGDOCCONUSERLOOKUP2ID ),Parameter.New( "@USERID", USERID )} );
            }


            // Each ExecuteNonQuery return value is added in; per the header, 0 means everything
            // was OK.
            return result;
        }
    }
}
