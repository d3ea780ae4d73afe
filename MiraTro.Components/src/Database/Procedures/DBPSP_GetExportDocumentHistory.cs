/*
 * Reads the export history entries stored for one document under one user as a data reader; the
 * collection overload reads @UserId and @DocumentId and forwards both to the typed overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExportDocumentHistory : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpUSERID;
			tmpUSERID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@UserId"]);
			Nullable<Guid> tmpDOCUMENTID;
			tmpDOCUMENTID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@DocumentId"]);
			return Execute(tmpUSERID, tmpDOCUMENTID);
		}

		public IDataReader Execute(Nullable<Guid> USERID, Nullable<Guid> DOCUMENTID)
		{
			Parameter[] parameters =
				{
					Parameter.New("@USERID", USERID), 
					Parameter.New("@DOCUMENTID", DOCUMENTID) 
				};

			// A row comes back only if both USERID and DOCUMENTID match, so history for the same
			// document under another user is not returned.
			return DatabaseCalls.ExecuteReader(@"SELECT HISTORYID, DOCUMENTID, DOCUMENTTYPEID, EXPORTTYPEID, EXPORTDATE, NOTE FROM EXPORTDOCUMENTHISTORY WHERE USERID = @USERID AND DOCUMENTID = @DOCUMENTID", parameters);
		}

	}
}
