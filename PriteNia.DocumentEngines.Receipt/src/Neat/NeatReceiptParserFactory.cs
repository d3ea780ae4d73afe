/*
 * Supplies the Neat receipt engine with one parser for each receipt field (total, vendor, tax,
 * date, expense category and payment type) by closing the generic factory base over the Neat
 * parser and field interfaces. Every Create method constructs a new parser, so no parser instance
 * is shared between calls.
 */
namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptParserFactory : ReceiptParserFactoryBase<INeatReceiptTotalParser, INeatReceiptTotalField, INeatReceiptVendorParser, INeatReceiptVendorField, INeatReceiptTaxParser, INeatReceiptTaxField, INeatReceiptDateParser, INeatReceiptDateField, INeatReceiptExpenseCategoryParser, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeParser, INeatReceiptPaymentTypeField>, INeatReceiptParserFactory
    {
        public override INeatReceiptTotalParser CreateTotalParser() => 
            new NeatReceiptTotalParser();

        public override INeatReceiptVendorParser CreateVendorParser() => 
            new NeatReceiptVendorParser();

        public override INeatReceiptTaxParser CreateTaxParser() => 
            new NeatReceiptTaxParser();

        public override INeatReceiptDateParser CreateDateParser() => 
            new NeatReceiptDateParser();

        public override INeatReceiptExpenseCategoryParser CreateExpenseCategoryParser() => 
            new NeatReceiptExpenseCategoryParser();

        /// <summary>
        /// Returns the payment-type parser; the base class names this slot CreatePaymentParser.
        /// </summary>
        public override INeatReceiptPaymentTypeParser CreatePaymentParser() => 
            new NeatReceiptPaymentTypeParser();
    }
}
