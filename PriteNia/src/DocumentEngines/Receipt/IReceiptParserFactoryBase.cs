namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// IReceiptParserFactory represents an abstract factory of receipt parsers.
    /// </summary>

    public interface IReceiptParserFactoryBase
        <
        TTotalParser, TTotalField,
        TVendorParser, TVendorField,
        TTaxParser, TTaxField,
        TDateParser, TDateField,
        TExpenseCatParser, TExpenseCatField,
        TPaymentParser, TPaymentField
        >
        : IFieldParserFactory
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
        /// Creates the total field parser.
        /// </summary>
        TTotalParser CreateTotalParser();

        /// <summary>
        /// Creates the vendor parser.
        /// </summary>
        TVendorParser CreateVendorParser();

        /// <summary>
        /// Creates the tax parser.
        /// </summary>
        TTaxParser CreateTaxParser();

        /// <summary>
        /// Creates the date parser.
        /// </summary>
        TDateParser CreateDateParser();

        /// <summary>
        /// Creates the expense category parser.
        /// </summary>
        TExpenseCatParser CreateExpenseCategoryParser();

        /// <summary>
        /// Creates the payment parser.
        /// </summary>
        TPaymentParser CreatePaymentParser();
    }
}
