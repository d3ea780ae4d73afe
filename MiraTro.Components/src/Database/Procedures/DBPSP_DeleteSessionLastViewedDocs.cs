using System;
using System.Data.SqlServerCe;
namespace MiraTro.Components.Database.Procedures
{
    class DBPSP_DeleteSessionLastViewedDocs : IStoredProcedureReplacementNonQuery
    {

        public int Execute(ParameterCollection parameters)
        {
            byte? DocumentTypeId = DatabaseCalls.GetParameterValue<byte?>(parameters["@DocumentTypeId"]);
            Guid? UserId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            
            // we must add the below code into each procedure to deal with the fact that the wrapper collection has a different count of parameters then the original sproc
            // it calls the parameter specific code below with all the items it expects
            return Execute(DocumentTypeId, UserId);
        }


        /// <summary>
        /// Replaces a stored procedure that clears one user's recently viewed documents of a single
        /// type.
        /// </summary>
        public int Execute(Byte? DOCUMENTTYPEID, Guid? USERID)
        {
            int res = 0;
            // Both conditions must match, so other users and other document types keep their
            // entries; a null parameter compares as unknown and matches no row.
            res += DatabaseCalls.ExecuteNonQuery(
                @"DELETE SESSIONLASTVIEWEDDOC WHERE USERID = @USERID AND DOCUMENTTYPEID = @DOCUMENTTYPEID",
                new Parameter[]{
                        Parameter.New("@USERID", USERID),
                        Parameter.New("@DOCUMENTTYPEID", DOCUMENTTYPEID)
                }
                );
            return res;
        }
    }
}
