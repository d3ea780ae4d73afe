using System;
using System.Linq;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.gui.popupmessages;
using com.elmeren.utilities.export;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// The export setup dialog as the IIF export shows it: a Continue its checks refuse keeps it
    /// open, as on .NET, where the button's Click handler runs before the form closes.
    /// </summary>
    public class SetupDialogTests
    {
        [Fact]
        public void RefusedContinueKeepsTheDialogOpen()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));
            using (ccExportSetupDialog dialog = new ccExportSetupDialog(enumExportOutputType.IIF, ExportsFixture.Documents(folder)))
            {
                dialog.Shown += delegate
                {
                    dialog.Controls.Find("teDebitAccount", true).Single().Text = "Checking";
                    dialog.Controls.Find("teCreditAccount", true).Single().Text = "Checking";
                    DialogDriver.Click(dialog, "Continue");
                    // the user's next try, once the refusal is shown and the dialog is still open
                    dialog.BeginInvoke((Action)delegate
                    {
                        dialog.Controls.Find("teCreditAccount", true).Single().Text = "Credit Card";
                        DialogDriver.Click(dialog, "Continue");
                    });
                };

                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal("The Debit and Credit Accounts must be different.  Please select different Accounts and try again.", ExportsFixture.Dialogs.Messages.Last());
                Assert.Equal(new object[] { "Checking", "Credit Card", false }, dialog.ExportSetupData);
            }
        }
    }
}
