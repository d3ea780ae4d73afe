/*
 * Saves one entry in the DIGDOCCONUSERLOOKUP1LOOKUP table, either adding it under a newly
 * generated ID or renaming an existing one. Execute(ParameterCollection) unpacks the ID, the text
 * and @UserId, calls the typed Execute by ref, and then stores the resulting ID back into the
 * collection. The typed Execute looks up this table's LOOKUPTABLEID by name, probes for the row,
 * and chooses between insert and update. The USERLISTID counter in LOOKUPTABLEIDGENERATOR is also
 * read and advanced by the sibling Save...Lookup classes.
 */
namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save DIGDOCCONUSERLOOKUP1LOOKUP

    // Arguments
    // 1	@DIGDOCCONUSERLOOKUP1ID		INT  	IN_OUT  	
    // 2	@DIGDOCCONUSERLOOKUP1		VARCHAR	IN      	
    // 3	@USERID	 	uniqueidentifier	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    internal class DBPSP_SaveDigDocConUserLookup1Lookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int32? DIGDOCCONUSERLOOKUP1ID = DatabaseCalls.GetParameterValue<Int32?>( parameters[ "@DigDocConUserLookup1Id" ] );
            String DIGDOCCONUSERLOOKUP1 = DatabaseCalls.GetParameterValue<String>( parameters[ "@DigDocConUserLookup1" ], 50 );
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters[ "@UserId" ] );

            // The ID is passed by ref so that the insert path can hand a generated ID back to this
            // method.
            int retVal = Execute( ref DIGDOCCONUSERLOOKUP1ID, DIGDOCCONUSERLOOKUP1, USERID );

            parameters[ "@DigDocConUserLookup1Id" ].Value = DIGDOCCONUSERLOOKUP1ID;

            return retVal;
        }

        public int Execute( ref Int32? DIGDOCCONUSERLOOKUP1ID, String DIGDOCCONUSERLOOKUP1, Guid? USERID )
        {
            int result = 0; // OK
            byte? LOOKUPTABLEID = 0;
            int? ExistingDIGDOCCONUSERLOOKUP1ID = 0;


            LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGDOCCONUSERLOOKUP1'", null, LOOKUPTABLEID );
            ExistingDIGDOCCONUSERLOOKUP1ID = -1;
            // The WHERE clause excludes ID 0 and any ID with no row. The -1 set above is passed as
            // the third argument, and a -1 result selects the insert branch.
            ExistingDIGDOCCONUSERLOOKUP1ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(DIGDOCCONUSERLOOKUP1ID, -1) FROM DIGDOCCONUSERLOOKUP1LOOKUP WHERE DIGDOCCONUSERLOOKUP1ID = @DIGDOCCONUSERLOOKUP1ID AND DIGDOCCONUSERLOOKUP1ID <> 0", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID )}, ExistingDIGDOCCONUSERLOOKUP1ID );

            if (ExistingDIGDOCCONUSERLOOKUP1ID == -1)
            {
                // Example: USERLISTID = 120 gives the new row ID 120, and the update two lines
                // down then stores 121. The read must therefore happen before that update.
                DIGDOCCONUSERLOOKUP1ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGDOCCONUSERLOOKUP1ID );
                result += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [DIGDOCCONUSERLOOKUP1LOOKUP] ( [DIGDOCCONUSERLOOKUP1ID], [DIGDOCCONUSERLOOKUP1]) VALUES ( @DIGDOCCONUSERLOOKUP1ID, @DIGDOCCONUSERLOOKUP1)", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID ),Parameter.New( "@DIGDOCCONUSERLOOKUP1", DIGDOCCONUSERLOOKUP1 )} );
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGDOCCONUSERLOOKUP1ID + 1", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID )} );
            }
            else
            {
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE DIGDOCCONUSERLOOKUP1LOOKUP SET DIGDOCCONUSERLOOKUP1 = @DIGDOCCONUSERLOOKUP1 WHERE DIGDOCCONUSERLOOKUP1ID = @DIGDOCCONUSERLOOKUP1ID", new Parameter[]{Parameter.New( "@DIGDOCCONUSERLOOKUP1", DIGDOCCONUSERLOOKUP1 ),Parameter.New( "@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID )} );
                // This runs only on the update path. The LOOKUPTABLEID from the first query
                // narrows the delete to this table, together with the item ID and USERID.
                result += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGDOCCONUSERLOOKUP1ID AND USERID = @USERID", new Parameter[]{Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID ),Parameter.New( "@DIGDOCCONUSERLOOKUP1ID", DIGDOCCONUSERLOOKUP1ID ),Parameter.New( "@USERID", USERID )} );
            }


            // This is the sum of the ExecuteNonQuery return values; the header treats 0 as OK.
            return result;
        }
    }
}
