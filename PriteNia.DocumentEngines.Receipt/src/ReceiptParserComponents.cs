/*
 * Defines six receipt field parsers: total, vendor, tax, date, expense category and payment. Each
 * Parse ignores its input and the cleanInput flag, leaves the text unchanged and returns a newly
 * constructed field object of the matching type.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    public class ReceiptTotalParser : ReceiptTotalParserBase<IReceiptTotalField>, IReceiptTotalParser
    {
        /// <summary>
        /// The constructors take no arguments, so the factory can create each parser with new.
        /// </summary>
        public ReceiptTotalParser()
        {

        }

        /// <summary>
        /// Although text is passed by reference, it is never reassigned, so callers that chain
        /// parsers see the same string afterwards.
        /// </summary>
        public override IReceiptTotalField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptTotalField();
        }
    }

    public class ReceiptVendorParser : ReceiptVendorParserBase<IReceiptVendorField>, IReceiptVendorParser
    {
        public ReceiptVendorParser()
        {
        }

        public override IReceiptVendorField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptVendorField();
        }
    }

    public class ReceiptTaxParser : ReceiptTaxParserBase<IReceiptTaxField>, IReceiptTaxParser
    {
        public ReceiptTaxParser()
        {
        }

        public override IReceiptTaxField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptTaxField();
        }
    }

    public class ReceiptDateParser : ReceiptDateParserBase<IReceiptDateField>, IReceiptDateParser
    {
        public ReceiptDateParser()
        {
        }

        public override IReceiptDateField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptDateField();
        }
    }

    public class ReceiptExpenseCategoryParser :
        ReceiptExpenseCategoryParserBase<IReceiptExpenseCategoryField>, IReceiptExpenseCategoryParser
    {
        public ReceiptExpenseCategoryParser()
        {
        }

        public override IReceiptExpenseCategoryField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptExpenseCategoryField();
        }
    }

    public class ReceiptPaymentParser : ReceiptPaymentParserBase<IReceiptPaymentField>, IReceiptPaymentParser
    {
        public ReceiptPaymentParser()
        {
        }

        public override IReceiptPaymentField Parse(ref string text, bool cleanInput)
        {
            return new ReceiptPaymentField();
        }
    }
}
