/*
 * Cleans raw receipt text, blanks out phone numbers, then runs the factory-supplied parsers in a
 * fixed order. Each parser takes the text by reference, so it may rewrite the text for the parsers
 * after it. Category and payment results feed the total parser, and category, payment and total
 * feed the tax parser, so the order of calls matters. A parser that throws is ignored and the rest
 * still run. When both tax and total parsers exist, the two amounts are re-read and may be
 * rewritten without sign.
 */
namespace PriteNia.DocumentEngines.Receipt.Neat
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;

    public class NeatReceiptTextProcessor : 
        ReceiptTextProcessorBase<INeatReceiptTextProcessorResult, INeatReceiptTotalParser, 
            INeatReceiptTotalField, INeatReceiptVendorParser, INeatReceiptVendorField, 
            INeatReceiptTaxParser, INeatReceiptTaxField, INeatReceiptDateParser, 
            INeatReceiptDateField, INeatReceiptExpenseCategoryParser, 
            INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeParser, 
            INeatReceiptPaymentTypeField>, INeatReceiptTextProcessor
    {

        /// <summary>
        /// The parameterless constructor uses the Neat parser factory; the other takes a
        /// caller-supplied factory and passes it to the base class.
        /// </summary>
        public NeatReceiptTextProcessor()
            : this(new NeatReceiptParserFactory())
        {
        }

        public NeatReceiptTextProcessor(INeatReceiptParserFactory parserFactory)
            : base(parserFactory)
        {
        }

        public override INeatReceiptTextProcessorResult Process(string text)
        {
            INeatReceiptTextProcessorResult result = new NeatReceiptTextProcessorResult();

            // Cleanup runs before phone removal and parsing, so both see normalized line endings
            // and spacing.
            text = CleanupText(text);

            text = this.QuickRemovePhone(text);

            try
            {
                // If this parser is missing or throws, result.Vendor keeps whatever the result's
                // constructor set, and the empty catch lets the later parsers run.
                if (this.VendorParser != null)
                    result.Vendor = this.VendorParser.Parse(ref text, true);
            }
            catch 
            {
            }
            try
            {
                if (this.ExpenseCategoryParser != null)
                    result.ExpenseCategory = this.ExpenseCategoryParser.Parse(ref text, true);
            }
            catch
            {
            }
            try
            {
                if (this.PaymentParser != null)
                    result.Payment = this.PaymentParser.Parse(ref text, true);
            }
            catch
            {
            }
            try
            {
                if (this.TotalParser != null)
                {
                    // If result.ExpenseCategory or result.Payment is null at this point, this line
                    // throws and the catch skips the total; the tax step then also throws when it
                    // reads result.Total.
                    this.TotalParser.ExpenseCategory = result.ExpenseCategory.Category;
                    this.TotalParser.PaymentType = result.Payment.Type;
                    result.Total = this.TotalParser.Parse(ref text, true);
                }
            }
            catch
            {
            }
            try
            {
                if (this.DateParser != null)
                    result.Date = this.DateParser.Parse(ref text, true);
            }
            catch
            {
            }
            try
            {
                if (this.TaxParser != null)
                {
                    this.TaxParser.ExpenseCategory = result.ExpenseCategory.Category;
                    this.TaxParser.PaymentType = result.Payment.Type;
                    this.TaxParser.SubTotal = result.Total.SubTotal;
                    this.TaxParser.Total = result.Total;
                    result.Tax = this.TaxParser.Parse(ref text, true);
                }
            }
            catch
            {
            }
            if (this.TaxParser != null && this.TotalParser != null)
            {
                // The variable val is reused for both parses; either nullable stays null when its
                // text does not parse, which skips the rewrite below.
                float val = 0;
                float? total = null;

                // The parsers write en-US currency text, where a negative amount is shown in
                // parentheses, so the amounts are read in that format whatever the culture.
                if (float.TryParse(result.Total.Text.Replace("$", string.Empty), NumberStyles.Currency, CultureInfo.InvariantCulture, out val))
                {
                    total = val;
                }

                float? tax = null;
                if (float.TryParse(result.Tax.Text.Replace("$", string.Empty), NumberStyles.Currency, CultureInfo.InvariantCulture, out val))
                {
                    tax = val;
                }

                // There are some cases where the parsers picked up the negative sign improperly
                // So the total is shown as a negative number and the tax doesn't show a sign. 
                // So when the total and tax together are shown like that, we know something is wrong. 
                // That case we just remove the signs.
                if (total.HasValue && tax.HasValue &&
                                ((total.GetValueOrDefault() > 0 && tax.HasValue) ||
                                (tax.GetValueOrDefault() > 0 && total.HasValue)))
                {
                    // The condition holds when both amounts parsed and at least one is positive;
                    // both are then written as absolute en-US currency, e.g. a total of -12.5 and
                    // a tax of 1 become $12.50 and $1.00.
                    result.Total.Text = Math.Abs(total.GetValueOrDefault()).ToString("C", new CultureInfo("en-US"));

                    result.Tax.Text = Math.Abs(tax.GetValueOrDefault()).ToString("C", new CultureInfo("en-US"));
                }
            }
            return result;
        }

        private string CleanupText(string text)
        {
            // Bare line feeds become CRLF; the lookbehind skips any \n already preceded by \r, so
            // existing CRLF pairs are not doubled.
            if (text != null && text != string.Empty)
            {
                text = System.Text.RegularExpressions.Regex.Replace(text, @"(?<!\r)\n", "\r\n");
            }

            // Runs of three or more whitespace characters just before or after a line feed are cut
            // to two spaces.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\s{3,}\n", "  \n");
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\n\s{3,}", "\n  ");
            
            // Runs of six or more 1 digits starting at a word boundary are deleted.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\b1{6,}", "");

            string input = text;

            int i = 0;
            int StartPos = 0;

            // Each pass shrinks the first run of three or more spaces to two, e.g. "a     b" with
            // five spaces becomes "a  b". Every pass removes at least one space, so the loop ends
            // when no triple space is left.
            while (StartPos != -1)
            {
                StartPos = input.IndexOf("   ");

                if (StartPos < 0)
                {
                    break;
                }

                // Counting starts at the third space of the run, so the first two spaces are kept.
                for (int iCount = StartPos + 2; iCount < input.Length; iCount++)
                {
                    if (input[iCount].ToString() == " ")
                    {
                        i = i + 1;
                    }
                    else
                    {
                        break;
                    }

                }
                input = input.Remove(StartPos + 2, i);
                i = 0;
            }

            return input;
        }

        private string QuickRemovePhone(string text)
        {
            // Matches an optional leading 1, an optional two- or three-digit area code with
            // separators, a three-digit exchange, a separator and four digits. The match must be
            // preceded by a non-word character and followed by a non-digit, so a number at the
            // very start or end of the text is not matched.
            string pattern = @"(?<=\W)(1(\s+|[\-.,(]))?(?'areacode'[\-.,(]?\s*\d{2,3}\s*[)\-., ]\s*)?\s*(?'exchange'\d{3})\s*[)\-.,]\s*(?'number'\d{4})(?=\D)";

            MatchCollection allMatch = Regex.Matches(text, pattern, RegexOptions.ExplicitCapture);

            string outText = text;

            // Each match is replaced by the same number of spaces, so the text length never
            // changes and the indices of later matches stay valid.
            foreach (Match m in allMatch)
            {
                outText = outText.Remove(m.Index, m.Length);
                for (int iCount = 0; iCount < m.Length; iCount ++)
                {
                    outText = outText.Insert(m.Index, " ");
                }
            }

            return outText;
        }
    }
}
