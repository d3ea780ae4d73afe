/*
 * Looks up one Excel map row by its GUID and returns it as a data reader; the collection overload
 * reads @ExcelMapId and forwards it to the typed overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExcelMap : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			Nullable<Guid> tmpEXCELMAPID;
			tmpEXCELMAPID = DatabaseCalls.GetParameterValue<Nullable<Guid>>(parameters["@ExcelMapId"]);
			return Execute(tmpEXCELMAPID);
		}

		public IDataReader Execute(Nullable<Guid> EXCELMAPID)
		{
			// The key is bound as @EXCELMAPID, the name the SQL text uses.
			Parameter[] parameters =
				{
					Parameter.New("@EXCELMAPID", EXCELMAPID) 
				};

			return DatabaseCalls.ExecuteReader(@"SELECT EXCELMAPID, GROUPNAME, TEMPLATENAME, ELRECSHEETID, IMAGESHEETID, COMMENTSHEETID, INCLUDECOLUMNHEADERS, STARTINGROW, IMAGESIZE, IMAGESPERROW, INCLUDEROWNUMBERS FROM EXCELMAP WHERE EXCELMAPID = @EXCELMAPID", parameters);
		}

	}
}
