/*
 * Drives the receipts screen's report setup form and the tax screen's report setup as a user
 * would, reaching their private controls through reflection, and checks the rendered text. Field
 * reads a private instance field by name, and ChooseTaxYear uses it to point a date criteria
 * control at the test year. The receipt test generates every built-in receipt report and captures
 * the viewer's text through a dialog callback. The tax test generates all forms and reads each one
 * from the screen's report table. It then prints and exports them, and Shows matches amounts in
 * the several ways the outputs spell them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.controls.reports;
using com.elmeren.gui.forms;
using com.elmeren.reporting;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using DataDynamics.ActiveReports.Viewer;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// The receipt reports of the receipts screen and the tax forms of the tax screen, on the test
    /// receipts (one per tax form, all of the tax year).
    /// </summary>
    public class ReportTests
    {
        private static T Field<T>(object owner, string name)
        {
            // Only non-public instance fields are searched. A wrong name makes GetField return
            // null, so GetValue throws NullReferenceException, and a wrong T throws
            // InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Chooses the whole tax year in a date criteria control, as the user picks it.</summary>
        private static void ChooseTaxYear(ccDateCriteriaGenerator dates)
        {
            Field<RadioButton>(dates, "rdbDateRange").Checked = true;
            Field<DevExpress.XtraEditors.ComboBoxEdit>(dates, "cbeCriteriaType").SelectedIndex = 4; // "In the tax period"
            Field<DevExpress.XtraEditors.ComboBoxEdit>(dates, "cbePeriod").SelectedIndex = 0;
            Field<DevExpress.XtraEditors.ComboBoxEdit>(dates, "cbeYear").SelectedItem = TestData.TaxYear;
        }

        [Fact]
        public void EachReceiptReportShowsItsGroupsAndTotals()
        {
            // Expected totals use the "c" culture currency format. Summing all fourteen receipts
            // gives 5785.60. The ten latest dates leave out receipts 0, 1, 11 and 12 (120.00 +
            // 45.10 + 2000.00 + 1000.00 = 3165.10), so recentTotal is 2620.50. City Hotel's four
            // receipts give 210.00 + 75.50 + 500.00 + 2000.00 = 2785.50.
            string grandTotal = TestData.Receipts.Sum(r => r.Amount).ToString("c");
            string recentTotal = TestData.Receipts.OrderByDescending(r => r.Date).Take(10).Sum(r => r.Amount).ToString("c");
            string cityHotel = TestData.Receipts.Where(r => r.Vendor == "City Hotel").Sum(r => r.Amount).ToString("c");
            App.Run(() =>
            {
                App.Open(enumObjectTypes.ExpenseReportManagerScreen);
                // Every value of the report enum is generated in turn; Custom is skipped.
                foreach (enumReceiptReports report in Enum.GetValues(typeof(enumReceiptReports)))
                {
                    if (report == enumReceiptReports.Custom)
                        continue;
                    string text = null;
                    // The callback for the viewer form copies its document's text into text and
                    // closes the viewer, which lets the wait loop below stop early.
                    using (new Dialogs().On("ccReportViewer", viewer =>
                    {
                        text = Output.Text(Field<Viewer>(viewer, "viewer1").Document);
                        viewer.Close();
                    }))
                    using (var setup = new ccBasicReceiptReportSetupForm(enumReportSelectionTypes.DocumentReport, report))
                    {
                        // one report is restricted to the 10 most recent receipts instead
                        if (report == enumReceiptReports.SpendingByExpenseCategory)
                            Field<RadioButton>(Field<ccDateCriteriaGenerator>(setup, "oDateCriteriaGenerator"), "rdbLastX").Checked = true;
                        else
                            ChooseTaxYear(Field<ccDateCriteriaGenerator>(setup, "oDateCriteriaGenerator"));
                        // a report by report period is restricted to the periods of the tax year
                        var periods = Field<object>(setup, "oCategoryCriteriaGenerator") as ccDateCriteriaGenerator;
                        // The category criteria field is read as object and cast with as. Reports
                        // whose category criteria is not a date control get null and skip the
                        // second tax-year choice.
                        if (periods != null)
                            ChooseTaxYear(periods);
                        // A false result fails at once. The viewer can appear after this call
                        // returns, which is why the wait loop follows.
                        Assert.True(setup.GenerateReport(), report + " was not generated");
                        // Waits at most 20 × 100 ms = 2 s, pumping messages each round so the
                        // viewer can open and fill text.
                        for (int i = 0; i < 20 && text == null; i++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    // A null text means the viewer callback never ran within the wait.
                    Assert.True(text != null, report + " was not shown");
                    // SpendingByExpenseCategory used the last-X option instead of the tax year, so
                    // it must show 2620.50. Every other report must show 5785.60. The failure
                    // message carries the whole report text.
                    Assert.True(text.Contains("Grand Total") && text.Contains(report == enumReceiptReports.SpendingByExpenseCategory ? recentTotal : grandTotal), report + ":\n" + text);
                    // Only the by-vendor report is checked for a single vendor's subtotal, City
                    // Hotel's 2785.50.
                    if (report == enumReceiptReports.SpendingByVendor)
                        Assert.Contains(cityHotel, text);
                    // each report is titled with its field's name, no "#n$" is left (Location's 26 the code gives Phone 2 too)
                    if (report != enumReceiptReports.SpendingByLocation)
                        Assert.DoesNotMatch(@"#\d+\$", text);
                    if (report == enumReceiptReports.SpendingByPaymentType)
                        Assert.Contains("Spending by Payment Type (Summary Report)", text);
                }
            });
        }

        /// <summary>
        /// An amount as the forms print it ($2000.00, or $80 as the database gives it back) or as
        /// the lists do ($2,000.00).
        /// </summary>
        private static bool Shows(string text, decimal amount)
        {
            // Three spellings are accepted. The first is "$" plus decimal.ToString(), which keeps
            // the stored scale, so 2000.00m gives $2000.00. The second is the culture currency
            // format. The third is "$" plus the "0.##" form, so 80.00m gives $80. The lookahead
            // stops $80 from matching inside $800 or $80.50.
            return text.Contains("$" + amount) || text.Contains(amount.ToString("c"))
                || Regex.IsMatch(text, @"\$" + Regex.Escape(amount.ToString("0.##")) + @"(?![\d.])");
        }

        [Fact]
        public void TaxFormsShowTheAmountsOfTheirCategoriesAndPrintAndExport()
        {
            App.Run(() =>
            {
                // Messages are pumped after opening so the screen exists before ccObjectManager is
                // asked for it.
                App.Main.OpenManagerScreen(enumObjectTypes.TaxManagerScreen, false);
                Application.DoEvents();
                var screen = (ccTaxManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.TaxManagerScreen);
                var setup = Field<ccTaxReportSetup>(screen, "oReportSetup");
                // Every item of the form list is checked so reports are generated for all forms.
                Field<ccListItemCriteriaGenerator>(setup, "listItemCriteriaGenerator").SetCheckedStateForAll(true);
                ChooseTaxYear(Field<ccDateCriteriaGenerator>(setup, "oDateCriteriaGenerator"));
                ((IButtonControl)Field<Control>(setup, "sbtnGenerateReports")).PerformClick();

                // The table maps each report name to its report object. Names are matched by
                // substring below, and all collects every form's text for the per-receipt check.
                // Hashtable order is unspecified, so the order of forms in all is arbitrary.
                var reports = Field<Hashtable>(screen, "htTaxReports");
                string all = "", salesTax = "", form2106 = "", form3903 = "";
                foreach (DictionaryEntry entry in reports)
                {
                    string text = Output.Text(((INeatReport)entry.Value).Document);
                    all += entry.Key + "\n" + text + "\n";
                    if (entry.Key.ToString().Contains(acTaxReportDefinitions.sSALES_TAX_NAME))
                        salesTax = text;
                    if (entry.Key.ToString().Contains("Form 2106"))
                        form2106 = text;
                    if (entry.Key.ToString().Contains("Form 3903"))
                        form3903 = text;
                }
                // a form shows each of its categories' totals on its line
                Assert.True(Shows(form2106, TestData.Receipts[7].Amount) && Shows(form3903, TestData.Receipts[9].Amount), form2106 + form3903);
                // the sales tax summary totals the sales taxes, each receipt's a share of them
                Assert.True(salesTax.Contains(TestData.Receipts.Sum(r => r.SalesTax).ToString("c")) && salesTax.Contains("100.00%")
                    && salesTax.Contains(TestData.Receipts[0].SalesTax.ToString("c")), "Sales tax summary:\n" + salesTax);
                Output.Screenshot("taxform");
                // Each receipt amount must appear somewhere in the combined text of all forms, not
                // on any one form in particular.
                foreach (TestData.Receipt receipt in TestData.Receipts)
                    Assert.True(Shows(all, receipt.Amount), "$" + receipt.Amount + " is not on the tax forms:\n" + all);

                // print them on the printer, then export them to PDF
                DateTime start = DateTime.Now;
                // The first callback checks all reports on the print/export form and confirms it;
                // the second confirms the system Print dialog. start lets Output.Printed pick out
                // the output written after this point.
                using (new Dialogs()
                    .On("ccReportPrintExportForm", form => { Dialogs.Click(form, "Check All"); Dialogs.Click(form, "OK"); })
                    .On("Print", form => Dialogs.Click(form, "OK")))
                using (var print = new ccReportPrintExportForm())
                {
                    print.Initialize(ccReportPrintExportForm.enumModes.Print, ccExportEnabledReportViewer.enumExportTypes.NOTHING, reports, null);
                    print.ShowDialog(screen);
                }
                string printed = Output.Printed(start);
                // Printing must yield at least one page per generated report.
                Assert.True(Output.PdfPages(printed) >= reports.Count);
                // the sales tax summary's last column is printed whole: the largest receipt's share of the sales tax
                decimal share = TestData.Receipts.Max(r => r.SalesTax) / TestData.Receipts.Sum(r => r.SalesTax);
                // The largest sales tax is 100.00, on the 2000.00 receipt, out of a total of
                // 289.29. That gives 0.345674…, which formats as 34.57%, so a clipped last column
                // would lose the check.
                Assert.Contains(share.ToString("0.00%"), Output.PrintedText(printed));

                // Export repeats the same flow with Save As answered by a fresh .pdf path. The
                // text read back from that file must hold every receipt amount.
                string file = Output.NewFile(".pdf");
                using (new Dialogs()
                    .On("ccReportPrintExportForm", form => { Dialogs.Click(form, "Check All"); Dialogs.Click(form, "OK"); })
                    .On("Save As", Dialogs.SaveAs(file)))
                using (var export = new ccReportPrintExportForm())
                {
                    export.Initialize(ccReportPrintExportForm.enumModes.Export, ccExportEnabledReportViewer.enumExportTypes.PDF, reports, null);
                    export.ShowDialog(screen);
                }
                string exported = Output.Pdf(file);
                foreach (TestData.Receipt receipt in TestData.Receipts)
                    Assert.True(Shows(exported, receipt.Amount), "$" + receipt.Amount + " is not in the exported forms:\n" + exported);
            });
        }
    }
}
