/*
 * Inserts or updates one EXCELMAP row keyed by a GUID. The row holds a group name, a template
 * name, three sheet ids and layout settings such as starting row, image size and images per row.
 * The collection-based Execute reads eleven named parameters and passes them unchanged to the
 * typed Execute. The typed Execute counts rows with the given id to choose between INSERT and
 * UPDATE. Unlike the lookup savers, this one writes no id back to the parameter collection.
 */
using System;

using MiraTro.Components;
using MiraTro.Components.Database.Procedures;

namespace MiraTro.Components.Database.Procedures
{
	internal class DBPSP_SaveExcelMap : IStoredProcedureReplacementNonQuery
	{
		///<summary />
		public int Execute(ParameterCollection parameters)
		{
			Guid? EXCELMAPID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@ExcelMapID"]);
			string GROUPNAME = DatabaseCalls.GetParameterValue<string>(parameters["@GroupName"], 60);
			string TEMPLATENAME = DatabaseCalls.GetParameterValue<string>(parameters["@TemplateName"], 255);
			string ELRECSHEETID = DatabaseCalls.GetParameterValue<string>(parameters["@ElRecSheetID"], 255);
			string IMAGESHEETID = DatabaseCalls.GetParameterValue<string>(parameters["@ImageSheetID"], 255);
			string COMMENTSHEETID = DatabaseCalls.GetParameterValue<string>(parameters["@CommentSheetID"], 255);
			byte? INCLUDECOLUMNHEADERS = DatabaseCalls.GetParameterValue<byte?>(parameters["@IncludeColumnHeaders"]);
			int? STARTINGROW = DatabaseCalls.GetParameterValue<int?>(parameters["@StartingRow"]);
			byte? IMAGESIZE = DatabaseCalls.GetParameterValue<byte?>(parameters["@ImageSize"]);
			int? IMAGESPERROW = DatabaseCalls.GetParameterValue<int?>(parameters["@ImagesPerRow"]);
			byte? INCLUDEROWNUMBERS = DatabaseCalls.GetParameterValue<byte?>(parameters["@IncludeRowNumbers"]);

			return this.Execute(EXCELMAPID, GROUPNAME, TEMPLATENAME, ELRECSHEETID, IMAGESHEETID, COMMENTSHEETID, INCLUDECOLUMNHEADERS, STARTINGROW, IMAGESIZE, IMAGESPERROW, INCLUDEROWNUMBERS);
		}

		///<summary />
		public int Execute(
			Guid? EXCELMAPID,
			string GROUPNAME,
			string TEMPLATENAME,
			string ELRECSHEETID,
			string IMAGESHEETID,
			string COMMENTSHEETID,
			byte? INCLUDECOLUMNHEADERS,
			int? STARTINGROW,
			byte? IMAGESIZE,
			int? IMAGESPERROW,
			byte? INCLUDEROWNUMBERS
		)
		{
			int returncode = 0;
			int rowcount = 0;

			// A null EXCELMAPID matches no row under standard SQL comparison, so the count is 0
			// and the call takes the insert path.
			rowcount = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM EXCELMAP WHERE EXCELMAPID = @EXCELMAPID",
				new Parameter[] {
					Parameter.New("@EXCELMAPID", EXCELMAPID),
				},
				rowcount
			);

			if (rowcount == 0)
			{
				// A fresh GUID is offered as the fallback for the caller's id. The id is a
				// by-value parameter and the first Execute returns only the count, so any GUID
				// made here stays inside this method and the caller cannot learn it.
				EXCELMAPID = DatabaseCalls.COALESCE(EXCELMAPID, Guid.NewGuid());



				// Every column is named and given a value, so a null argument is stored as null
				// rather than left to a column default.
				returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [EXCELMAP] ( [EXCELMAPID], [GROUPNAME], [TEMPLATENAME], [ELRECSHEETID], [IMAGESHEETID], [COMMENTSHEETID], [INCLUDECOLUMNHEADERS], [STARTINGROW], [IMAGESIZE], [IMAGESPERROW], [INCLUDEROWNUMBERS]) VALUES ( @EXCELMAPID, @GROUPNAME, @TEMPLATENAME, @ELRECSHEETID, @IMAGESHEETID, @COMMENTSHEETID, @INCLUDECOLUMNHEADERS, @STARTINGROW, @IMAGESIZE, @IMAGESPERROW, @INCLUDEROWNUMBERS)",
					new Parameter[] {
						Parameter.New("@EXCELMAPID", EXCELMAPID),
						Parameter.New("@GROUPNAME", GROUPNAME),
						Parameter.New("@TEMPLATENAME", TEMPLATENAME),
						Parameter.New("@ELRECSHEETID", ELRECSHEETID),
						Parameter.New("@IMAGESHEETID", IMAGESHEETID),
						Parameter.New("@COMMENTSHEETID", COMMENTSHEETID),
						Parameter.New("@INCLUDECOLUMNHEADERS", INCLUDECOLUMNHEADERS),
						Parameter.New("@STARTINGROW", STARTINGROW),
						Parameter.New("@IMAGESIZE", IMAGESIZE),
						Parameter.New("@IMAGESPERROW", IMAGESPERROW),
						Parameter.New("@INCLUDEROWNUMBERS", INCLUDEROWNUMBERS)
					}
				);
			}
			else
			{
				// The update rewrites all ten non-key columns, so a caller must pass the full
				// current state. Any argument left null overwrites the stored value with null.
				returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [EXCELMAP] SET [GROUPNAME] = @GROUPNAME, [TEMPLATENAME] = @TEMPLATENAME, [ELRECSHEETID] = @ELRECSHEETID, [IMAGESHEETID] = @IMAGESHEETID, [COMMENTSHEETID] = @COMMENTSHEETID, [INCLUDECOLUMNHEADERS] = @INCLUDECOLUMNHEADERS, [STARTINGROW] = @STARTINGROW, [IMAGESIZE] = @IMAGESIZE, [IMAGESPERROW] = @IMAGESPERROW, [INCLUDEROWNUMBERS] = @INCLUDEROWNUMBERS WHERE ( [EXCELMAPID] = @EXCELMAPID )",
					new Parameter[] {
						Parameter.New("@GROUPNAME", GROUPNAME),
						Parameter.New("@TEMPLATENAME", TEMPLATENAME),
						Parameter.New("@ELRECSHEETID", ELRECSHEETID),
						Parameter.New("@IMAGESHEETID", IMAGESHEETID),
						Parameter.New("@COMMENTSHEETID", COMMENTSHEETID),
						Parameter.New("@INCLUDECOLUMNHEADERS", INCLUDECOLUMNHEADERS),
						Parameter.New("@STARTINGROW", STARTINGROW),
						Parameter.New("@IMAGESIZE", IMAGESIZE),
						Parameter.New("@IMAGESPERROW", IMAGESPERROW),
						Parameter.New("@INCLUDEROWNUMBERS", INCLUDEROWNUMBERS),
						Parameter.New("@EXCELMAPID", EXCELMAPID)
					}
				);
			}
			// Returns the value from the single ExecuteNonQuery call that ran.
			return returncode;
		}
	}
}
