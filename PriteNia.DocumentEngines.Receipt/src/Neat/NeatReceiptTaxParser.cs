/*
 * Pulls sales-tax amounts (one US-style tax plus Canadian GST, PST and HST) out of receipt text,
 * checking them against the receipt's subtotal and total. Parse hands the text to InternalParse,
 * which reads the two totals and calls ParseTax. ParseTax runs getTax for every regex in
 * loadTaxes; getTax narrows each match and calls getTaxValue, which splits the number candidates
 * out through getTaxAmount. Then ParseTax settles clashes between tax types, infers a missing
 * Canadian tax, and corrects the running total estimate. That estimate (modifiedTotal) and the
 * match positions are instance fields shared by these methods and kept between calls on the same
 * instance.
 */
using PriteNia.Configuration;
using PriteNia.DocumentEngines;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ElmeRen.Core.Utilities;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptTaxParser : ReceiptTaxParserBase<INeatReceiptTaxField>, INeatReceiptTaxParser
    {
        //save for later use
        Int32 gstIndex = 0;
        /// <summary>
        /// pstIndex and astIndex, like gstIndex, hold the text position of the last getTax match
        /// that gave a nonzero amount for that tax type. ParseTax reads them to find the lines
        /// around the tax word. They are not reset between parses, so a later call on the same
        /// instance can see positions from an earlier one.
        /// </summary>
        Int32 pstIndex = 0;
        Int32 astIndex = 0;
        /// <summary>
        /// Number candidate inside a tax line: optional $, a sign or parenthesis, up to three
        /// digits, one optional separator and one or two digits, with no % later on the same line.
        /// In "TAX 8.25% 1.65" the 8.25 fails the no-% lookahead and only 1.65 is matched.
        /// </summary>
        private String sNumberPattern = @"(?<!\d)\$?[-(]?\$?\d{0,3}(\.|-|_|,|:|;)?\d{1,2}(?!\d)\)?(?!.*%)-?";
        /// <summary>
        /// Separator set used by getTaxValue's tie-break, which prefers a candidate that contains
        /// one of these characters over one that does not.
        /// </summary>
        private String sNumberPunctuation = @"(\.|-|_|,|:|;)";



        /// <summary>
        /// Starts with empty Total and SubTotal text; with that text, InternalParse's TryParse
        /// calls fail and both totals are treated as missing.
        /// </summary>
        public NeatReceiptTaxParser() : this(new TextField(), new TextField(), NeatReceiptExpenseCategory.None, NeatReceiptPaymentType.Unknown)
        {
        }


        Dictionary<TaxType, ITextField> taxFields;
        ITextField total;
        ITextField subTotal;
        NeatReceiptExpenseCategory expenseCategory;
        NeatReceiptPaymentType paymentType;
        /// <summary>
        /// Running estimate of the receipt total, built from the subtotal plus taxes found.
        /// getTaxValue and ParseTax both read and write it, and it is not reset per parse. The
        /// starting value 0 means "not set yet", and several branches test against 0 to see that.
        /// Once it becomes null, the lifted additions keep it null.
        /// </summary>
        private Single? modifiedTotal = 0;


        /// <summary>
        /// Stores the totals and categories. Set Total and SubTotal before Parse, since
        /// InternalParse reads their Text each time.
        /// </summary>
        public NeatReceiptTaxParser(ITextField total, ITextField subTotal, NeatReceiptExpenseCategory expenseCategory, NeatReceiptPaymentType paymentType)
        {
            this.total = total;
            this.subTotal = subTotal;
            this.expenseCategory = expenseCategory;
            this.paymentType = paymentType;
        }

        /// <summary>
        /// Its Text is parsed into the receipt total after "$" is removed. If it does not parse,
        /// the total counts as absent.
        /// </summary>
        public ITextField Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// Its Text is parsed into the subtotal the same way. Most of the checks in this class are
        /// skipped when the subtotal is null or zero.
        /// </summary>
        public ITextField SubTotal
        {
            get { return subTotal; }
            set { subTotal = value; }
        }

        public NeatReceiptExpenseCategory ExpenseCategory
        {
            get { return expenseCategory; }
            set { expenseCategory = value; }
        }

        public NeatReceiptPaymentType PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }

        /// <summary>
        /// Saves the text, runs InternalParse, and assigns the saved string back to the ref
        /// argument, so the caller gets back text with unchanged content. cleanInput does not
        /// change the result.
        /// </summary>
        public override INeatReceiptTaxField Parse(ref string text, bool cleanInput)
        {
            String ret = (String)text.Clone();
            INeatReceiptTaxField taxField = InternalParse(text);
            text = ret;

            return taxField;
        }

        /// <summary>
        /// Always formats with en-US currency rules, so 1.6 becomes "$1.60" whatever the current
        /// culture is.
        /// </summary>
        private string FormatCurrency(float val)
        {
            return FormatCurrency(val, new CultureInfo("en-US"));
        }

        private string FormatCurrency(float val, CultureInfo culture)
        {
            return val.ToString("C", culture);
        }

        /// <summary>
        /// Reads the subtotal and total, calls ParseTax, and copies each nonzero tax into the
        /// result field. The US-style tax goes into the field's own Text and Confidence, and the
        /// three Canadian taxes go into their own sub-fields.
        /// </summary>
        INeatReceiptTaxField InternalParse(String text)
        {
            float val;
            float? subTotalValue = null;
            float? totalValue = null;

            // Invariant culture with thousands allowed, so "$1,234.56" becomes 1234.56. A failed
            // parse leaves the value null rather than 0.
            if (float.TryParse(SubTotal.Text.Replace("$", ""), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
            {
                subTotalValue = val;
            }
            if (float.TryParse(Total.Text.Replace("$", ""), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
            {
                totalValue = val;
            }

            // Reset internal state
            taxFields = new Dictionary<TaxType, ITextField>();

            // Parse the tax values
            Dictionary<TaxType, float?> taxes = ParseTax(text, subTotalValue, totalValue);

            // Convert to output format
            INeatReceiptTaxField field = new NeatReceiptTaxField();

            foreach (TaxType type in taxes.Keys)
            {
                if (taxes[type] != null && null != taxes[type])
                {
                    float i = 0;

                    // Round-trips the stored float through its string form. A value that fails
                    // this parse is left out of the result.
                    if (float.TryParse(taxes[type].Value.ToString(), out i))
                    {
                        // Each tax is written as en-US currency text with confidence 1.
                        ReceiptTaxField tmp = new ReceiptTaxField(FormatCurrency(i), 1);
                    
                        switch (type)
                        {
                            // The tax is copied only into a slot whose text is still blank.
                            case TaxType.American:
                                if (field.Text.Trim() == String.Empty)
                                {
                                    field.Text = tmp.Text;
                                    field.Confidence = tmp.Confidence;
                                }
                                break;
                            case TaxType.GST:
                                if (field.CanadianGST.Text.Trim() == String.Empty)
                                {
                                    field.CanadianGST = tmp;
                                }
                                break;
                            case TaxType.HST:
                                if (field.CanadianHST.Text.Trim() == String.Empty)
                                {
                                    field.CanadianHST = tmp;
                                }
                                break;
                            case TaxType.PST:
                                if (field.CanadianPST.Text.Trim() == String.Empty)
                                {
                                    field.CanadianPST = tmp;
                                }
                                break;
                        }
                    }
                }
            }

            return field;
        }

        /// <summary>
        /// Collects at most one amount per tax type, in loadTaxes order, then reconciles the types
        /// against each other and against the subtotal and total. It may add an inferred tax and
        /// may rewrite modifiedTotal. The dictionary it returns holds only nonzero amounts.
        /// </summary>
        Dictionary<TaxType, float?> ParseTax(String input, float? tmpSubTotal, float? tmpReceiptTotal)
        {
            Dictionary<TaxType, float?> taxes = new Dictionary<TaxType, float?>();
            List<SupportedTax> supportedTaxes = loadTaxes();

            foreach (SupportedTax tax in supportedTaxes)
            {

                // getTax runs for every pattern, even when its type is already recorded, so a
                // later pattern's getTaxValue call can still change modifiedTotal.
                float? taxAmount = getTax(input, tax, tmpSubTotal, tmpReceiptTotal);

                // Null and zero mean "not found". The first nonzero amount for a type wins, and
                // later patterns of that type are ignored.
                if ((taxAmount != null) && (taxAmount != 0) && (!taxes.ContainsKey(tax.type)))
                {
                    taxes.Add(tax.type, taxAmount);
                }
            }

            // A US-style tax found beside Canadian ones needs a decision. If only GST is also
            // present, the US-style value is dropped or turned into PST. If only PST is also
            // present, the PST is dropped. With any other mix, such as American, GST and HST, the
            // US-style value is dropped.
            if (taxes.ContainsKey(TaxType.American) && taxes.Keys.Count > 1)
            {
                if (taxes.Keys.Count == 2 && taxes.ContainsKey(TaxType.GST))
                {
                    // Takes the text around the US-style match, starting at its line and reaching
                    // one line down. It then looks for a TOTAL…TAX wording, where T/I/L/1 and O/0
                    // stand in for each other.
                    String until = StringUtils.GetSurroundingLines(input, astIndex, 0, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                    if (Regex.IsMatch(until, @"[TIL1][O0][TIL1]AL.*[TIL1]AX", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture))
                        taxes.Remove(TaxType.American);
                    else
                    {
                        // Without a total-tax wording, the US-style amount is kept as PST next to
                        // the GST.
                        taxes.Add(TaxType.PST, taxes[TaxType.American]);
                        taxes.Remove(TaxType.American);
                    }
                }
                else if (taxes.Keys.Count == 2 && taxes.ContainsKey(TaxType.PST))
                    taxes.Remove(TaxType.PST);
                else
                    taxes.Remove(TaxType.American);
            }

            //begin PA-8340.1 - if no taxes are found, but there is a subTotal, use that
            if ((taxes.Count == 0) && (tmpSubTotal != null) && (tmpSubTotal != 0))
            {
                // Fallback when no tax amount was found but the subtotal is nonzero. The tax
                // becomes the total minus the subtotal, using modifiedTotal when it is set and
                // larger in size than the subtotal, and the receipt total otherwise. This branch
                // returns early and skips the total correction at the end.
                if ( modifiedTotal != null && 
                    (modifiedTotal != 0) &&
                    (Math.Abs((Single)tmpSubTotal.Value) < Math.Abs((Single)modifiedTotal.Value)))
                {
                    // The difference must have the same sign as both values and be under 30% of
                    // the total. Example: subtotal 20.00 and total 21.60 give 1.60, which is below
                    // 6.48, so 1.60 is kept. Subtotal -20 and total -21.6 give -1.6, which passes
                    // the negative test.
                    if (
                        (   //positive diff w/significant variance
                            (tmpSubTotal > 0) && (modifiedTotal > 0) && ((modifiedTotal - tmpSubTotal) > 0) && ((modifiedTotal - tmpSubTotal) < (0.3 * modifiedTotal))  
                        ) 
                        ||
                        (   //negative diff w/significant variance
                            (tmpSubTotal < 0) && (modifiedTotal < 0) && ((modifiedTotal - tmpSubTotal) < 0) && ((modifiedTotal - tmpSubTotal) > (0.3 * modifiedTotal))  
                        ) 
                       )
                    {
                        taxes.Add(TaxType.American, modifiedTotal - tmpSubTotal);
                    }
                }
                else if ( tmpReceiptTotal != null && 
                    (tmpReceiptTotal != 0) &&
                    (Math.Abs((Single)tmpSubTotal.Value) < Math.Abs((Single)tmpReceiptTotal.Value)))
                {
                    // Same 30% test against the receipt total, used when modifiedTotal is unset or
                    // not larger than the subtotal.
                    if (
                        (   //positive diff w/significant variance
                            (tmpSubTotal > 0) && (tmpReceiptTotal > 0) && ((tmpReceiptTotal - tmpSubTotal) > 0) && ((tmpReceiptTotal - tmpSubTotal) < (0.3 * tmpReceiptTotal))  
                        ) 
                        ||
                        (   //negative diff w/significant variance
                            (tmpSubTotal < 0) && (tmpReceiptTotal < 0) && ((tmpReceiptTotal - tmpSubTotal) < 0) && ((tmpReceiptTotal - tmpSubTotal) > (0.3 * tmpReceiptTotal))  
                        ) 
                       )
                    {
                        taxes.Add(TaxType.American, tmpReceiptTotal - tmpSubTotal);
                    }
                }
                else
                {
                    // With no usable total of either kind, the subtotal becomes the running total
                    // estimate for later use.
                    if (((tmpReceiptTotal == null) || (tmpReceiptTotal == 0)) && ((modifiedTotal == null) || (modifiedTotal == 0)))
                    {
                        modifiedTotal = tmpSubTotal;
                    }
                }
                return taxes;
            }
            //end PA-8340.1
            else if (gstIndex != 0 && pstIndex == 0 && taxes.ContainsKey(TaxType.GST) && !taxes.ContainsKey(TaxType.PST))
            {
                // GST was found and no PST match position is known, so the expected PST is worked
                // out as total minus subtotal minus GST, rounded to cents. modifiedTotal is
                // preferred as the total. It stays 0 when either total is missing.
                Double pstTax1 = 0;
                String pstTax1String = "";
                if ((tmpSubTotal != null) && (tmpSubTotal != 0) && (modifiedTotal != null) && (modifiedTotal != 0))
                    pstTax1 = Math.Round(((modifiedTotal - tmpSubTotal) - taxes[TaxType.GST]).Value, 2);
                else if ((tmpSubTotal != null) && (tmpSubTotal != 0) && (tmpReceiptTotal != null) && (tmpReceiptTotal != 0))
                    pstTax1 = Math.Round(((tmpReceiptTotal - tmpSubTotal) - taxes[TaxType.GST]).Value, 2);
                // Search area for the inferred PST: one line above to one line below the GST
                // match.
                String surroundingString = StringUtils.GetSurroundingLines(input, gstIndex, 1, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                if (pstTax1 != 0)
                {


                    // A result with one decimal digit is padded so that 1.5 is searched as "1.50",
                    // matching how receipts print cents.
                    if (Regex.Match(pstTax1.ToString(), @"\.\d{1,}").Length == 2)
                        pstTax1String = pstTax1.ToString() + "0";
                    else
                        pstTax1String = pstTax1.ToString();
                    // The exact expected PST is accepted only if that text appears near the GST
                    // line.
                    if (surroundingString.Contains(pstTax1String))
                        taxes.Add(TaxType.PST, (Single)pstTax1);
                    else
                    {
                        String testStr = "";
                        // Otherwise it tries 13 nearby values, from 0.06 above the estimate down
                        // to 0.06 below it in steps of 0.01, and keeps the first one printed near
                        // the GST line. For an estimate of 0.70 it tries 0.76, 0.75, … down to
                        // 0.64, and skips zero.
                        Double pstTest = pstTax1 + .06;
                        for (Int32 x = 0; x < 13; x++)
                        {
                            pstTest = Math.Round(pstTest, 2);
                            if (pstTest != 0)
                            {
                                if (Regex.Match(pstTest.ToString(), @"\.\d{1,}").Length == 2)
                                    testStr = pstTest.ToString() + "0";
                                else
                                    testStr = pstTest.ToString();
                                if (surroundingString.Contains(testStr))
                                {
                                    taxes.Add(TaxType.PST, (Single)pstTest);
                                    break;
                                }
                            }
                            pstTest -= .01;
                        }
                    }

                }
            }
            else if (gstIndex == 0 && pstIndex != 0 && taxes.ContainsKey(TaxType.PST))
            {
                // Mirror case: PST was found and no GST match position is known, so GST is total
                // minus subtotal minus PST. Unlike the PST case, only the exact unpadded string is
                // looked for, with no nearby values.
                Double gstTax2 = 0;
                if ((tmpSubTotal != null) && (tmpSubTotal != 0) && (modifiedTotal != null) && (modifiedTotal != 0))
                    gstTax2 = Math.Round(((modifiedTotal - tmpSubTotal) - taxes[TaxType.PST]).Value, 2);
                else if ((tmpSubTotal != null) && (tmpSubTotal != 0) && (tmpReceiptTotal != null) && (tmpReceiptTotal != 0))
                    gstTax2 = Math.Round(((tmpReceiptTotal - tmpSubTotal) - taxes[TaxType.PST]).Value, 2);
                String surroundingString = StringUtils.GetSurroundingLines(input, pstIndex, 1, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                if (gstTax2 != 0 && (surroundingString.Contains(gstTax2.ToString())))
                    taxes.Add(TaxType.GST, (Single)gstTax2);

            }
            // Sums the found taxes to check or correct the running total. HST is not included in
            // this sum.
            Single tempAmount = 0;
            if (taxes.ContainsKey(TaxType.American))
                tempAmount += taxes[TaxType.American].Value;
            if (taxes.ContainsKey(TaxType.GST))
                tempAmount += taxes[TaxType.GST].Value;
            if (taxes.ContainsKey(TaxType.PST))
                tempAmount += taxes[TaxType.PST].Value;
            if (tempAmount != 0)
            {
                // Both the subtotal and modifiedTotal are nonzero here. If subtotal plus taxes
                // appears inside the printed modifiedTotal and is shorter than it, modifiedTotal
                // is replaced. Example: modifiedTotal 121.6 with subtotal 20 and taxes 1.6 gives
                // "21.6" inside "121.6", and 1.6 is under 30% of 21.6, so modifiedTotal becomes
                // 21.6.
                if ((tmpSubTotal != null) && (tmpSubTotal != 0 || tmpSubTotal == null) && 
                        (modifiedTotal != null) && (modifiedTotal != 0 || modifiedTotal == null))
                {
                    Single? finalTotal = tmpSubTotal + tempAmount;
                    Match matchTest = Regex.Match(modifiedTotal.ToString(), finalTotal.ToString());
                    if (matchTest.Length > 0 && matchTest.Length < modifiedTotal.ToString().Length && 
                        Math.Abs(tempAmount) < (.3 * Math.Abs((Single)finalTotal.Value)))
                    {
                        modifiedTotal = finalTotal;
                    }
                    else if (modifiedTotal.ToString().Length > tmpSubTotal.ToString().Length &&
                                Math.Abs((Single)modifiedTotal.Value) > (2 * Math.Abs((Single)tmpSubTotal.Value)) && Math.Abs(tempAmount) < (.3 * Math.Abs((Single)finalTotal.Value)))
                    {
                        // Second correction: modifiedTotal has more characters than the subtotal
                        // and is over twice its size. For subtotal 20 and modifiedTotal 216 with
                        // taxes 1.6, the estimate is replaced by 21.6.
                        modifiedTotal = finalTotal;
                    }
                }
                else if ((tmpSubTotal != null) && (tmpSubTotal != 0) && 
                        (tmpReceiptTotal != null) && (tmpReceiptTotal != 0))
                {
                    // Same two corrections using the receipt total when modifiedTotal is unset.
                    // The result is stored only in modifiedTotal, and the Total property is left
                    // unchanged.
                    Single? finalTotal = tmpSubTotal + tempAmount;
                    Match matchTest = Regex.Match(tmpReceiptTotal.ToString(), finalTotal.ToString());
                    if (matchTest.Length > 0 && matchTest.Length < tmpReceiptTotal.ToString().Length && 
                        Math.Abs(tempAmount) < (.3 * Math.Abs((Single)finalTotal.Value)))
                    {
                        modifiedTotal = finalTotal;
                    }
                    else if (tmpReceiptTotal.ToString().Length > tmpSubTotal.ToString().Length &&
                                Math.Abs((Single)tmpReceiptTotal.Value) > (2 * Math.Abs((Single)tmpSubTotal.Value)) && Math.Abs(tempAmount) < (.3 * Math.Abs((Single)finalTotal.Value)))
                    {
                        modifiedTotal = finalTotal;
                    }
                }
            }
            return taxes;
        }
    
        /// <summary>
        /// Finds every match of one tax pattern and turns each into an amount. It records the match
        /// position for the type. When a pattern matches more than once, a match next to a TOTAL or
        /// SUBTOTAL line is preferred. If no match gives a nonzero amount, the last value computed
        /// is returned, which may be 0 or null.
        /// </summary>
        Single? getTax(String input, SupportedTax tax, Single? tmpSubTotal, Single? tmpReceiptTotal)
        {
            Single? returnValue = 0;

            Regex r = new Regex(tax.pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            MatchCollection mc = r.Matches(input);
            List<Single?> multitaxMatches = new List<float?>();
           String surroundingString = "";
           String aboveSurrounding = "";

            foreach (Match match in mc)
            {
                string pattern_amount;
                Single? matchInTotal;

                string sTaxString = match.ToString();

                // Removes rate figures introduced by @, ON/OR, or an opening parenthesis that is
                // closed later on the line. For example, "TAX @ 8.25 1.65" leaves "TAX 1.65".
                sTaxString = Regex.Replace(sTaxString, @"(@|[oO][NnRr]|(\((?=.*\))))\s{0,1}[\d.]+\b", "", RegexOptions.ExplicitCapture);
                // When a rate marker remains, everything up to and including the last one is cut.
                // "TAX 7% 0.70" keeps only the text after the %.
                if (Regex.IsMatch(sTaxString, taxRateTokens))
                    sTaxString = Regex.Replace(sTaxString, @".*(%|((?<!TA)[Xx])|([Oo][NnRr])|[TZR]\b)", "", RegexOptions.IgnoreCase|RegexOptions.ExplicitCapture);

                if (tmpSubTotal != null)
                {
                    // Only a nonzero subtotal allows the shortcut of checking the text for the
                    // total-minus-subtotal difference.
                    if (tmpSubTotal != 0 || tmpSubTotal == null)
                    {
                        matchInTotal = null;

                        if (modifiedTotal != null && modifiedTotal != 0 && Math.Abs((Single)tmpSubTotal.Value) < Math.Abs((Single)modifiedTotal.Value))
                        {
                            // If the difference between modifiedTotal and the subtotal appears in
                            // the tax text, that difference is taken directly. Otherwise the
                            // number candidates are scored by getTaxValue.
                            matchInTotal = modifiedTotal - tmpSubTotal;
                            if (Regex.IsMatch(sTaxString, matchInTotal.ToString()))
                                returnValue = matchInTotal;
                            else
                                returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);
                        }
                        else if (tmpReceiptTotal != null)
                        {
                            if (tmpReceiptTotal != 0 && Math.Abs((Single)tmpSubTotal.Value) < Math.Abs((Single)tmpReceiptTotal.Value))
                            {
                                // The receipt total is used here because modifiedTotal is unset or
                                // not larger than the subtotal.
                                matchInTotal = tmpReceiptTotal - tmpSubTotal;
                                pattern_amount = matchInTotal.ToString();
                                // Cuts the float's text after two decimals, so a result printed as
                                // "1.6500004" is searched as "1.65".
                                pattern_amount = Regex.Replace(pattern_amount, @"(?<=\.\d{2})\d{1,}", "");
                                if (Regex.IsMatch(sTaxString, pattern_amount))
                                    returnValue = matchInTotal;
                                else
                                    returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);
                            }
                            else
                                returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);
                        }
                        else
                            returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);
                    }
                    else
                        returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);
                }
                else
                    returnValue = getTaxValue(sTaxString, tax, input, tmpSubTotal, tmpReceiptTotal);


                // Only a nonzero amount updates the position field for the GST, PST or American
                // type. HST matches do not record a position.
                if (returnValue != null && returnValue != 0)
                {
                    if (tax.type.ToString() == "GST")
                        gstIndex = match.Index;
                    else if(tax.type.ToString() == "PST")
                        pstIndex = match.Index;
                    else if (tax.type.ToString() == "American")
                        astIndex = match.Index;

                    // With a single match, its amount is returned at once. With several, a match
                    // is returned early when the lines from two above to one below contain a
                    // TOTAL-like word not preceded by SUB, or the lines above contain SUBTOTAL.
                    // Any other nonzero amount is held back.
                    if (mc.Count > 1)
                    {
                        surroundingString = StringUtils.GetSurroundingLines(input, match.Index, 2, 1, StringSplitOptions.RemoveEmptyEntries, "\n");
                        aboveSurrounding = StringUtils.GetSurroundingLines(input, match.Index, 2, 0, StringSplitOptions.RemoveEmptyEntries, "\n");
                        if (Regex.IsMatch(surroundingString, @"(?<!SUB\s{0,2})(?<!SUB-)\b([1TL]\s{0,1}[O0U]\s{0,1}[TLI]\s{0,1}A\s{0,1}[LI])") || Regex.IsMatch(aboveSurrounding, @"\b(SUB\s?(-?)\s?)(([TL]\s{0,1}[O0U]\s{0,1}[TLI]\s{0,1}A\s{0,1}[LI]))"))
                        {
                            return returnValue; 
                        }
                        else
                            multitaxMatches.Add(returnValue);
                    }
                    else
                        return returnValue;
                }

            }
            // No match sat next to a total line, so the first held-back amount is used.
            if (multitaxMatches.Count > 0)
            {
                return multitaxMatches[0];
            }
            return returnValue;
        }

        /// <summary>
        /// Chooses one amount from the number candidates in a tax line. Candidates are first
        /// checked against the receipt total, then against the subtotal, and if neither works they
        /// are picked without a range check. Some paths add the chosen tax to modifiedTotal.
        /// </summary>
        Single? getTaxValue(String sTaxString, SupportedTax tax, String input, float? tmpSubTotal, float? tmpReceiptTotal)
        {
            String sAmount = "";
            Single? returnValue = null;
            String returnValueString = "";

            //PA-6858 prevents error exceptions flood in LOGSTASH
            //removes extraneous periods preceding text
            sTaxString = Regex.Replace(sTaxString, @"\.{2,}", ".");
            //PA-6858
            //removes Os and replaces them with 0s
            sTaxString = Regex.Replace(sTaxString, "O", "0", RegexOptions.IgnoreCase);

            // Gathers the number candidates that parse; getTaxAmount marks a failed parse with
            // null originalText.
            List<PossibleTaxAmount> possibleTaxes = new List<PossibleTaxAmount>();

            // The text has had O/o swapped for 0 and dot runs reduced to one dot, so "1..5O" is
            // seen as "1.50".
            MatchCollection amountMatches = Regex.Matches(sTaxString, sNumberPattern, RegexOptions.IgnoreCase);
            foreach (Match amountMatch in amountMatches)
            {
                sAmount = amountMatch.ToString();
                // Drops a candidate whose first run of zeros has two or more zeros and starts the
                // text. "00.12" is rejected, while "0.50" and "$00" are kept.
                if ((Regex.Match(sAmount, @"0+").Length <= 1 || (Regex.Match(sAmount, @"0+").Index != 0)))        //PA-6858
                {
                    PossibleTaxAmount tmpTaxAmount = getTaxAmount(sAmount);
                    if (tmpTaxAmount.originalText != null)
                        possibleTaxes.Add(tmpTaxAmount);
                }
            }

            if(possibleTaxes.Count > 0)
            {
                //see SDK-4064 - complete rework of tax parsing logic

                if (tmpReceiptTotal != null && tmpReceiptTotal != 0)
                {
                    //first loop, try to find the result when compared against the receipt total
                    //preference for results with numbers to the right of a punctuation
                    foreach (PossibleTaxAmount possibleTax in possibleTaxes)
                    {
                        float? tmpConfidence = possibleTax.amount;
                        // With a receipt total, a candidate counts only if its size is under 30%
                        // of the total's size. Among those that count, the first is taken. A later
                        // one replaces it when the later one has a separator and the current one
                        // has none, or has a $ where the current one has none, or has a digit
                        // followed by a dot where the current one has none.
                        if (Math.Abs((Single)tmpConfidence.Value) < Math.Abs((Single)tmpReceiptTotal.Value) * 0.3)
                        {
                            if (returnValue == null)
                            {
                                returnValue = possibleTax.amount;
                                returnValueString = possibleTax.originalText;

                            }

                            //the subsequent results have punctuation, but the first result didn't. Let's use this new result.
                            else if (!(Regex.IsMatch(returnValueString, sNumberPunctuation)) &&
                                (Regex.IsMatch(possibleTax.originalText, sNumberPunctuation)))
                            {
                                returnValue = possibleTax.amount;
                                returnValueString = possibleTax.originalText;
                            }
                            //the preceding result has a $ in it, but the subsequent number does not. Stick with the $-number    
                            else if (!(returnValueString.Contains("$")) && possibleTax.originalText.Contains("$"))
                            {
                                returnValue = possibleTax.amount;
                                returnValueString = possibleTax.originalText;
                            }
                            else if (!(Regex.IsMatch(returnValueString, @"(?<=\d)\.")) &&
                                (Regex.IsMatch(possibleTax.originalText, @"(?<=\d)\.")))
                            {
                                returnValue = possibleTax.amount;
                                returnValueString = possibleTax.originalText;
                            }
                        }
                    }
                    // A choice made against the receipt total is returned here without changing
                    // modifiedTotal.
                    if (returnValue != null)
                        return returnValue;

                    //second loop: only try to find the result when added to the subTotal
                    //hopefully this prevents some erroneous tax results
                    if (tmpSubTotal != null && tmpSubTotal != 0)
                    {
                        foreach (PossibleTaxAmount possibleTax in possibleTaxes)
                        {
                            // Second check: the tax must be under 30% of subtotal plus tax. With
                            // subtotal 20, a candidate of 1.6 passes (1.6 < 6.48) and 15 fails (15
                            // is not under 10.5).
                            if (Math.Abs((Single)possibleTax.amount.Value) < Math.Abs((Single)(tmpSubTotal + possibleTax.amount).Value) * 0.3)
                            {
                                if (returnValue == null)
                                {
                                    returnValue = possibleTax.amount;
                                    returnValueString = possibleTax.originalText;

                                }

                                //the subsequent results have punctuation, but the first result didn't. Let's use this new result.
                                else if (!(Regex.IsMatch(returnValueString, sNumberPunctuation)) &&
                                    (Regex.IsMatch(possibleTax.originalText, sNumberPunctuation)))
                                {
                                    returnValue = possibleTax.amount;
                                    returnValueString = possibleTax.originalText;
                                }
                                //the preceding result has a $ in it, but the subsequent number does not. Stick with the $-number    
                                else if (!(returnValueString.Contains("$")) && possibleTax.originalText.Contains("$"))
                                {
                                    returnValue = possibleTax.amount;
                                    returnValueString = possibleTax.originalText;
                                }
                                else if (!(Regex.IsMatch(returnValueString, @"(?<=\d)\.")) &&
                                    (Regex.IsMatch(possibleTax.originalText, @"(?<=\d)\.")))
                                {
                                    returnValue = possibleTax.amount;
                                    returnValueString = possibleTax.originalText;
                                }
                            }
                        }
                    }

                    // Only a choice made by the subtotal check is added into modifiedTotal. When
                    // modifiedTotal is still 0 it is set to subtotal plus tax; otherwise the tax
                    // is added to it.
                    if (returnValue != null && returnValue != 0 && tmpSubTotal != null && tmpSubTotal != 0)
                    {
                        if (modifiedTotal == 0)
                            modifiedTotal = (tmpSubTotal + returnValue);
                        else
                            modifiedTotal = (modifiedTotal + returnValue);
                    }
                    return returnValue;
                }

                // if we have no receipt total, but we still have matches to parse through
                foreach (PossibleTaxAmount possibleTax in possibleTaxes)
                {
                    // No receipt total: candidates are chosen by the same preferences, with no
                    // range check.
                    if (returnValue == null)
                    {
                        returnValue = possibleTax.amount;
                        returnValueString = possibleTax.originalText;

                    }

                    //the subsequent results have punctuation, but the first result didn't. Let's use this new result.
                    else if (!(Regex.IsMatch(returnValueString, sNumberPunctuation)) &&
                        (Regex.IsMatch(possibleTax.originalText, sNumberPunctuation)))
                    {
                        returnValue = possibleTax.amount;
                        returnValueString = possibleTax.originalText;
                    }
                    //the preceding result has a $ in it, but the subsequent number does not. Stick with the $-number    
                    else if (!(returnValueString.Contains("$")) && possibleTax.originalText.Contains("$"))
                    {
                        returnValue = possibleTax.amount;
                        returnValueString = possibleTax.originalText;
                    }
                    else if (!(Regex.IsMatch(returnValueString, @"(?<=\d)\.")) &&
                        (Regex.IsMatch(possibleTax.originalText, @"(?<=\d)\.")))
                    {
                        returnValue = possibleTax.amount;
                        returnValueString = possibleTax.originalText;
                    }
                }

                // With no nonzero subtotal, the chosen amount is thrown away and null is returned.
                // With a subtotal, the running total grows only when the tax is under 30% of
                // subtotal plus tax. The value is returned either way.
                if (returnValue != null && returnValue != 0)
                {
                    if (tmpSubTotal != null && tmpSubTotal != 0)
                    {
                        if (returnValue < (Math.Abs((Single)(tmpSubTotal + returnValue).Value) * 0.3))
                        {
                            // how to do a simple assignment & addition in c#? sort of clunky I wish there were a nill-propogating operator
                            if (modifiedTotal == 0)
                              modifiedTotal = (tmpSubTotal + returnValue);
                            else
                              modifiedTotal = (modifiedTotal + returnValue);
                        }
                    }
                    else
                        returnValue = null;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Turns a matched number string into a float. The matched text is kept so getTaxValue can
        /// compare formats. When the parse fails, it returns the default struct, whose originalText
        /// is null.
        /// </summary>
        PossibleTaxAmount getTaxAmount(String sTax)
        {
            String originalText = sTax;
            sTax = sTax.Replace("$", "");
            sTax = sTax.Replace(" ", "");
            Boolean hasParen = false;

            // Any minus sign or parenthesis marks the amount as negative; the marks are removed
            // before parsing.
            if (sTax.Contains("-") || sTax.Contains("(") || sTax.Contains(")"))
            {
                sTax = sTax.Replace("-", "");
                sTax = sTax.Replace("(", "");
                sTax = sTax.Replace(")", "");
                hasParen = true;
            }

            int i;
            // A comma is read as the decimal point only when there is no dot, so "1,25" becomes
            // "1.25".
            if (sTax.IndexOf(".") == -1 && sTax.IndexOf(",") != -1)
            {
                i = sTax.LastIndexOf(",");
                sTax = sTax.Remove(i, 1);
                sTax = sTax.Insert(i, ".");
            }
            int j;
            // A colon is likewise read as the decimal point: "3:27" becomes "3.27".
            if (sTax.IndexOf(".") == -1 && sTax.IndexOf(":") != -1)
            {
                j = sTax.LastIndexOf(":");
                sTax = sTax.Remove(j, 1);
                sTax = sTax.Insert(j, ".");
            }
            // Colons still left after that are read as the digit 1. "1:2:3" becomes "1:2.3" and
            // then "112.3".
            if (sTax.IndexOf(":") != -1)
                sTax = sTax.Replace(":", "1");
            // With no decimal point, a leading 0 gets a point after it ("050" becomes "0.50"), and
            // a bare two-digit value is taken as cents ("45" becomes "0.45"). Other values, such
            // as "125", stay whole numbers.
            if (sTax.IndexOf(".") == -1)
            {
                if (sTax[0] == '0')
                    sTax = sTax.Insert(1, ".");
                else if (sTax.Length == 2)
                    sTax = "0." + sTax;
            }

        float amount;
            if (!float.TryParse(sTax, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out amount))
                return new PossibleTaxAmount();
            if(hasParen)
				amount *= -1;	// if negative sign present, negate the amount
            return new PossibleTaxAmount(amount, originalText);

        }

    /// <summary>
    /// The order sets priority: ParseTax keeps the first nonzero amount per type, so earlier
    /// patterns of a type win. US-style patterns come first, then GST, PST and HST.
    /// </summary>
    private List<SupportedTax> loadTaxes()
        {
            List<SupportedTax> ret = new List<SupportedTax>()
            {
                new SupportedTax(astPattern1, .20f, TaxType.American),
                new SupportedTax(astPattern2, .20f, TaxType.American),

                new SupportedTax(gstPattern1, .20f, TaxType.GST),
                new SupportedTax(gstPattern2, .20f, TaxType.GST),
                new SupportedTax(gstPattern3, .20f, TaxType.GST),
                new SupportedTax(gstPattern4, .20f, TaxType.GST),

                new SupportedTax(pstPattern1, .20f, TaxType.PST),
                new SupportedTax(pstPattern2, .20f, TaxType.PST),
                new SupportedTax(pstPattern3, .20f, TaxType.PST),
                new SupportedTax(pstPattern4, .20f, TaxType.PST),
                new SupportedTax(pstPattern5, .20f, TaxType.PST),

                new SupportedTax(hstPattern1, .20f, TaxType.HST),
                new SupportedTax(hstPattern2, .20f, TaxType.HST),
                new SupportedTax(hstPattern3, .20f, TaxType.HST),
                new SupportedTax(hstPattern4, .20f, TaxType.HST),
                new SupportedTax(hstPattern5, .20f, TaxType.HST),
                new SupportedTax(hstPattern6, .20f, TaxType.HST),

            };
            return ret;
        }

        /// <summary>
        /// Kinds of tax ParseTax tracks. American is the single US-style tax, and the other three
        /// are the Canadian taxes written to their own fields.
        /// </summary>
        enum TaxType
        {
            American,
            GST,
            PST,
            HST
        }

        /// <summary>
        /// One pattern and the tax type it reports. ParseTax and getTax use pattern and type.
        /// </summary>
        struct SupportedTax
        {
            public String pattern;
            public float maxRate;
            public TaxType type;

            public SupportedTax(String Pattern, float MaxRate, TaxType Type)
            {
                this.pattern = Pattern;
                this.maxRate = MaxRate;
                this.type = Type;
            }
        }

        /// <summary>
        /// One number candidate and the text it came from. A null originalText marks a failed
        /// parse.
        /// </summary>
        struct PossibleTaxAmount
        {
            public float? amount;
            public String originalText;

            public PossibleTaxAmount(float? Amount, String OriginalText)
            {
                this.amount = Amount;
                this.originalText = OriginalText;

            }
        }


        #region help strings

        /// <summary>
        /// Rejects a match when MERCH or NO appears earlier on the same line.
        /// </summary>
        private const String preTokens = @"(?<!(MERCH|NO)[^\r\n]*)";

        /// <summary>
        /// The amount part after a tax word, all on one line. It allows up to four groups of
        /// symbols and words before the digits, an alternative with a $ after any one character,
        /// and trailing rate markers.
        /// </summary>
        private const String postTokens = @"((.\s{0,}\$([^\r\nA-Za-z\d]+[A-Za-z]*){0,4}\d+([^\r\nA-Za-z]*(%|((?<!TA)[Xx])|([Oo][NnRr])|[TZR]\b)*)+)|(([^\r\nA-Za-z\d]+[A-Za-z]*){0,4}\d+([^\r\nA-Za-z]*(%|((?<!TA)[Xx])|([Oo][NnRr])|[TZR]\b)*)+))";

        /// <summary>
        /// Optional dots, hyphens or commas between the letters of a tax word, so "G.S.T" and
        /// "G-S-T" match like "GST".
        /// </summary>
        private const String punct = @"[.\-,]*";

        /// <summary>
        /// Rate markers: %, an X not preceded by TA, ON/OR, or a single T, Z or R ending a word.
        /// </summary>
        private const String taxRateTokens = @"(%|((?<!TA)[Xx])|([Oo][NnRr])|[TZR]\b)";

        /// <summary>
        /// Stops a US-style match when PROV appears earlier on the line, or when a GST-like word
        /// (with look-alike letters such as 5 for S) comes just before it. It also stops the match
        /// after a TPS- or TVQ-shaped word earlier on the line.
        /// </summary>
        private const String preAstTokens = @"(?<!PROV[^\r\n]*)(?<!([G6U0OC][S5][TL1IF]?)\s{0,1})(?<!\b([TLI]P[S5]?)\b.*)(?<!\b([TLI][VUY][QP0O]?)\b.*)";

        /// <summary>
        /// Rejects Canadian tax matches preceded by a clock time (h:mm AM/PM or h:mm:ss) or the
        /// word TIME, on that line or across one line break.
        /// </summary>
        private const String preCanToken =
@"(?<!\d{1,2}:\d{2}\s?[AP]M.*(\n?).*)" +
@"(?<!\d{1,2}:\d{2}:\d{2}(\s|$).*(\n?).*)" +
@"(?<!.*TIME.*(\n?).*)";

        /// <summary>
        /// The same time and TIME checks after the match, plus a digit followed by spaces and four
        /// or more digits later on the line.
        /// </summary>
        private const String postCanToken =
@"(?!.*(\n?).*\d{1,2}:\d{2}\s?[AP]M)" +
@"(?!.*(\n?).*\d{1,2}:\d{2}:\d{2}(\s|$))" +
@"(?!.*(\n?).*TIME.*)" +
@"(?!.*\d\s{1,}\d{4,})";   //exclude any phone numbers

#region Americana

//extra audit strings added, and the FE part removed to make this more general
//PA-5701
        private const String astPattern1 = preTokens + preAstTokens + @"(?!\bFX\b)" +
    @"\b(?'taxtoken'(SALES\s{0,1}|)(CASH\s{0,1}|)(([TLF][AP]?)|([1][AP]))X(ES|TL|1|(\s{0,1}1(?=.*\d))|I)?)(?!ABLE)" + postTokens;

        //PA-4132
        private const String astPattern2 = preTokens + preAstTokens +
    @"\b(?'taxtoken'C[O0]UNTY.*%)" + postTokens;
#endregion Americana
#region GST




        /// <summary>
        /// GST written as G S, an optional T-like letter, and TAX. It accepts look-alikes (6, U, 0,
        /// O, C for G; 5 for S) with punctuation between the letters.
        /// </summary>
        private const String gstPattern1 = preTokens + preCanToken +
    @"\b(?'taxtoken'[G6U0OC]" + punct + @"[S5]" + punct + @"[TL1IF]?" + punct + @"\s{0,1}[TL1I]AX" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// Covers G-S-T with a T-like ending, a TPS-shaped word with an optional later TAX,
        /// TAXPROVINCE, TAXE SUR LE and F-E-T. The match fails when # follows.
        /// </summary>
        private const String gstPattern2 = preTokens + preCanToken +
    @"\b(?'taxtoken'G" + punct + @"S" + punct + @"[TL1IF]" + punct + @"|[TLI]" + punct + @"[PF]" + punct + @"[S5]" + punct + @"(.*[TLI1]AX)?|TAXPRO[VU]INC(E|)|TAXE [S5][UO0]R LE[S5]|F" + punct + @"E" + punct + @"[TLI]" + punct + @")(?!\s{0,}#)" + postCanToken + postTokens;

        /// <summary>
        /// GST with 5 in place of S (or O in place of G), not followed by #.
        /// </summary>
        private const String gstPattern3 = preTokens + preCanToken +
    @"\b(?'taxtoken'[GO]" + punct + @"5" + punct + @"T" + punct + @")(?!\s{0,}#)" + postCanToken + postTokens;

        /// <summary>
        /// GST with C, U, 6, O or 0 in place of G, not followed by #.
        /// </summary>
        private const String gstPattern4 = preTokens + preCanToken +
    @"\b(?'taxtoken'[CU6O0]" + punct + @"S" + punct + @"T" + punct + @")(?!\s{0,}#)" + postCanToken + postTokens;

#endregion GST
#region PST
        /// <summary>
        /// Covers PST, QST, a TVQ-shaped word, SST with an optional later TAX, TAXFEDERAL, TAXE
        /// DE/DF VENTE/VENTF, P-F-T and F-D-T. "PSI" followed by a single digit is rejected.
        /// </summary>
        private const String pstPattern1 = preTokens + preCanToken + 
//PA-8034.1 - prevents false positive
@"(?!\bPSI \d\b)" +
    @"\b(?'taxtoken'P" + punct + @"[S5]" + punct + @"[TLIF]" + punct + @"|[Q@O0]" + punct + @"[S3]" + punct + @"[TLI]" + punct + @"|[TLI1]" + punct + @"[VUY]" + punct + @"[QP0O]" + punct + @"|[S5]" + punct + @"S" + punct + @"[TLI]" + punct + @"(.*[TLI1]AX)?|TAXFEDERAL|TAXE D[EF] VENT[EF]|[P]" + punct + @"F" + punct + @"[TLI]" + punct + @"|F" + punct + @"D" + punct + @"[TLI]" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// PST with 1 in place of T.
        /// </summary>
        private const String pstPattern2 = preTokens + preCanToken +
    @"\b(?'taxtoken'P" + punct + @"S" + punct + @"1" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// FST read as PST.
        /// </summary>
        private const String pstPattern3 = preTokens + preCanToken +
    @"\b(?'taxtoken'F" + punct + @"S" + punct + @"T" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// A PROVINCE-shaped word. Unlike most Canadian patterns it has no postCanToken, so a time
        /// later on the line does not block it.
        /// </summary>
        private const String pstPattern4 = preTokens + preCanToken +
    @"\b(?'taxtoken'PRO[VUY][T1I]NCE" + punct + @")" + postTokens;

        /// <summary>
        /// Any word starting with PRO and V, U or Y, then the rest of the line; this also has no
        /// postCanToken.
        /// </summary>
        private const String pstPattern5 = preTokens + preCanToken +
    @"\b(?'taxtoken'PRO[VUY].*([TL1IF]AX)?" + punct + @")" + postTokens;
#endregion PST
#region HST
        /// <summary>
        /// HST with 5 for S and T-like endings.
        /// </summary>
        private const String hstPattern1 = preTokens + preCanToken +
    @"\b(?'taxtoken'H" + punct + @"[S5]" + punct + @"[TLIF]" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// HST with 1 in place of T.
        /// </summary>
        private const String hstPattern2 = preTokens + preCanToken +
    @"\b(?'taxtoken'H" + punct + @"S" + punct + @"1" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// HST with 4 in place of H.
        /// </summary>
        private const String hstPattern3 = preTokens + preCanToken +
    @"\b(?'taxtoken'4" + punct + @"S" + punct + @"T" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// TVH-shaped word with look-alike letters.
        /// </summary>
        private const String hstPattern4 = preTokens + preCanToken +
    @"\b(?'taxtoken'[TLI]" + punct + @"[VU]" + punct + @"H" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// TOH-shaped word, with 0 accepted for O.
        /// </summary>
        private const String hstPattern5 = preTokens + preCanToken +
    @"\b(?'taxtoken'[TLI]" + punct + @"[O0]" + punct + @"H" + punct + @")" + postCanToken + postTokens;

        /// <summary>
        /// TV4, where 4 stands in for H.
        /// </summary>
        private const String hstPattern6 = preTokens + preCanToken +
    @"\b(?'taxtoken'T" + punct + @"V" + punct + @"4" + punct + @")" + postCanToken + postTokens;
        #endregion HST
#endregion help strings
    }
}
