/*
 * Runs a small report built the same way as the program's reports, then checks what the report
 * engine lays out and exports. TestReceiptsReport loads an embedded layout, takes its page footer
 * text box by index, and feeds rows from a list through FetchData. It can also take rows from a
 * bound DataSource when that list is empty. One test exports a three-row run to PDF, HTML, RTF,
 * text, TIFF and XLS and looks for the same values in each. Another binds sixty rows to check page
 * breaks. A third checks that growing content pushes later controls down. PDF output is read back
 * as text through the pdftotext tool, and XLS output through NPOI.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Html;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using DataDynamics.ActiveReports.Export.Text;
using DataDynamics.ActiveReports.Export.Tiff;
using DataDynamics.ActiveReports.Export.Xls;
using Xunit;

namespace Reports.Tests
{
	/// <summary>
	/// A report written the way the suite's reports are: layout from an embedded .rpx, controls taken by
	/// index, fields added in DataInitialize and filled in FetchData, the page footer filled in Format.
	/// </summary>
	internal class TestReceiptsReport : ActiveReport
	{
		/// <summary>
		/// Each entry is an object[] of { vendor, amount }, read in order by FetchData.
		/// </summary>
		private readonly ArrayList _receipts;
		/// <summary>
		/// _next is the index of the next row to hand out; _pageCounter starts at 1 and rises by
		/// one each time the page footer is formatted.
		/// </summary>
		private int _next, _pageCounter = 1;
		private TextBox tbxPage;

		public TestReceiptsReport(ArrayList receipts)
		{
			_receipts = receipts;
			// The layout must be loaded before the next line, which reads the footer's first
			// control and casts it to TextBox.
			LoadLayout(GetType(), "Reports.Tests.TestReceiptsReport.rpx");
			tbxPage = (TextBox)Sections["PageFooter"].Controls[0];
			// Fields are added at data initialization so FetchData and bound data have Vendor and
			// Amount to fill.
			DataInitialize += (sender, e) => { Fields.Add("Vendor"); Fields.Add("Amount"); };
			FetchData += TestReceiptsReport_FetchData;
			// The footer formats once per page, so the first page shows "Page 1" and the second
			// "Page 2".
			Sections["PageFooter"].Format += (sender, e) => tbxPage.Text = "Page " + _pageCounter++;
		}

		private void TestReceiptsReport_FetchData(object sender, FetchEventArgs eArgs)
		{
			// Once every row is handed out, or at once for an empty list, it returns without
			// clearing EOF, which ends the detail rows; the bound test relies on this to let its
			// DataSource supply the rows.
			if (_next == _receipts.Count)
				return;
			// Post-increment: with three rows the calls read indexes 0, 1 and 2, and the fourth
			// call finds _next equal to 3 and stops.
			object[] receipt = (object[])_receipts[_next++];
			Fields["Vendor"].Value = receipt[0];
			Fields["Amount"].Value = receipt[1];
			// Clearing EOF tells the engine another row was supplied.
			eArgs.EOF = false;
		}
	}

	public class ReportRendererTests
	{
		private static string TempFile(string extension)
		{
			// A new GUID per call keeps parallel or repeated runs from writing the same temp file.
			return Path.Combine(Path.GetTempPath(), "ar-test-" + Guid.NewGuid().ToString("N") + extension);
		}

		private static string PdfText(string pdf)
		{
			// "-layout" keeps the columns of a line together and "-" sends the text to standard
			// output, which is redirected so it can be read here.
			Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { RedirectStandardOutput = true, UseShellExecute = false });
			// Standard output is read to its end before waiting for exit, so the tool cannot block
			// on a full pipe while this side waits.
			string text = pdftotext.StandardOutput.ReadToEnd();
			pdftotext.WaitForExit();
			return text;
		}

		[Fact]
		public void RunsAFetchDataReportAndExportsItsValuesToEveryFormat()
		{
			ArrayList receipts = new ArrayList
			{
				new object[] { "Acme Office Supplies", 1234.5m },
				new object[] { "Harbor Diner", 42.1m },
				new object[] { "Metro Cab Company", 17m }
			};
			TestReceiptsReport report = new TestReceiptsReport(receipts);
			report.Run();
			// The three rows fit on one page, which the TIFF frame count below depends on.
			Assert.Equal(1, report.Document.Pages.Count);

			string pdf = TempFile(".pdf"), html = TempFile(".html"), rtf = TempFile(".rtf"), txt = TempFile(".txt"),
				tiff = TempFile(".tiff"), xls = TempFile(".xls");
			new PdfExport().Export(report.Document, pdf);
			new HtmlExport { Title = "Receipts" }.Export(report.Document, html);
			new RtfExport().Export(report.Document, rtf);
			new TextExport().Export(report.Document, txt);
			new TiffExport().Export(report.Document, tiff);
			new XlsExport().Export(report.Document, xls);

			string pdfText = PdfText(pdf);
			string xlsText;
			using (FileStream stream = File.OpenRead(xls))
			{
				// The first sheet's rows are joined line by line, with each row's cells separated
				// by spaces, so the same Contains checks apply as for the text formats.
				NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
				xlsText = string.Join("\n", Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join(" ", sheet.GetRow(r).Cells.Select(c => c.StringCellValue))));
			}
			foreach (string output in new[] { pdfText, File.ReadAllText(html), File.ReadAllText(rtf), File.ReadAllText(txt), xlsText })
			{
				Assert.Contains("Receipts", output);
				Assert.Contains("Acme Office Supplies", output);
				// The amount 1234.5m must appear with a currency sign, thousands separator and two
				// decimals, in every format.
				Assert.Contains("$1,234.50", output);
				Assert.Contains("Metro Cab Company", output);
				Assert.Contains("$17.00", output);
				// The footer text set in Format must reach every export, not only the rendered
				// page.
				Assert.Contains("Page 1", output);
			}
			// rows keep their order and stay on one line with their amount
			Assert.Matches(@"Acme Office Supplies +\$1,234\.50[\s\S]*Harbor Diner +\$42\.10[\s\S]*Metro Cab", File.ReadAllText(txt));
			using (Image image = Image.FromFile(tiff))
			{
				// One frame per page, matching the single page asserted after Run.
				Assert.Equal(1, image.GetFrameCount(FrameDimension.Page));
				Assert.Equal(1275, image.Width);
			}
			// Temp files are removed only when every assertion above has passed.
			foreach (string file in new[] { pdf, html, rtf, txt, tiff, xls })
				File.Delete(file);
		}

		[Fact]
		public void BoundRowsFlowOntoNewPagesEachWithItsHeaderAndFooter()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Vendor", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			// Amounts run 10, 20, … 600, so the last row is Vendor 60 at $600.00.
			for (int i = 1; i <= 60; i++)
				table.Rows.Add("Vendor " + i, i * 10m);
			TestReceiptsReport report = new TestReceiptsReport(new ArrayList());
			report.DataSource = table.DefaultView;
			report.Run();

			// 9 in of body, less 0.5 header and 0.3 footer, holds 32 rows of 0.25 in
			Assert.Equal(2, report.Document.Pages.Count);
			string txt = TempFile(".txt");
			// A visible delimiter between pages lets the text output be split back into pages.
			new TextExport { PageDelimiter = "<page>" }.Export(report.Document, txt);
			string[] pages = File.ReadAllText(txt).Split(new[] { "<page>" }, StringSplitOptions.None);
			File.Delete(txt);
			// Two parts means the delimiter is written only between pages, not after the last one.
			Assert.Equal(2, pages.Length);
			// The second page starts with its own header text, proving the header repeats on the
			// new page.
			Assert.StartsWith("Receipts", pages[1].TrimStart());
			// The trailing space keeps a row number from matching as the prefix of a longer one,
			// as "Vendor 1" would match "Vendor 10"; row 32 is the last on page 1 and row 33 the
			// first on page 2.
			Assert.Contains("Vendor 32 ", pages[0]);
			Assert.Contains("Vendor 33 ", pages[1]);
			Assert.Contains("$600.00", pages[1]);
			Assert.Contains("Page 1", pages[0]);
			Assert.Contains("Page 2", pages[1]);

			// running again lays the document out anew
			report.DataSource = null;
			// With no DataSource and an empty list, FetchData stops at once, so a fresh run yields
			// one page instead of adding to the earlier two.
			report.Run();
			Assert.Equal(1, report.Document.Pages.Count);
		}

		[Fact]
		public void GrowingTextAndSubReportsPushTheControlsBelowThemDown()
		{
			// The sub-report uses the same class with two rows of its own.
			TestReceiptsReport sub = new TestReceiptsReport(new ArrayList { new object[] { "Sub row one", 1m }, new object[] { "Sub row two", 2m } });
			// Dropping its page header and footer leaves only the two detail rows to render inside
			// the parent.
			sub.Sections.Remove(sub.Sections["PageHeader"]);
			sub.Sections.Remove(sub.Sections["PageFooter"]);
			ActiveReport report = new ActiveReport();
			// The text box is one inch wide at the top of the section, the sub-report is placed at
			// 0.25 in and the label at 0.4 in, so unless both grow and push, the label would sit
			// close under the text.
			report.LoadLayout(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
				"<ActiveReportLayout><Section Type=\"Detail\" Name=\"Detail\" Height=\"1\">" +
				"<TextBox Name=\"tbxLong\" Left=\"0\" Top=\"0\" Width=\"1\" Height=\"0.2\" />" +
				"<SubReport Name=\"oSub\" Left=\"0\" Top=\"0.25\" Width=\"6.5\" Height=\"0.1\" />" +
				"<Label Name=\"lblBelow\" Left=\"0\" Top=\"0.4\" Width=\"2\" Height=\"0.2\" Text=\"Below\" />" +
				"</Section></ActiveReportLayout>")));
			((TextBox)report.Sections["Detail"].Controls["tbxLong"]).Text = "a text far too long for one inch of width";
			((SubReport)report.Sections["Detail"].Controls[1]).Report = sub;
			// The SubReport is taken by index 1 because it is the second control in the layout
			// XML, and its Report is set before Run so it renders its rows in place.
			report.Run();

			string pdf = TempFile(".pdf");
			new PdfExport().Export(report.Document, pdf);
			// Blank lines are dropped so the wrapped text, the sub-report rows and the label
			// follow each other with no gaps in the array.
			string[] lines = PdfText(pdf).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
			File.Delete(pdf);
			// The long text ends in "width", so this finds the last line it wrapped onto; an index
			// above 0 means it took more than one line.
			int wrapped = Array.FindIndex(lines, l => l.EndsWith("width"));
			Assert.True(wrapped > 0, "the long text wraps");
			// The sub-report rows must come straight after the grown text and the label after
			// them, proving each control was pushed below the one above it.
			Assert.StartsWith("Sub row one", lines[wrapped + 1]);
			Assert.StartsWith("Sub row two", lines[wrapped + 2]);
			Assert.Equal("Below", lines[wrapped + 3]);
		}
	}
}
