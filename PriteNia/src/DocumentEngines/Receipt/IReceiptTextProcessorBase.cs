namespace PriteNia.DocumentEngines.Receipt
{
	/// <summary>
	/// Represents an implementation of the ITextProcessor interface for parsing/processing a receipt.
	/// </summary>
    public interface IReceiptTextProcessorBase
        <
        TResult,
        TTotalParser, TTotalField,
        TVendorParser, TVendorField,
        TTaxParser, TTaxField,
        TDateParser, TDateField,
        TExpenseCatParser, TExpenseCatField,
        TPaymentParser, TPaymentField
        >
        : ITextProcessorBase<TResult>
        where TResult : IReceiptTextProcessorResultBase<TTotalField, TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField>
        where TTotalParser : IReceiptTotalParserBase<TTotalField>
        where TTotalField : IReceiptTotalField
        where TVendorParser : IReceiptVendorParserBase<TVendorField>
        where TVendorField : IReceiptVendorField
        where TTaxParser : IReceiptTaxParserBase<TTaxField>
        where TTaxField : IReceiptTaxField
        where TDateParser : IReceiptDateParserBase<TDateField>
        where TDateField : IReceiptDateField
        where TExpenseCatParser : IReceiptExpenseCategoryParserBase<TExpenseCatField>
        where TExpenseCatField : IReceiptExpenseCategoryField
        where TPaymentParser : IReceiptPaymentParserBase<TPaymentField>
        where TPaymentField : IReceiptPaymentField
    {
		/// <summary>
		/// The total field parser.
		/// </summary>
        TTotalParser TotalParser { get; set; }
		/// <summary>
		/// The vendor parser.
		/// </summary>
        TVendorParser VendorParser { get; set; }
		/// <summary>
		/// The tax parser.
		/// </summary>
        TTaxParser TaxParser { get; set; }
		/// <summary>
		/// The date parser.
		/// </summary>
        TDateParser DateParser { get; set; }
		/// <summary>
		/// The expense category parser.
		/// </summary>
        TExpenseCatParser ExpenseCategoryParser { get; set; }
		/// <summary>
		/// The payment parser.
		/// </summary>
        TPaymentParser PaymentParser { get; set; }
    }
}
