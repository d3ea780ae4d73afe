/*
 * Runs receipt text through NeatReceiptTextProcessor and checks the date, total, subtotal, tax,
 * Canadian tax split and payment type, plus the vendor parser on a misread name. The constructor
 * fixes the thread culture to en-US for each test, because amount reading and the date check
 * depend on it. The de-DE test changes the culture only inside its own try block.
 */
using System;
using System.Globalization;
using System.Threading;
using PriteNia.DocumentEngines.Receipt.Neat;
using Xunit;

namespace Engines.Tests
{
    /// <summary>
    /// The receipt parsing rules, on receipt text.
    /// </summary>
    public class ReceiptRuleTests
    {
        public ReceiptRuleTests()
        {
            // Each test gets a new instance, so this runs before every test on the test's thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        private static INeatReceiptTextProcessorResult Parse(params string[] lines)
        {
            return new NeatReceiptTextProcessor().Process(string.Join("\r\n", lines));
        }

        [Theory]
        [InlineData("03/14/2024")]
        [InlineData("03-14-24")]
        [InlineData("MAR 14, 2024")]
        [InlineData("14 MAR 2024")]
        [InlineData("MARCH 14, 2024")]
        [InlineData("2024/03/14")]
        public void DateFormatsAreRecognised(string date)
        {
            // The date sits between "DATE: " and a time. Parsing the result back with en-US lets
            // any text form of 14 March 2024 pass.
            var result = Parse("CORNER STORE", "DATE: " + date + "  11:05", "MILK   3.49", "TOTAL   3.49");

            Assert.Equal(new DateTime(2024, 3, 14), DateTime.Parse(result.Date.Text, CultureInfo.GetCultureInfo("en-US")));
        }

        [Fact]
        public void TotalIsNotTheCashTenderedAndMatchesSubtotalPlusTax()
        {
            // TOTAL 5.39 equals 4.99 + 0.40. CASH 20.00 is the larger amount and must not be read
            // as the total; CHANGE 14.61 is 20.00 - 5.39.
            var result = Parse("CORNER STORE", "BREAD   4.99", "SUBTOTAL   4.99", "TAX   0.40", "TOTAL   5.39", "CASH   20.00", "CHANGE   14.61");

            Assert.Equal("$5.39", result.Total.Text);
            Assert.Equal("$4.99", result.Total.SubTotal.Text);
            Assert.Equal("$0.40", result.Tax.Text);
            Assert.Equal(NeatReceiptPaymentType.Cash, result.Payment.Type);
        }

        [Fact]
        public void CanadianTaxesAreSeparated()
        {
            // 8.00 + 12.00 = 20.00; GST 5% is 1.00 and PST 7% is 1.40, for a total of 22.40.
            var result = Parse("MAPLE DINER", "SOUP   8.00", "SANDWICH   12.00", "SUBTOTAL   20.00", "GST 5%   1.00", "PST 7%   1.40", "TOTAL   22.40");

            Assert.Equal("$1.00", result.Tax.CanadianGST.Text);
            Assert.Equal("$1.40", result.Tax.CanadianPST.Text);
            Assert.Equal("$22.40", result.Total.Text);

            // HST 13% of 8.00 is 1.04, and 8.00 + 1.04 = 9.04.
            var ontario = Parse("MAPLE DINER", "SOUP   8.00", "SUBTOTAL   8.00", "HST 13%   1.04", "TOTAL   9.04");
            Assert.Equal("$1.04", ontario.Tax.CanadianHST.Text);
        }

        [Fact]
        public void AmountsAreReadUnderACommaDecimalCulture()
        {
            // de-DE uses a comma as its decimal mark, but the receipt still writes dots and must
            // read as dollars.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var result = Parse("CORNER STORE", "BREAD   4.99", "SUBTOTAL   4.99", "TAX   0.40", "TOTAL   5.39");

                Assert.Equal("$5.39", result.Total.Text);
                Assert.Equal("$0.40", result.Tax.Text);
            }
            finally
            {
                // Restored in finally so a failed assert does not leave de-DE on the thread.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            }
        }

        [Fact]
        public void TaxesAreKeptBesideCanadianTaxesAndOnAReusedProcessor()
        {
            // A plain TAX line beside GST is expected in CanadianPST: 1.40 is 7% of 20.00.
            var withGst = Parse("MAPLE DINER", "SOUP   20.00", "SUBTOTAL   20.00", "GST 5%   1.00", "TAX   1.40", "TOTAL   22.40");
            Assert.Equal("$1.00", withGst.Tax.CanadianGST.Text);
            Assert.Equal("$1.40", withGst.Tax.CanadianPST.Text);

            // Beside a PST line, a plain TAX line stays in Tax.
            Assert.Equal("$1.00", Parse("MAPLE DINER", "SOUP   20.00", "SUBTOTAL   20.00", "TAX   1.00", "PST 7%   1.40", "TOTAL   22.40").Tax.Text);

            var processor = new NeatReceiptTextProcessor();
            // The GST from this first receipt must not carry over to the next call on the same
            // processor.
            processor.Process(string.Join("\r\n", "MAPLE DINER", "SOUP   20.00", "SUBTOTAL   20.00", "GST 5%   1.00", "TOTAL   21.00"));
            var next = processor.Process(string.Join("\r\n", "CORNER STORE", "BREAD   4.99", "SUBTOTAL   4.99", "TAX   0.40", "TOTAL   5.39"));
            Assert.Equal("$0.40", next.Tax.Text);
        }

        [Fact]
        public void NegativeTotalBesideUnsignedTaxLosesItsSign()
        {
            // The minus sign is expected to be dropped: -5.39 reads as $5.39.
            var result = Parse("CORNER STORE", "BREAD   4.99", "SUBTOTAL   4.99", "TAX   0.40", "TOTAL   -5.39");

            Assert.Equal("$5.39", result.Total.Text);
            Assert.Equal("$0.40", result.Tax.Text);
        }

        [Fact]
        public void MisreadMultiWordVendorIsFoundBelowOtherLines()
        {
            var vendors = new NeatReceiptVendorList { "HOME DEPOT" };
            string text = string.Join("\r\n", "RECEIPT COPY", "ABC STORE", "HOME DEP0T", "1234 MAIN ST", "TOTAL   5.00");

            // "HOME DEP0T" has a zero for the O, and two other lines come before it; the list
            // entry must still match. Parse takes the text by ref.
            Assert.Equal("HOME DEPOT", new NeatReceiptVendorParser(vendors).Parse(ref text, false).Text);
        }
    }
}
