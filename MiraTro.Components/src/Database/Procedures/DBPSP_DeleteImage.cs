using System;
using System.Data.SqlServerCe;
namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// Replaces a stored procedure that removes an image from its own database and then drops its
    /// link row.
    /// </summary>
    class DBPSP_DeleteImage : IStoredProcedureReplacementNonQuery
    {


         


        public int Execute(ParameterCollection parameters)
        {
            Guid? ImageId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ImageId"]);
            
            // we must add the below code into each procedure to deal with the fact that the wrapper collection has a different count of parameters then the original sproc
            // it calls the parameter specific code below with all the items it expects
            return Execute(ImageId);
        }


        public int Execute(Guid? IMAGEID)
        {
            int res = 0;
            
            string databaseName = null;

            int count = 0;
            // The count guards the rest: with no link row there is no database name to target, so
            // nothing is deleted and 0 is returned.
            count = (int)DatabaseCalls.ExecuteScalar(
                    @"SELECT COUNT(*) FROM DOCIMAGELINK WHERE IMAGEID = @IMAGEID",
                new Parameter[]{
                        Parameter.New("@IMAGEID", IMAGEID)
                }
                , count);
            if (count > 0)
            {
                // If several link rows share the image, only one database name is read, so the
                // image is deleted from that database alone.
                databaseName = (string)DatabaseCalls.ExecuteScalar(
                    @"SELECT DATABASENAME FROM DOCIMAGELINK WHERE IMAGEID = @IMAGEID",
                    new Parameter[]{
                        Parameter.New("@IMAGEID", IMAGEID)
                    }
                    , databaseName);

                // The image row goes first, because its database name is only known while the link
                // row still exists.
                res += DatabaseCalls.ExecuteNonQuery(
                    @"DELETE IMAGES WHERE IMAGEID = @IMAGEID",
                    new Parameter[] {
                        Parameter.New("@IMAGEID", IMAGEID)
                    }
                    , MiraTro.Components.Database.DatabaseNames.ValidateDatabaseName(databaseName));

                res += DatabaseCalls.ExecuteNonQuery(
                    @"DELETE DOCIMAGELINK WHERE IMAGEID = @IMAGEID",
                    new Parameter[] {
                        Parameter.New("@IMAGEID", IMAGEID)
                    }
                    );
            }
            // Sum of rows removed in both databases, e.g. one image plus one link gives 2.
            return res;
        }
    }
}
