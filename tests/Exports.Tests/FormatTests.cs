/*
 * Builds receipts through ExportsFixture and runs them through each exporter, checking the text or
 * file it produces. Every test files its own receipt folder in the database that
 * ExportsFixture.Start opens once and then reuses. For QIF, IIF and OFX, Map turns the folder's
 * receipts into the mapping info those exporters take, and each exporter hands back an info whose
 * mappings the test expects to be empty. CSV, Excel and TXF go through their own managers, write
 * into new temp folders, and the test reads the file back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using com.elmeren.gui.forms;
using com.elmeren.user;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// Receipts exported to Quicken (QIF), QuickBooks (IIF) and MS Money (OFX) through the default
    /// mapping groups, as the export menu does after its setup dialog.
    /// </summary>
    public class FormatTests
    {
        /// <summary>
        /// The cast assumes the master table holds a financial-software group under this name; the
        /// receipts are mapped in the DocDate order that ExportsFixture.Documents gives.
        /// </summary>
        private static ccFinancialSoftwareExportMappingXMLInfo Map(string group, enumExportOutputType type, acContainer folder)
        {
            ccFinancialSoftwareExportMappingGroup mappingGroup = (ccFinancialSoftwareExportMappingGroup)ccObjectManager.getExportMappingManager().MasterExportMappingTable[group];
            List<acDocument> receipts = ExportsFixture.Documents(folder);
            List<ccElRecMap> mapped = mappingGroup.mapElRecs(receipts, ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager));
            return new ccFinancialSoftwareExportMappingXMLInfo(type, enumDestinationProduct.Quicken, "", "", mapped);
        }

        [Fact]
        public void ReceiptsExportToQif()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));
            // The id of the account list entry "Visa Card"; FormatAsQIF writes its name back into
            // the header as "NVisa Card".
            int account = ExportsFixture.ListId(enumObjectTypes.QuickenAccountId, "Visa Card");

            StringBuilder qif = new StringBuilder();
            QuickenExportManager quicken = new QuickenExportManager();
            ccFinancialSoftwareExportMappingXMLInfo rejected = quicken.FormatAsQIF(Map("DEFAULT_QIF", enumExportOutputType.QIF, folder), ref qif, account);

            // An empty mapping list in the returned info means the single receipt was written.
            Assert.Empty(rejected.ElRecMappings);
            // Worked through: the 18.89 receipt comes out as the payment "T-18.89", and
            // DateTime(2024, 3, 5) is written month first as "D03/05/2024", with vendor in P and
            // category in L.
            Assert.Equal("!Account\r\nNVisa Card\r\nTBank\r\n^\r\n!Type:Bank\r\nD03/05/2024\r\nT-18.89\r\nPCorner Cafe\r\nLMeals\r\n^\r\n", qif.ToString());
        }

        [Fact]
        public void ReceiptsExportToIif()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));

            StringBuilder iif = new StringBuilder();
            QBIIF qb = new QBIIF();
            // "Meals and Entertainment" becomes the SPL account and "Checking" the TRNS account;
            // "Pat Doe" in the expected line is the name typed at the fixture's first login.
            ccFinancialSoftwareExportMappingXMLInfo rejected = qb.ExportData(Map("DEFAULT_IIF", enumExportOutputType.IIF, folder), "Meals and Entertainment", "Checking", true, ref iif);

            Assert.Empty(rejected.ElRecMappings);
            // EndsWith skips the header lines before the transaction; the TRNS and SPL amounts,
            // -18.89 and 18.89, balance to zero.
            Assert.EndsWith("TRNS\tGENERAL JOURNAL\t03/05/2024\tChecking\tPat Doe\t-18.89\tMeals\r\n"
                + "SPL\tGENERAL JOURNAL\t03/05/2024\tMeals and Entertainment\tCorner Cafe\t18.89\tMeals\r\nENDTRNS\r\n", iif.ToString());
        }

        [Fact]
        public void ReceiptsExportToOfx()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));

            MSMoney money = new MSMoney();
            // These settings are made before ExportData; with "Credit Card" the account block is
            // CCACCTFROM, carrying the number 4111.
            money.AccountType = "Credit Card";
            money.Currency = "USD - US Dollar";
            money.AccountNumber = "4111";
            StringBuilder ofx = new StringBuilder();
            ccFinancialSoftwareExportMappingXMLInfo rejected = money.ExportData(Map("DEFAULT_OFX", enumExportOutputType.OFX, folder), ref ofx);

            Assert.Empty(rejected.ElRecMappings);
            Assert.Contains("<CCACCTFROM>\r\n<ACCTID>4111", ofx.ToString());
            // The receipt date is posted at noon: 2024-03-05 becomes 20240305120000.000.
            Assert.Contains("<DTPOSTED>20240305120000.000[0:GMT]\r\n<TRNAMT>-18.89\r\n", ofx.ToString());
            Assert.Contains("<NAME>Corner Cafe\r\n<MEMO>Meals\r\n", ofx.ToString());
        }

        [Fact]
        public void ReceiptsExportToCsv()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));
            string file = System.IO.Path.Combine(ExportsFixture.TempFolder("csv"), "receipts.csv");

            // The receipt documents are wrapped in an ArrayList for csvExport.
            new ccExportManager().csvExport(ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager),
                new System.Collections.ArrayList(ExportsFixture.Documents(folder)), true, file);

            string[] lines = System.IO.File.ReadAllLines(file);
            // One header line, naming columns such as Vendor, and one line for the single receipt.
            Assert.Equal(2, lines.Length);
            Assert.Contains("Vendor", lines[0]);
            Assert.Contains("Corner Cafe", lines[1]);
            Assert.Contains("3/5/2024", lines[1]);
        }

        /// <summary>
        /// A column mapped to one category's amount gets the total of that category's receipts.
        /// </summary>
        [Fact]
        public void ReceiptsExportToExcelWithTheAmountOfTheirCategory()
        {
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5));
            string dir = ExportsFixture.TempFolder("xls");
            // A blank three-sheet workbook saved as an .xltx serves as the map's template; the
            // export fills its Sheet1.
            using (XLWorkbook book = new XLWorkbook())
            {
                book.AddWorksheet("Sheet1");
                book.AddWorksheet("Sheet2");
                book.AddWorksheet("Sheet3");
                book.SaveAs(System.IO.Path.Combine(dir, "Map.xltx"));
            }
            ccGridDescriptorManager receipts = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager);
            ccExcelExportMappingGroup group = new ccExcelExportMappingGroup("Meals map");
            // Maps column C to the ExpenseCategoryId field when it equals the Meals list id, so
            // that column receives the Meals amount.
            group.addExportMapping(new ccExportMapping(new ccID(enumObjectTypes.ExportMapping), "Meals map", "C", ccExportMapping.enumMappingTypes.Excel,
                new ccID(receipts.GetDescriptor("ExpenseCategoryId").DescriptorId.ToString()), new ccID(ExportsFixture.ListId(enumObjectTypes.ExpenseCategoryId, "Meals")), DocumentType.iRECEIPT, false));
            ccExcelMap map = new ccExcelMap(new ccID(enumObjectTypes.ExcelMap), "Meals map") { TemplateName = System.IO.Path.Combine(dir, "Map.xltx"), MappingGroup = group };
            ccUserProfile profile = ccObjectManager.getUserManager().GetDefaultUserProfile();
            // Copies each profile field's stored value onto its descriptor before the profile's
            // grid is handed to doExport.
            foreach (ccGridDescriptor field in profile.GridDescriptorManager)
            {
                field.setValueAssociation(profile.getValue(field.FieldName));
            }
            // The export asks where to save through a file dialog; the shared DialogDriver answers
            // it with this queued path.
            ExportsFixture.Dialogs.Expect(System.IO.Path.Combine(dir, "Meals.xlsx"));

            using (ccExcelUtility excel = new ccExcelUtility())
            {
                excel.doExport(receipts, ExportsFixture.Documents(folder), profile.GridDescriptorManager, ccObjectManager.getGridDescriptorManager(FormType.ExpenseReport), folder, map);
            }

            using (XLWorkbook book = new XLWorkbook(System.IO.Path.Combine(dir, "Meals.xlsx")))
            {
                // C1 holds the total of the one Meals receipt.
                Assert.Equal("18.89", book.Worksheet("Sheet1").Cell("C1").GetString());
            }
        }

        /// <summary>
        /// Every receipt of the tax year is written, not one per year.
        /// </summary>
        [Fact]
        public void ReceiptsExportToTxf()
        {
            // Three 2024 receipts in one folder, to show that all of them are written.
            acContainer folder = ExportsFixture.FileReceipts("Corner Cafe", "Meals", 18.89m, new DateTime(2024, 3, 5),
                "Corner Cafe", "Meals", 7.50m, new DateTime(2024, 6, 1), "Corner Cafe", "Meals", 12.00m, new DateTime(2024, 9, 9));
            foreach (acDocument receipt in ExportsFixture.Documents(folder))
            {
                // Every receipt gets the same tax schedule id that the UPDATE below and the
                // export's filter use; the folder is saved again afterwards.
                receipt.getLineItem().setValue("TaxScheduleId", -2387);
            }
            folder.save();
            // the tax category's TXF line: unreimbursed employee expenses, amount with description
            new MiraTro.Components.Database.NeatCommand("UPDATE TAXSCHEDULEINFO SET TXFCATEGORYID = 294, TXFRECORDFORMATID = 3 WHERE TAXSCHEDULEID = -2387",
                MiraTro.Components.Database.DBConnection.GetConnection()).ExecuteNonQuery();
            string file = System.IO.Path.Combine(ExportsFixture.TempFolder("txf"), "taxes.txf");
            int exported, notExported;

            // The export is limited to that schedule and this folder's cabinet, and 1 January to
            // 31 December 2024 covers all three receipt dates.
            com.elmeren.database.utilities.ccTaxUtil.CreateTXFExport(new List<int> { -2387 }, new List<int> { Convert.ToInt32(folder.getValue("CabinetNameId")) },
                new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), file, out exported, out notExported);

            // One exported record per receipt.
            Assert.Equal(3, exported);
            string[] lines = System.IO.File.ReadAllLines(file);
            Assert.Equal("V042", lines[0]);
            Assert.Equal(new[] { "TD", "N294", "C1", "L1" }, new ArraySegment<string>(lines, 4, 4));
            // The amounts are compared as strings, so "$12.00" sorts before "$18.89" and "$7.50";
            // there is one amount line per receipt.
            Assert.Equal(new[] { "$12.00", "$18.89", "$7.50" }, lines.Where(l => l.StartsWith("$")).OrderBy(l => l));
        }
    }
}
