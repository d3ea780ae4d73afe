/*
 * Provides a receipt text processor whose Process ignores the text and returns a new result
 * object; the parameterless constructor wires it to ReceiptParserFactory.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    public class ReceiptTextProcessor : ReceiptTextProcessorBase<IReceiptTextProcessorResult, 
        IReceiptTotalParser, IReceiptTotalField, IReceiptVendorParser, 
        IReceiptVendorField, IReceiptTaxParser, IReceiptTaxField, IReceiptDateParser, 
        IReceiptDateField, IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, 
        IReceiptPaymentParser, IReceiptPaymentField>,IReceiptTextProcessor
	{
		public ReceiptTextProcessor()
            : this(new ReceiptParserFactory())
        {
        }

        public ReceiptTextProcessor(IReceiptParserFactory parserFactory)
            : base (parserFactory)
        {
        }

        /// <summary>
        /// No parser from the factory is called here, so the result carries only what its
        /// constructor sets.
        /// </summary>
        public override IReceiptTextProcessorResult Process(string text)
        {
            return new ReceiptTextProcessorResult();
        }
    }
}
