/*
 * Supplies the default receipt parser for each of the six field kinds, creating a new instance on
 * every call so no two callers receive the same parser object.
 */
namespace PriteNia.DocumentEngines.Receipt
{
	public class ReceiptParserFactory : ReceiptParserFactoryBase<IReceiptTotalParser, 
		IReceiptTotalField, IReceiptVendorParser, IReceiptVendorField, IReceiptTaxParser, 
		IReceiptTaxField, IReceiptDateParser, IReceiptDateField, 
		IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, IReceiptPaymentParser, 
		IReceiptPaymentField>, IReceiptParserFactory
	{
		/// <summary>
		/// The declared return types are the parser interfaces, so callers depend only on those
		/// interfaces.
		/// </summary>
		public override IReceiptTotalParser CreateTotalParser()
		{
			return new ReceiptTotalParser();
		}

		public override IReceiptVendorParser CreateVendorParser()
		{
			return new ReceiptVendorParser();
		}

		public override IReceiptTaxParser CreateTaxParser()
		{
			return new ReceiptTaxParser();
		}

		public override IReceiptDateParser CreateDateParser()
		{
			return new ReceiptDateParser();
		}

		public override IReceiptExpenseCategoryParser CreateExpenseCategoryParser()
		{
			return new ReceiptExpenseCategoryParser();
		}

		public override IReceiptPaymentParser CreatePaymentParser()
		{
			return new ReceiptPaymentParser();
		}
	}
}
