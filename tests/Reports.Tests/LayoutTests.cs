/*
 * Checks every report class of the main program against its layout file, using only text matching
 * on the class source and a load of the layout. The test climbs from the test's working folder to
 * the folder holding the program's source tree. It then picks the report classes that call
 * LoadLayout and derives each layout file from the resource name. It maps each section field to
 * its section name, and for every cast of an indexed control through such a field it checks the
 * control at that index in the loaded layout.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DataDynamics.ActiveReports;
using Xunit;

namespace Reports.Tests
{
	public class LayoutTests
	{
		/// <summary>
		/// Every report class of the main program loads its .rpx (beside it) and takes its controls by index:
		/// each layout must parse and hold, at each index a class casts, a control of the cast type.
		/// </summary>
		[Fact]
		public void EveryReportLayoutHoldsTheControlTypesItsClassCastsByIndex()
		{
			// Walks up one parent at a time until a folder with the source tree beside it is
			// reached, so the test works from any build output folder below it.
			string root = Directory.GetCurrentDirectory();
			while (!Directory.Exists(Path.Combine(root, "NeatWorks")))
				root = Path.GetDirectoryName(root);
			string[] classes = new[] { "printing", "reporting" }
				.SelectMany(area => Directory.GetFiles(Path.Combine(root, "NeatWorks/src/com/elmeren", area, "reports"), "*.cs"))
				.Where(file => File.ReadAllText(file).Contains("LoadLayout(")).ToArray();
			// The count is fixed at 24, so adding or dropping a report class that loads a layout
			// must change this number too.
			Assert.Equal(24, classes.Length);
			int casts = 0;
			foreach (string file in classes)
			{
				string code = File.ReadAllText(file);
				// Captures the string literal passed as the second LoadLayout argument; for
				// "Reports.Tests.TestReceiptsReport.rpx" the next line splits on dots, reverses to
				// rpx, TestReceiptsReport, and so on, takes element 1 and opens
				// TestReceiptsReport.rpx in the class's folder.
				string resource = Regex.Match(code, @"LoadLayout\([^,]+,\s*""([^""]+)""").Groups[1].Value;
				string layout = Path.Combine(Path.GetDirectoryName(file), resource.Split('.').Reverse().ElementAt(1) + ".rpx");
				ActiveReport report = new ActiveReport();
				using (Stream stream = File.OpenRead(layout))
					report.LoadLayout(stream);
				// Maps each field assigned from Sections["Name"], with or without a cast and
				// "this.", to that section name; ToDictionary throws if one field is assigned
				// twice in a class.
				var sections = Regex.Matches(code, @"(\w+)\s*=\s*\(+\s*(?:DataDynamics\.ActiveReports\.)?\w+\)*\s*\(?\s*(?:this\.)?Sections\[""(\w+)""\]")
					.Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
				// Each match yields the cast type name, the field the controls are read through,
				// and the index; the field must appear in the map above or the lookup throws.
				foreach (Match cast in Regex.Matches(code, @"\(+\s*(?:DataDynamics\.ActiveReports\.)?(\w+)\)*\s*\(?\s*(?:this\.)?(\w+)\.Controls\[(\d+)\]"))
				{
					Section section = report.Sections[sections[cast.Groups[2].Value]];
					int index = int.Parse(cast.Groups[3].Value);
					Assert.True(index < section.Controls.Count, layout + " " + section.Name + " has no control " + index);
					// Both sides carry the layout path and index so a failing comparison shows
					// which file and control differ, not just two type names.
					Assert.Equal(layout + " " + index + " " + cast.Groups[1].Value, layout + " " + index + " " + section.Controls[index].GetType().Name);
					casts++;
				}
			}
			// A floor on the number of casts checked keeps the test from passing with nothing
			// checked if the patterns stop matching the code.
			Assert.True(casts > 700, casts + " casts checked");
		}
	}
}
