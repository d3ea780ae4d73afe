namespace MiraTro.Components.Database.Procedures
{
    //-------------------------------------------------------------------------------------------------

    // Description	: Save DESCRIPTORNAME

    // Arguments
    // 1	@DESCRIPTORNAMEID 	SMALLINT	IN      	
    // 2	@CUSTOMNAME		VARCHAR	IN      	
    // 3	@USEDEFAULT	 	TINYINT 	IN      	

    // Returns	: int

    // Return of 0 means that everything was OK.
    // Return of non-zero is a database error code.

    //-------------------------------------------------------------------------------------------------

    using System;

    /// <summary>
    /// Replaces a stored procedure that sets the custom name and the use-default flag of one
    /// descriptor name row.
    /// </summary>
    internal class DBPSP_SaveDescriptorName : IStoredProcedureReplacementNonQuery
    {
        public int Execute( ParameterCollection parameters )
        {
            Int16? DESCRIPTORNAMEID = DatabaseCalls.GetParameterValue<Int16?>( parameters[ "@DescriptorNameId" ] );
            // The custom name is read with a length of 25.
            String CUSTOMNAME = DatabaseCalls.GetParameterValue<String>( parameters[ "@CustomName" ], 25 );
            byte? USEDEFAULT = DatabaseCalls.GetParameterValue<byte?>( parameters[ "@UseDefault" ] );

            // No value is written back, since no parameter is an output.
            return Execute( DESCRIPTORNAMEID, CUSTOMNAME, USEDEFAULT );
        }

        public int Execute( Int16? DESCRIPTORNAMEID, String CUSTOMNAME, byte? USEDEFAULT )
        {
            int result = 0; // OK

            // An id with no matching row updates nothing and adds no row.
            result += DatabaseCalls.ExecuteNonQuery( "UPDATE [DESCRIPTORNAME] SET CUSTOMNAME = @CUSTOMNAME, USEDEFAULT = @USEDEFAULT WHERE ( [DESCRIPTORNAMEID] = @DESCRIPTORNAMEID )", new Parameter[]{Parameter.New( "@CUSTOMNAME", CUSTOMNAME ),Parameter.New( "@USEDEFAULT", USEDEFAULT ),Parameter.New( "@DESCRIPTORNAMEID", DESCRIPTORNAMEID )} );


            return result;
        }
    }
}
