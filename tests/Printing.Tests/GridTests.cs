using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.elmeren.gui.menus;
using com.elmeren.printing;
using com.elmeren.utilities;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// Printing, previewing and exporting a screen's grid, as the screens' Print and Export
    /// commands do: the print choices dialog, then the preview, the printer or the file.
    /// </summary>
    public class GridTests
    {
        /// <summary>Presses a choice of the print dialog the way the user does: checks it and clicks it.</summary>
        private static void Choose(Form form, string option)
        {
            Control control = form.Controls.Find(option, true).First();
            control.GetType().GetProperty("Checked").SetValue(control, true, null);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks Continue, which the dialog names after the job (Run Report, Print or Export).</summary>
        private static void Continue(Form form)
        {
            ((IButtonControl)Dialogs.Find<Control>(form, "oContinueButton")).PerformClick();
        }

        /// <summary>
        /// The text of the preview that print's choices dialog shows when Preview is pressed (null when none
        /// is shown); the preview is kept as a screenshot.
        /// </summary>
        internal static string Preview(Action print)
        {
            string preview = null;
            Action<Form> choices = form => Dialogs.Click(form, preview == null ? "Preview" : "Cancel");
            using (new Dialogs()
                .On("ccPrinterChoiceForm", choices)
                .On("ccBCPrinterChoiceForm", choices)
                .On("ccPreviewForm", form =>
                {
                    preview = Output.Text(Output.ReportOf(form, "report").Document);
                    Output.Screenshot("preview");
                    form.Close();
                }))
            {
                print();
            }
            return preview;
        }

        /// <summary>Prints the receipts screen with the cover page and one other choice; the printed PDF.</summary>
        private static string PrintReceipts(string choice)
        {
            App.Open(enumObjectTypes.ExpenseReportManagerScreen);
            DateTime start = DateTime.Now;
            using (new Dialogs()
                .On("ccPrinterChoiceForm", form =>
                {
                    Choose(form, choice);
                    Choose(form, "btnCoverPage");
                    Continue(form);
                })
                .On("Print", form => Dialogs.Click(form, "OK")))
            {
                ccMenuManager.importExportPrintInitiator(ExportType.Print, enumObjectTypes.ExpenseReportManagerScreen);
            }
            return Output.Printed(start);
        }

        [Fact]
        public void PreviewShowsTheGridOfContactsDocumentsAndReceipts()
        {
            App.Run(() =>
            {
                var screens = new[]
                {
                    Tuple.Create(enumObjectTypes.ContactManagerScreen, TestData.Contacts[1][1]),
                    Tuple.Create(enumObjectTypes.DigitalDocManagerScreen, TestData.Documents[0]),
                    // a receipt's vendor and its sales tax, as money
                    Tuple.Create(enumObjectTypes.ExpenseReportManagerScreen, TestData.Receipts[2].Vendor + ".*" + Regex.Escape(TestData.Receipts[2].SalesTax.ToString("c")))
                };
                foreach (var screen in screens)
                {
                    App.Open(screen.Item1);
                    string preview = Preview(() => ccMenuManager.importExportPrintInitiator(ExportType.Print, screen.Item1));
                    Assert.True(preview != null, screen.Item1 + ": no preview was shown");
                    Assert.Matches(screen.Item2, preview);
                }
            });
        }

        [Fact]
        public void ExportsTheReceiptGridToPdfHtmlRtfAndCsv()
        {
            App.Run(() =>
            {
                App.Open(enumObjectTypes.ExpenseReportManagerScreen);
                foreach (ExportType type in new[] { ExportType.PDFReport, ExportType.HTMLReport, ExportType.RTFReport, ExportType.CSVExport })
                {
                    string file = Output.NewFile("." + type);
                    using (new Dialogs()
                        .On("ccPrinterChoiceForm", form => Continue(form))
                        .On("Save As", Dialogs.SaveAs(file)))
                    {
                        ccMenuManager.importExportPrintInitiator(type, enumObjectTypes.ExpenseReportManagerScreen);
                    }
                    Assert.True(File.Exists(file), type + " wrote no file");
                    string text = type == ExportType.PDFReport ? Output.Pdf(file) : type == ExportType.CSVExport ? File.ReadAllText(file) : Output.Markup(file);
                    foreach (TestData.Receipt receipt in TestData.Receipts)
                    {
                        Assert.Contains(receipt.Vendor, text);
                        Assert.Contains(type == ExportType.CSVExport ? receipt.Amount.ToString("0.00") : receipt.Amount.ToString("c"), text);
                    }
                }
            });
        }

        [Fact]
        public void PrintsTheReceiptGridWithItsLastColumn()
        {
            App.Run(() =>
            {
                // the cover page, then the landscape grid with its last column, titled and totalled
                string text = Output.PrintedText(PrintReceipts("btnColsOnly"));
                Assert.True(Regex.Matches(text, "Billable").Count == 2, text);
            });
        }

        [Fact]
        public void PrintsTheReceiptImagesWithACoverPage()
        {
            App.Run(() =>
            {
                // the cover page with the receipts' sum, then a page with the two scanned receipts
                string printed = PrintReceipts("btnImagesOnly");
                Assert.Equal(2, Output.PdfPages(printed));
                string text = Output.PrintedText(printed);
                Assert.Contains(TestData.Receipts.Sum(r => r.Amount).ToString("c"), text);
                // the cover page fits the printed width, and no folder field shows the user's name
                Assert.Contains("Cover Page", text);
                Assert.DoesNotContain(": Pat Printer", text);
                Assert.Contains(TestData.Receipts[0].Vendor, text);
                Assert.Contains(TestData.Receipts[1].Vendor, text);
            });
        }
    }
}
