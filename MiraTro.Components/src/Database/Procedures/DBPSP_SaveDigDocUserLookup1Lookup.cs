/*
 * Saves one entry in the DIGDOCUSERLOOKUP1LOOKUP table and returns its ID to the caller. The
 * ParameterCollection overload pulls out the ID, the text value and @UserId, runs the typed
 * overload by ref, and copies the ID back into @DigDocUserLookup1Id. The typed overload reads this
 * table's LOOKUPTABLEID by name and checks whether the ID already has a row. A missing row is
 * inserted under the next USERLISTID from LOOKUPTABLEIDGENERATOR, which is then advanced. An
 * existing row is renamed and the user's matching link row is deleted.
 */
namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save DIGDOCUSERLOOKUP1LOOKUP

    // Arguments
    // 1	@DIGDOCUSERLOOKUP1ID		INT  	IN_OUT  	
    // 2	@DIGDOCUSERLOOKUP1		VARCHAR	IN      	
    // 3	@USERID	 	uniqueidentifier	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    internal class DBPSP_SaveDigDocUserLookup1Lookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int32? DIGDOCUSERLOOKUP1ID = DatabaseCalls.GetParameterValue<Int32?>( parameters[ "@DigDocUserLookup1Id" ] );
            String DIGDOCUSERLOOKUP1 = DatabaseCalls.GetParameterValue<String>( parameters[ "@DigDocUserLookup1" ], 50 );
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters[ "@UserId" ] );

            // The ID is passed by ref because the insert path replaces it with a generated one.
            int retVal = Execute( ref DIGDOCUSERLOOKUP1ID, DIGDOCUSERLOOKUP1, USERID );

            // Without this write-back, a caller that used the collection would never see the
            // generated ID.
            parameters[ "@DigDocUserLookup1Id" ].Value = DIGDOCUSERLOOKUP1ID;

            return retVal;
        }

        public int Execute( ref Int32? DIGDOCUSERLOOKUP1ID, String DIGDOCUSERLOOKUP1, Guid? USERID )
        {
            int result = 0; // OK
            byte? LOOKUPTABLEID = 0;
            int? ExistingDIGDOCUSERLOOKUP1ID = 0;


            LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'DIGDOCUSERLOOKUP1'", null, LOOKUPTABLEID );
            ExistingDIGDOCUSERLOOKUP1ID = -1;
            // ID 0 and IDs without a row match nothing. The -1 set above is passed as the third
            // argument, and a -1 result picks the insert branch.
            ExistingDIGDOCUSERLOOKUP1ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(DIGDOCUSERLOOKUP1ID, -1) FROM DIGDOCUSERLOOKUP1LOOKUP WHERE DIGDOCUSERLOOKUP1ID = @DIGDOCUSERLOOKUP1ID AND DIGDOCUSERLOOKUP1ID <> 0", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID )}, ExistingDIGDOCUSERLOOKUP1ID );

            if (ExistingDIGDOCUSERLOOKUP1ID == -1)
            {
                // Example: if USERLISTID is 7, the row is inserted with ID 7 and the generator is
                // then set to 8.
                DIGDOCUSERLOOKUP1ID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, DIGDOCUSERLOOKUP1ID );
                result += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [DIGDOCUSERLOOKUP1LOOKUP] ( [DIGDOCUSERLOOKUP1ID], [DIGDOCUSERLOOKUP1]) VALUES ( @DIGDOCUSERLOOKUP1ID, @DIGDOCUSERLOOKUP1)", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID ),Parameter.New( "@DIGDOCUSERLOOKUP1", DIGDOCUSERLOOKUP1 )} );
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @DIGDOCUSERLOOKUP1ID + 1", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID )} );
            }
            else
            {
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE DIGDOCUSERLOOKUP1LOOKUP SET DIGDOCUSERLOOKUP1 = @DIGDOCUSERLOOKUP1 WHERE DIGDOCUSERLOOKUP1ID = @DIGDOCUSERLOOKUP1ID", new Parameter[]{Parameter.New( "@DIGDOCUSERLOOKUP1", DIGDOCUSERLOOKUP1 ),Parameter.New( "@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID )} );
                // On update, this removes the link row for this table's LOOKUPTABLEID, this item's
                // ID and USERID.
                result += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @DIGDOCUSERLOOKUP1ID AND USERID = @USERID", new Parameter[]{Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID ),Parameter.New( "@DIGDOCUSERLOOKUP1ID", DIGDOCUSERLOOKUP1ID ),Parameter.New( "@USERID", USERID )} );
            }


            // The result is the sum of the ExecuteNonQuery returns, and 0 means OK per the header.
            return result;
        }
    }
}
