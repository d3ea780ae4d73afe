/*
 * Returns every Excel map row, unfiltered and unsorted, as a data reader; the collection overload
 * ignores its parameters and calls the parameterless overload.
 */
using System.Data;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_GetExcelMaps : IStoredProcedureReplacementReader
	{
		public IDataReader Execute(ParameterCollection parameters)
		{
			return Execute();
		}

		public IDataReader Execute()
		{
			return DatabaseCalls.ExecuteReader(@"SELECT EXCELMAPID, GROUPNAME, TEMPLATENAME, ELRECSHEETID, IMAGESHEETID, COMMENTSHEETID, INCLUDECOLUMNHEADERS, STARTINGROW, IMAGESIZE, IMAGESPERROW, INCLUDEROWNUMBERS FROM EXCELMAP", null);
		}

	}
}
