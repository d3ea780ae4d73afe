/*
 * Checks that File > Print always previews the manager screen whose module tab button was clicked
 * last. A map from each tab's text to a value that only that screen lists is built from TestData
 * before the app runs. Inside App.Run the three screens are opened and the Print menu item is
 * found once. Then each tab is clicked in turn and the preview text is searched for that screen's
 * value, so a print that stays on an earlier screen fails at the first switch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.elmeren.utilities;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// File > Print after a module tab brought another screen to the front.
    /// </summary>
    public class ActiveScreenTests
    {
        [Fact]
        public void PrintPreviewsTheScreenItsTabBroughtToTheFront()
        {
            var shown = new Dictionary<string, string> { { "Receipts", TestData.Receipts[0].Vendor }, { "Contacts", TestData.Contacts[0][1] }, { "Documents", TestData.Documents[0] } };
            App.Run(() =>
            {
                App.Open(enumObjectTypes.ExpenseReportManagerScreen);
                App.Open(enumObjectTypes.ContactManagerScreen);
                App.Open(enumObjectTypes.DigitalDocManagerScreen);
                ToolStripMenuItem print = App.Main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&File")
                    .DropDownItems.OfType<ToolStripMenuItem>().First(m => m.Text == "&Print...");
                // each screen after each other one
                foreach (string tab in new[] { "Receipts", "Contacts", "Documents", "Contacts", "Receipts", "Documents" })
                {
                    Dialogs.All<ToolStrip>(App.Main).SelectMany(s => s.Items.OfType<ToolStripButton>()).First(b => b.Text == tab).PerformClick();
                    // Pumps pending messages so the tab switch has taken effect before Print is
                    // clicked.
                    Application.DoEvents();
                    string preview = GridTests.Preview(print.PerformClick);
                    Assert.True(preview != null, tab + ": no preview was shown");
                    Assert.Contains(shown[tab], preview);
                }
            });
        }
    }
}
