/*
 * Saves an image and links it to a document. Rows in IMAGES are written through the
 * ExecuteNonQuery overload that also takes a validated database name. DOCIMAGELINK rows, which
 * store that name, are written through the plain overload. If the image id is already linked to
 * another document, those links and the image are deleted first, and the save becomes a fresh
 * insert; otherwise an existing image is updated in place.
 */
using System;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveImage: IStoredProcedureReplacementNonQuery 
    {
        public int Execute(ParameterCollection parameters)
        {
			Guid? @DOCID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@DocId"]);
			Guid? @IMAGEID = DatabaseCalls.GetParameterValue<Guid?>( parameters["@ImageId"]);
			int? @IMAGEPOSITION = DatabaseCalls.GetParameterValue<int?>( parameters["@ImagePosition"]);
			byte[] @IMAGEBYTES = DatabaseCalls.GetParameterValue<byte[]>( parameters["@ImageBytes"]);
			String @OCRTEXT = DatabaseCalls.GetParameterValue<String>( parameters["@OcrText"]);
			String @DATABASENAME = DatabaseCalls.GetParameterValue<String>( parameters["@DatabaseName"],9);

			return Execute(@DOCID, @IMAGEID, @IMAGEPOSITION, @IMAGEBYTES, @OCRTEXT, @DATABASENAME);
        }

		public int Execute(Guid? DOCID, Guid? IMAGEID, int? IMAGEPOSITION, byte[] IMAGEBYTES, String OCRTEXT, String DATABASENAME)
        {
			int retVal = 0, cnt = 0;

			//check for existence
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM DOCIMAGELINK WHERE IMAGEID = @IMAGEID", new Parameter[]{Parameter.New("@IMAGEID", IMAGEID)}, cnt);
			// The && runs the cleanup only when a link exists. Example: image X is linked to doc A
			// and saved for doc B. The count is 1, the cleanup removes the A link and image X and
			// returns true, and X is inserted again and linked to B. If X is linked only to B, the
			// cleanup returns false and the update below runs.
			if (cnt > 0 && CleanDbOfAnyImproperDocImageLink(IMAGEID, DOCID))
			{
				cnt = 0;	//since we removed the bad image link, just set count to 0 so that an Insert is triggered
			}

			if (cnt == 0)
			{
				// The insert path adds the counts of both statements, so a full insert normally
				// returns 2. Rows deleted by the cleanup are not counted.
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO IMAGES (IMAGEID, IMAGEBYTES, OCRTEXT, IMAGEPOSITION, DATECREATED, DATEMODIFIED) VALUES (@IMAGEID, @IMAGEBYTES, @OCRTEXT, @IMAGEPOSITION, getDate(), getDate())", new[] { Parameter.New("@IMAGEID", IMAGEID), Parameter.New("@IMAGEBYTES", IMAGEBYTES), Parameter.New("@OCRTEXT", OCRTEXT), Parameter.New("@IMAGEPOSITION", IMAGEPOSITION), }, DatabaseNames.ValidateDatabaseName( DATABASENAME));
				retVal += DatabaseCalls.ExecuteNonQuery( "INSERT INTO DOCIMAGELINK (DOCID, IMAGEID, DATABASENAME) VALUES (@DOCID, @IMAGEID, @DATABASENAME)", new[] { Parameter.New("@DOCID", DOCID), Parameter.New("@IMAGEID", IMAGEID), Parameter.New("@DATABASENAME", DATABASENAME) });
			}
			else
			{
				// The update leaves DOCIMAGELINK and both date columns unchanged, and it uses the
				// passed database name, not the one stored in the link.
				retVal += DatabaseCalls.ExecuteNonQuery( "UPDATE IMAGES SET IMAGEBYTES = @IMAGEBYTES, IMAGEPOSITION = @IMAGEPOSITION, OCRTEXT = @OCRTEXT WHERE IMAGEID = @IMAGEID", new[] { Parameter.New("@IMAGEBYTES", IMAGEBYTES), Parameter.New("@IMAGEPOSITION", IMAGEPOSITION), Parameter.New("@OCRTEXT", OCRTEXT), Parameter.New("@IMAGEID", IMAGEID) }, DatabaseNames.ValidateDatabaseName(DATABASENAME));
			}			

			return retVal;
        }

		private static bool CleanDbOfAnyImproperDocImageLink(Guid? IMAGEID, Guid? DOCID)
		{
			int cnt = 0;
			cnt = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM DOCIMAGELINK WHERE DOCID <> @DOCID AND IMAGEID = @IMAGEID", new[] { Parameter.New("@DOCID", DOCID), Parameter.New("@IMAGEID", IMAGEID) }, cnt);
			if (cnt > 0)
			{
				String dbName = "";
				// The name is read before the link row holding it is deleted, because the image
				// delete needs it to choose the database.
				dbName = (String)DatabaseCalls.ExecuteScalar("SELECT DatabaseName FROM DOCIMAGELINK WHERE DOCID <> @DOCID AND IMAGEID = @IMAGEID", new[] { Parameter.New("@DOCID", DOCID), Parameter.New("@IMAGEID", IMAGEID) }, dbName);
				DatabaseCalls.ExecuteNonQuery("DELETE DOCIMAGELINK WHERE DOCID <> @DOCID AND IMAGEID = @IMAGEID", new[] { Parameter.New("@DOCID", DOCID), Parameter.New("@IMAGEID", IMAGEID) });
				DatabaseCalls.ExecuteNonQuery("DELETE Images WHERE IMAGEID = @IMAGEID", new Parameter[] { Parameter.New("@IMAGEID", IMAGEID) }, DatabaseNames.ValidateDatabaseName(dbName));
				return true;
			}
			return false;
		}
    }
}
