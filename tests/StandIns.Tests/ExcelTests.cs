/*
 * Builds a template workbook with ClosedXML, fills a new workbook made from it through the Excel
 * interop, saves it, and reads the saved cells back with ClosedXML. Template row 2 is copied down
 * twice, text is written through FormulaR1C1, and a picture is placed on the Images sheet. The
 * read-back then checks that bold text, values, fill, shifted rows and the picture's anchor all
 * survived the save.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ClosedXML.Excel;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace StandIns.Tests
{
	public class ExcelTests
	{
		[Fact]
		public void FillsATemplateAsTheExcelExportDoesAndTheSavedCellsReadBack()
		{
			string folder = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string template = Path.Combine(folder, "Expenses.xltx");
			using (XLWorkbook book = new XLWorkbook())
			{
				IXLWorksheet receipts = book.AddWorksheet("Receipts");
				book.AddWorksheet("Images");
				// Row 2 is the row copied for each receipt. Its fill marks it, and the Total below
				// shows where the copies push later rows.
				receipts.Cell("A2").Style.Fill.BackgroundColor = XLColor.Yellow;
				receipts.Cell("A3").Value = "Total";
				book.SaveAs(template);
			}
			string image = Path.Combine(folder, "receipt.tiff");
			using (Bitmap bitmap = new Bitmap(40, 30))
			{
				bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Tiff);
			}

			// as NeatWorks's ccExcelUtility does it: a row per receipt copied from the template row
			Excel.Application excel = new Excel.Application();
			// Workbooks.Add with a template path opens a new unsaved workbook named from the
			// template's base name plus a number, which the Expenses1 assertion relies on.
			Excel._Workbook workbook = excel.Workbooks.Add(template);
			Excel._Worksheet sheet = (Excel._Worksheet)workbook.Worksheets.get_Item("Receipts");
			Excel.Range row = sheet.get_Range("A2", Missing.Value).EntireRow;
			for (int i = 0; i < 2; i++)
			{
				row.Copy(Missing.Value);
				// Each pass inserts a copy at row 2, so after two passes the template row fills
				// rows 2 to 4 and Total moves from row 3 to row 5. A yellow row 3 shows the copies
				// kept the fill.
				row.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
			}
			excel.CutCopyMode = Excel.XlCutCopyMode.xlCut;
			sheet.get_Range("A1", Missing.Value).FormulaR1C1 = "Vendor";
			sheet.get_Range("A1", Missing.Value).Font.Bold = true;
			sheet.get_Range("A2", Missing.Value).FormulaR1C1 = "Corner Store";
			sheet.get_Range("B2", Missing.Value).FormulaR1C1 = "12.50";
			Excel._Worksheet images = (Excel._Worksheet)workbook.Worksheets.get_Item("Images");
			Excel.Range box = images.get_Range("B5", "D14");
			// The picture is placed at the top left of B5:D14 and sized 60 by 45 points rather
			// than to the box, so only its top-left cell is checked later.
			images.Shapes.AddPicture(image, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue,
			                         (float)box.Left, (float)box.Top, 60, 45);
			Assert.Equal("Expenses1", workbook.Name);
			// Asking for a sheet the template does not have throws a COMException rather than
			// returning null.
			Assert.Throws<System.Runtime.InteropServices.COMException>(() => workbook.Worksheets.get_Item("Comments"));
			string saved = Path.Combine(folder, "Expenses1.xlsx");
			workbook.Close(true, saved, Type.Missing);
			excel.Quit();

			using (XLWorkbook book = new XLWorkbook(saved))
			{
				IXLWorksheet receipts = book.Worksheet("Receipts");
				Assert.True(receipts.Cell("A1").Style.Font.Bold);
				Assert.Equal("Corner Store", receipts.Cell("A2").GetString());
				Assert.Equal(12.5, receipts.Cell("B2").GetDouble());
				Assert.Equal(XLColor.Yellow, receipts.Cell("A3").Style.Fill.BackgroundColor);
				Assert.Equal("Total", receipts.Cell("A5").GetString());
				Assert.Equal("B5", Assert.Single(book.Worksheet("Images").Pictures).TopLeftCell.Address.ToString());
			}
			Directory.Delete(folder, true);
		}
	}
}
