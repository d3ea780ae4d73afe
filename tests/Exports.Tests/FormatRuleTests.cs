/*
 * Feeds hand-built field maps straight to the QIF, IIF and OFX writers to test which receipts they
 * reject and how accepted ones are written. Receipt builds a map from alternating field names and
 * values, and Info wraps the maps in the export info object each writer takes. Each writer returns
 * an info object listing the rejected maps, writes the accepted ones into the StringBuilder it is
 * given, and exposes its error text afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// The rules the QIF, IIF and OFX writers apply to each mapped receipt: required dates, field
    /// lengths, date and amount forms.
    /// </summary>
    public class FormatRuleTests
    {
        /// <summary>
        /// The arguments alternate name, value, name, value. An odd count throws
        /// IndexOutOfRangeException at i + 1, and a non-string name fails the cast.
        /// </summary>
        private static ccElRecMap Receipt(params object[] fieldsAndValues)
        {
            ccElRecMap receipt = new ccElRecMap(Guid.NewGuid().ToString());
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                receipt.ValueMapList.Add(new ccValueMap((string)fieldsAndValues[i], fieldsAndValues[i + 1]));
            }
            return receipt;
        }

        private static ccFinancialSoftwareExportMappingXMLInfo Info(params ccElRecMap[] receipts)
        {
            // Output type, product and the two empty strings are fixed, so only the receipt list
            // varies between tests.
            return new ccFinancialSoftwareExportMappingXMLInfo(enumExportOutputType.UNKNOWN, enumDestinationProduct.Quicken, "", "", new List<ccElRecMap>(receipts));
        }

        [Fact]
        public void QifNeedsADateAndKeepsPayeeAndMemoWithinQuickensLengths()
        {
            ExportsFixture.Start();
            // The payee is exactly 40 characters and is accepted. The longPayee map below has 41
            // characters and is rejected.
            ccElRecMap good = Receipt("QIFDateFieldID", "3/5/2024 12:00:00 AM", "QIFAmountFieldID", 110.0m, "QIFPayeeFieldID", new string('P', 40), "QIFCategoryFieldID", "Meals", "QIFSalesTaxFieldID", 10.0m);
            // DBNull.Value is how a missing database date reaches the writer, and it rejects the
            // receipt.
            ccElRecMap noDate = Receipt("QIFDateFieldID", DBNull.Value, "QIFAmountFieldID", 5m);
            ccElRecMap longPayee = Receipt("QIFDateFieldID", "3/5/2024", "QIFAmountFieldID", 5m, "QIFPayeeFieldID", new string('P', 41));
            // This setting lives on the shared user session and must be set before FormatAsQIF is
            // called, or the tax is not split.
            ccObjectManager.getUserSession().SplitSalesTaxInQuickenExport = true;

            StringBuilder qif = new StringBuilder();
            QuickenExportManager quicken = new QuickenExportManager();
            // Account 0 means no account was chosen, so the output starts at the !Type line.
            ccFinancialSoftwareExportMappingXMLInfo rejected = quicken.FormatAsQIF(Info(good, noDate, longPayee), ref qif, 0);

            // Rejected maps come back in input order, and the good one is absent.
            Assert.Equal(new[] { noDate, longPayee }, rejected.ElRecMappings);
            Assert.Contains("A transaction date is required", quicken.GetLastErrors);
            Assert.Contains("Record 2 ------------\r\nValue '" + new string('P', 41) + "' is too long", quicken.GetLastErrors);
            // no account chosen: no account block; the sales tax is split off the category
            Assert.Equal("!Type:Bank\r\nD03/05/2024\r\nT-110.00\r\nP" + new string('P', 40) + "\r\nLMeals\r\nSMeals\r\n$-100.00\r\nSSales Tax\r\n$-10.00\r\n^\r\n", qif.ToString());
        }

        [Fact]
        public void IifCreditsOneAccountAndDebitsTheOtherWithinQuickBooksLengths()
        {
            ExportsFixture.Start();
            // The tab inside the name must not reach the output, since tabs separate IIF fields:
            // it comes out as a space.
            ccElRecMap good = Receipt("IIFDateFieldID", "12/31/2023", "IIFAmountFieldID", 18.89m, "IIFNameFieldID", "Corner\tCafe", "IIFMemoFieldID", "Meals");
            // A 42-character name makes this receipt the only one rejected.
            ccElRecMap longName = Receipt("IIFDateFieldID", "12/31/2023", "IIFAmountFieldID", 1m, "IIFNameFieldID", new string('N', 42));

            StringBuilder iif = new StringBuilder();
            QBIIF qb = new QBIIF();
            // The first account is debited on the SPL line with a positive amount. The second is
            // credited on the TRNS line with the amount negated.
            ccFinancialSoftwareExportMappingXMLInfo rejected = qb.ExportData(Info(good, longName), "Travel", "Visa", false, ref iif);

            Assert.Equal(new[] { longName }, rejected.ElRecMappings);
            Assert.EndsWith("TRNS\tGENERAL JOURNAL\t12/31/2023\tVisa\tCorner Cafe\t-18.89\tMeals\r\nSPL\tGENERAL JOURNAL\t12/31/2023\tTravel\tCorner Cafe\t18.89\tMeals\r\nENDTRNS\r\n", iif.ToString());

            // an account name QuickBooks can't hold fails every receipt
            iif = new StringBuilder();
            // A 32-character account name rejects the receipt and leaves the output empty.
            rejected = qb.ExportData(Info(good), new string('A', 32), "Visa", false, ref iif);
            Assert.Single(rejected.ElRecMappings);
            Assert.Equal("", iif.ToString());
        }

        [Fact]
        public void OfxNeedsADateAndKeepsTheNameWithinMoneysLength()
        {
            ExportsFixture.Start();
            // The amount is a string here, and "12.5" is written as -12.50. The &, < and > in the
            // name come out as entities.
            ccElRecMap good = Receipt("OFXDateFieldID", "3/5/2024", "OFXAmountFieldID", "12.5", "OFXNameFieldID", "A & B <Deli>", "OFXMemoFieldID", "Meals");
            // This map has no date field at all, and the writer rejects it as it does a null date.
            ccElRecMap noDate = Receipt("OFXAmountFieldID", "1", "OFXNameFieldID", "X");
            // 33 characters makes the name too long, so this receipt is rejected.
            ccElRecMap longName = Receipt("OFXDateFieldID", "3/5/2024", "OFXAmountFieldID", "1", "OFXNameFieldID", new string('N', 33));

            MSMoney money = new MSMoney();
            // "Checking" is written as ACCTTYPE CHECKING after the account id.
            money.AccountType = "Checking";
            money.Currency = "USD - US Dollar";
            money.AccountNumber = "1234";
            StringBuilder ofx = new StringBuilder();
            ccFinancialSoftwareExportMappingXMLInfo rejected = money.ExportData(Info(good, noDate, longName), ref ofx);

            Assert.Equal(new[] { noDate, longName }, rejected.ElRecMappings);
            Assert.Contains("A transaction date is required for MS Money", money.GetLastErrors);
            string text = ofx.ToString();
            Assert.Contains("<DTPOSTED>20240305120000.000[0:GMT]\r\n<TRNAMT>-12.50\r\n", text);
            Assert.Contains("<NAME>A &amp; B &lt;Deli&gt;\r\n<MEMO>Meals\r\n", text);
            Assert.Contains("<ACCTID>1234\r\n<ACCTTYPE>CHECKING", text);
        }
    }
}
