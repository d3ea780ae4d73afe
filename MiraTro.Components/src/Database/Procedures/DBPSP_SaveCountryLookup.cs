/*
 * Saves one entry in the country lookup table and reports the entry's ID back to the caller. The
 * ParameterCollection overload reads the named parameters, runs the typed overload and copies the
 * possibly new ID back into @CountryId. The typed overload checks whether the ID names an existing
 * row. If it does not, it takes the next ID from LOOKUPTABLEIDGENERATOR, inserts the row and
 * advances the generator. If it does, it renames the row and removes the matching
 * LOOKUPTABLEDELETEDUSERACCESSLINK row for this user.
 */
namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save COUNTRYLOOKUP

    // Arguments
    // 1	@COUNTRYID	 	INT  	IN_OUT  	
    // 2	@COUNTRY		VARCHAR	IN      	
    // 3	@USERID	 	uniqueidentifier	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    internal class DBPSP_SaveCountryLookup : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int32? COUNTRYID = DatabaseCalls.GetParameterValue<Int32?>( parameters[ "@CountryId" ] );
            String COUNTRY = DatabaseCalls.GetParameterValue<String>( parameters[ "@Country" ], 50 );
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>( parameters[ "@UserId" ] );

            int retVal = Execute( ref COUNTRYID, COUNTRY, USERID );

            // The insert path replaces COUNTRYID with a generated value, so it has to be copied
            // back here. On the update path, the value written back is the one that was passed in.
            parameters[ "@CountryId" ].Value = COUNTRYID;

            return retVal;
        }

        public int Execute( ref Int32? COUNTRYID, String COUNTRY, Guid? USERID )
        {
            int result = 0; // OK
            byte? LOOKUPTABLEID = 0;
            int? ExistingCOUNTRYID = 0;


            LOOKUPTABLEID = (byte?) DatabaseCalls.ExecuteScalar( "SELECT LOOKUPTABLEID FROM LOOKUPTABLELOOKUP_SYSTEM WHERE LOOKUPTABLENAME = 'COUNTRY'", null, LOOKUPTABLEID );
            ExistingCOUNTRYID = -1;
            // An ID of 0, or one with no row in the table, matches nothing. The -1 set above is
            // passed as the third argument, and only a result of -1 leads to the insert branch.
            ExistingCOUNTRYID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT COALESCE(COUNTRYID, -1) FROM COUNTRYLOOKUP_SYSTEM WHERE COUNTRYID = @COUNTRYID AND COUNTRYID <> 0", new Parameter[]{Parameter.New( "@COUNTRYID", COUNTRYID )}, ExistingCOUNTRYID );

            if (ExistingCOUNTRYID == -1)
            {
                // Example: if USERLISTID holds 500, the new row gets ID 500 and the next statement
                // sets the generator to 501. This read therefore has to come before that update.
                COUNTRYID = (Int32?)DatabaseCalls.ExecuteScalar( "SELECT USERLISTID FROM LOOKUPTABLEIDGENERATOR", null, COUNTRYID );
                result += DatabaseCalls.ExecuteNonQuery( "INSERT INTO [COUNTRYLOOKUP_SYSTEM] ( [COUNTRYID], [COUNTRY]) VALUES ( @COUNTRYID, @COUNTRY)", new Parameter[]{Parameter.New( "@COUNTRYID", COUNTRYID ),Parameter.New( "@COUNTRY", COUNTRY )} );
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE LOOKUPTABLEIDGENERATOR SET USERLISTID = @COUNTRYID + 1", new Parameter[]{Parameter.New( "@COUNTRYID", COUNTRYID )} );
            }
            else
            {
                result += DatabaseCalls.ExecuteNonQuery( "UPDATE COUNTRYLOOKUP_SYSTEM SET COUNTRY = @COUNTRY WHERE COUNTRYID = @COUNTRYID", new Parameter[]{Parameter.New( "@COUNTRY", COUNTRY ),Parameter.New( "@COUNTRYID", COUNTRYID )} );
                result += DatabaseCalls.ExecuteNonQuery( "DELETE LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @COUNTRYID AND USERID = @USERID", new Parameter[]{Parameter.New( "@LOOKUPTABLEID", LOOKUPTABLEID ),Parameter.New( "@COUNTRYID", COUNTRYID ),Parameter.New( "@USERID", USERID )} );
            }


            return result;
        }
    }
}
