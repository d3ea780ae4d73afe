/*
 * Drives the company-file export wizard and checks its layout and one private helper. The first
 * test opens a QBFC session on an empty company file and injects it into the wizard's private
 * field. It sets the documents and moves the wizard to step 2, chooses an account for each mapping
 * row, then steps to 3 and reads the bills back as XML. The second test shows the wizard modally
 * and measures its first step once it is on screen. The third test calls the running-process check
 * while other processes start and end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using com.elmeren.containers;
using com.elmeren.gui.controls.quickbooks;
using com.elmeren.gui.forms.quickbooks;
using com.elmeren.utilities;
using Interop.QBFC7;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// Receipts exported to a QuickBooks company file through the export wizard: each category and
    /// payment type used is mapped once to a QuickBooks account, then each receipt becomes a bill.
    /// </summary>
    public class QuickBooksTests
    {
        private static void Map(Control mappingControl, int row, string account)
        {
            // Searches nested controls for the row's combo box. Single fails unless exactly one
            // control matches.
            ComboBox combo = mappingControl.Controls.Find("cmbQBItem" + row, true).OfType<ComboBox>().Single();
            // Picks the item by its text. If that text is missing, IndexOf gives −1 and the combo
            // is left with no selection.
            combo.SelectedIndex = combo.Items.IndexOf(account);
        }

        [Fact]
        public void ReceiptsBecomeBillsOnTheMappedAccounts()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5),
                                                             "Harbor Deli", "Meals", 7.25m, new DateTime(2024, 3, 6));
            string companyFile = Path.Combine(ExportsFixture.TempFolder("qb"), "Company.qbw");
            // An empty file is written so the session can open an existing path. The bills are
            // read back from it after the wizard finishes.
            File.WriteAllText(companyFile, "");
            QBSessionManager session = new QBSessionManagerClass();
            session.OpenConnection2("", "Suite", ENConnectionType.ctLocalQBD);
            session.BeginSession(companyFile, ENOpenMode.omMultiUser);

            using (ccQBExportForm wizard = new ccQBExportForm())
            {
                // what the company step hands the wizard once the file is open
                typeof(ccQBExportForm).GetField("_oSessionManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, session);
                wizard.SelectedQBCompanyFile = new FileInfo(companyFile);
                wizard.SelectedDocuments = ExportsFixture.Documents(folder);
                // Step 2 is set only after the file and documents are in place, so the mapping
                // controls can list their rows.
                wizard.WizardStep = 2;

                // the two receipts share one category: it is mapped once
                Control categories = wizard.Controls.Find("oExpenseCategoryMappingControl", true).Single();
                // No second category row exists, because both receipts use the same category.
                Assert.Empty(categories.Controls.Find("cmbQBItem1", true));
                Map(categories, 0, "Meals and Entertainment");
                Map(wizard.Controls.Find("oPaymentTypeMappingControl", true).Single(), 0, "Credit Card");
                // Moving to step 3 runs the export. The XML is read only after the wizard is
                // disposed.
                wizard.WizardStep = 3;
            }

            XElement company = XElement.Load(companyFile);
            XElement[] bills = company.Elements("Bill").ToArray();
            Assert.Equal(2, bills.Length);
            // One bill for each receipt, in filing order, each with one expense line carrying the
            // receipt's amount.
            Assert.Equal(new[] { "18.89", "7.25" }, bills.Select(b => (string)b.Element("ExpenseLine").Attribute("Amount")));
            Assert.All(bills, b => Assert.Equal("Meals and Entertainment", (string)b.Element("ExpenseLine").Attribute("AccountFullName")));
            Assert.Equal(new[] { "Corner Cafe", "Harbor Deli" }, company.Elements("Vendor").Select(v => (string)v.Attribute("Name")));
        }

        [Fact]
        public void TheFirstStepShowsTheCompanyFileBoxAndBrowseBelowTheSelectionSummary()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5),
                                                             "Harbor Deli", "Meals", 7.25m, new DateTime(2024, 3, 6),
                                                             "Office Depot", "Office Supplies", 42.10m, new DateTime(2024, 3, 7));
            Rectangle summary = Rectangle.Empty, company = Rectangle.Empty, browse = Rectangle.Empty, step = Rectangle.Empty;
            using (ccQBExportForm wizard = new ccQBExportForm())
            {
                // as the QuickBooks (Direct) export shows it once the selection is confirmed
                wizard.SelectionSource = GridSelectionSource.DocumentGrid;
                wizard.SelectedDocuments = ExportsFixture.Documents(folder);
                // Measuring is queued with BeginInvoke from Shown, so it runs after the form is on
                // screen and laid out. Close then ends ShowDialog.
                wizard.Shown += delegate
                {
                    wizard.BeginInvoke((Action)delegate
                    {
                        Control panel = wizard.Controls.Find("pnlStep1", true).Single();
                        summary = panel.Controls["oSelectionSummary"].Bounds;
                        company = panel.Controls["oQBCompanySelectionControl"].Bounds;
                        Control button = panel.Controls.Find("btnBrowse", true).Single();
                        // The button may sit inside nested controls, so its rectangle goes through
                        // screen coordinates into the panel's.
                        browse = panel.RectangleToClient(button.RectangleToScreen(button.ClientRectangle));
                        step = panel.ClientRectangle;
                        wizard.Close();
                    });
                };
                wizard.ShowDialog();
            }

            // the company control keeps the size the wizard's designer gives it, below the summary
            Assert.Equal(new Size(410, 214), company.Size);
            Assert.False(company.IntersectsWith(summary), summary + " covers " + company);
            Assert.True(step.Contains(browse) && !browse.IntersectsWith(summary), "Browse... at " + browse);
        }

        [Fact]
        public void TheRunningQuickBooksCheckOfBrowseSkipsProcessesThatEndMeanwhile()
        {
            // IsQuickBooksAlreadyRunning is private and static, so it is invoked with a null
            // target and no arguments.
            MethodInfo check = typeof(ccQBCompanySelectionControl).GetMethod("IsQuickBooksAlreadyRunning", BindingFlags.NonPublic | BindingFlags.Static);
            bool stop = false;
            // short-lived processes start and end while the check lists the processes and reads their names
            var churn = new Thread(() =>
            {
                // Starts and waits for short-lived processes until told to stop, so some processes
                // end while the check is listing them.
                while (!stop)
                    using (Process p = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false }))
                        p.WaitForExit();
            });
            churn.Start();
            try
            {
                // Each of the fifty calls must return false without throwing. An exception inside
                // the check surfaces through Invoke and fails the test.
                for (int i = 0; i < 50; i++)
                    Assert.False((bool)check.Invoke(null, null));
            }
            finally
            {
                // The finally block always stops the process loop and joins its thread, even when
                // an assertion fails.
                stop = true;
                churn.Join();
            }
        }
    }
}
