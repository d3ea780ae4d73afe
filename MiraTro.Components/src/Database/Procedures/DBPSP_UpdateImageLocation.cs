/*
 * Links an image to a document and then updates the image's position and OCR text. First the
 * DOCIMAGELINK row for the image is repointed to the document. Next the database name stored on
 * that link row is read. Finally the IMAGES row is updated in the database named by that value.
 * The result is the sum of the row counts from the two updates, so one link row plus one image row
 * gives 2.
 */
namespace MiraTro.Components.Database.Procedures
{
    using System;

    class DBPSP_UpdateImageLocation : IStoredProcedureReplacementNonQuery
    {
        public int Execute(ParameterCollection parameters)
        {
            Guid? RAW_DOC_ID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@DocId"]);
            Guid? RAW_IMAGE_ID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ImageId"]);
            int? IMAGE_POSITION = DatabaseCalls.GetParameterValue<int?>(parameters["@ImagePosition"]);
            string RAW_OCR_TEXT = DatabaseCalls.GetParameterValue<string>(parameters["@OcrText"]);

            return Execute(RAW_DOC_ID, RAW_IMAGE_ID, IMAGE_POSITION, RAW_OCR_TEXT);
        }

        public int Execute(Guid? DOCID,
                      Guid? IMAGEID,
                      int? IMAGEPOSITION,
                      string OCRTEXT)
        {
            int returnValue = 0;
            string databaseName = null;

            returnValue += DatabaseCalls.ExecuteNonQuery(@"UPDATE DOCIMAGELINK SET DOCID = @DOCID WHERE IMAGEID = @IMAGEID", new Parameter[] { Parameter.New("@DOCID", DOCID), 
                                                             Parameter.New("@IMAGEID", IMAGEID) });

            // This lookup has to come after the link update and before the IMAGES update, because
            // the name it returns selects which database receives the second update.
            databaseName = (string)DatabaseCalls.ExecuteScalar(@"SELECT DATABASENAME FROM DOCIMAGELINK WHERE IMAGEID = @IMAGEID", new Parameter[] { Parameter.New("@IMAGEID", IMAGEID) }, databaseName);

            // The stored name goes through DatabaseNames.ValidateDatabaseName before it is used as
            // the target of this update.
            returnValue += DatabaseCalls.ExecuteNonQuery(@"UPDATE IMAGES SET IMAGEPOSITION = @IMAGEPOSITION, OCRTEXT = @OCRTEXT WHERE IMAGEID = @IMAGEID", new Parameter[] { Parameter.New("@IMAGEPOSITION", IMAGEPOSITION),
                                                              Parameter.New("@OCRTEXT", OCRTEXT), Parameter.New("@IMAGEID", IMAGEID) }, DatabaseNames.ValidateDatabaseName(databaseName));

            return returnValue;
        }
    }
}
